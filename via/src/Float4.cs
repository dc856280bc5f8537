/*
 * Holds four floats x, y, z, w as a plain serializable value. The explicit conversions to and from
 * vec4 copy each field in the same order, so neither conversion reorders or changes a component.
 */
using System;
using via.attribute;

namespace via
{
	/// <summary>
	/// xyzw, stored as four floats like Float2 and Float3.
	/// </summary>
	[System.Serializable]
	[NativeType]
	public struct Float4
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static readonly Float4 Zero = new Float4(0, 0, 0, 0);

		public Float4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public Float4(vec4 v) : this(v.x, v.y, v.z, v.w) { }

		public static explicit operator vec4(Float4 v) { return new vec4(v.x, v.y, v.z, v.w); }

		public static explicit operator Float4(vec4 v) { return new Float4(v); }

		public override string ToString() { return "(" + x + "," + y + "," + z + "," + w + ")"; }
	}
}
