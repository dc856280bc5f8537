/*
 * Data-free sealed marker attribute that declares no usage restrictions.
 */
namespace System.Runtime.InteropServices
{
	using System;

	public sealed class OutAttribute : Attribute
	{
		public OutAttribute()
		{
		}
	}
}
