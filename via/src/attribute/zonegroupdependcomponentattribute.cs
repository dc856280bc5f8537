/*
 * Class attribute listing group-level dependent component names. With no arguments the list is an
 * empty array, never null. One name becomes a one-element array, and a passed array is kept by
 * reference.
 */
using System;

namespace via.attribute
{
	[System.AttributeUsage(AttributeTargets.Class)]
	public sealed class ZoneGroupDependComponentAttribute : System.Attribute
	{
		public ZoneGroupDependComponentAttribute()
		{
			this.DependComponentNames = new string[0];
		}

		public ZoneGroupDependComponentAttribute(string dependComponentName)
		{
			this.DependComponentNames = new string[1] { dependComponentName };
		}

		public ZoneGroupDependComponentAttribute(string[] dependComponentNames)
		{
			this.DependComponentNames = dependComponentNames;
		}

		public string[] DependComponentNames { get; set; }
	}
}
