/*
 * Marker attribute that can be applied only to enum declarations and is declared not to be
 * inherited.
 */
using System;

namespace System
{
	[AttributeUsage(AttributeTargets.Enum, Inherited = false)]
	[Serializable]
	public class FlagsAttribute : Attribute
	{
		public FlagsAttribute()
		{
		}
	}
}
