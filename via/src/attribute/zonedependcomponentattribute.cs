/*
 * Class attribute listing dependent component names. The parameterless form gives an empty array
 * rather than null, the single-name form wraps one name, and the array form stores the caller's
 * array reference itself.
 */
using System;

namespace via.attribute
{
	[System.AttributeUsage(AttributeTargets.Class)]
	public sealed class ZoneDependComponentAttribute : System.Attribute
	{
		public ZoneDependComponentAttribute()
		{
			this.DependComponentNames = new string[0];
		}

		public ZoneDependComponentAttribute(string dependComponentName)
		{
			this.DependComponentNames = new string[1] { dependComponentName };
		}

		public ZoneDependComponentAttribute(string[] dependComponentNames)
		{
			this.DependComponentNames = dependComponentNames;
		}

		public string[] DependComponentNames { get; set; }
	}
}
