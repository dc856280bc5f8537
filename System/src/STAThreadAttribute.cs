/*
 * Data-free marker attribute that can be placed only on methods.
 */
using System;

namespace System {
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class STAThreadAttribute : Attribute
	{
		public STAThreadAttribute()
		{
		}
	}
}
