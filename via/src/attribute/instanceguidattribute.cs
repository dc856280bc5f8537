/*
 * Holds an Inherit flag. The initializer sets it to true, but every constructor overwrites it, so
 * the parameterless constructor yields false.
 */
using System;

namespace via.attribute
{
	public sealed class InstanceGuidAttribute : System.Attribute
	{
		public InstanceGuidAttribute()
		{
			this.mInherit = false;
		}

		public InstanceGuidAttribute(bool inherit)
		{
			this.mInherit = inherit;
		}

		public bool Inherit
		{
			get { return this.mInherit; }
		}

		private bool mInherit = true;
	}
}
