using System;
using via.attribute;

namespace via
{
	/// <summary>
	/// Left, top, right and bottom edges: new Rect(0.5f, 0, 1, 1) is the right half of a unit viewport.
	/// </summary>
	[System.Serializable]
	[NativeType]
	public struct Rect
	{
		public float l;
		public float t;
		public float r;
		public float b;

		public Rect(float l, float t, float r, float b)
		{
			this.l = l;
			this.t = t;
			this.r = r;
			this.b = b;
		}

		public override string ToString() { return "(" + l + "," + t + "," + r + "," + b + ")"; }
	}
}
