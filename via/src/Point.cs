using System;
using via.attribute;

namespace via
{
	/// <summary>
	/// A position on the screen.
	/// </summary>
	[System.Serializable]
	[NativeType]
	public struct Point
	{
		public float x;
		public float y;

		public Point(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString() { return "(" + x + "," + y + ")"; }
	}
}
