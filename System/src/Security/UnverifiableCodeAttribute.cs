/*
 * Internal, data-free marker attribute with a public parameterless constructor.
 */
namespace System.Security
{
	using System;

	internal class UnverifiableCodeAttribute : Attribute
	{
		public UnverifiableCodeAttribute()
		{
		}
	}
}
