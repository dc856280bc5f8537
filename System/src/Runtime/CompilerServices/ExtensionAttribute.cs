/*
 * Public sealed marker attribute that declares no members and no usage restrictions.
 */
namespace System.Runtime.CompilerServices
{
	using System;

	public sealed class ExtensionAttribute : Attribute
	{
	}
}
