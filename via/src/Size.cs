/*
 * Keeps a width w and a height h as two floats, and ToString prints them as (w,h).
 */
using System;
using via.attribute;

namespace via
{
	/// <summary>
	/// Width and height.
	/// </summary>
	[System.Serializable]
	[NativeType]
	public struct Size
	{
		public float w;
		public float h;

		public Size(float w, float h)
		{
			this.w = w;
			this.h = h;
		}

		public override string ToString() { return "(" + w + "," + h + ")"; }
	}
}
