/*
 * Holds a settable Step for a field or property, which is 1.0 unless a value is given.
 */
using System;

namespace via.attribute
{
	[System.AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class ObbEditAttribute : System.Attribute
	{
		public ObbEditAttribute()
		{
			this.Step = 1.0;
		}

		public ObbEditAttribute(double step)
		{
			this.Step = step;
		}

		public double Step { get; set; }
	}
}
