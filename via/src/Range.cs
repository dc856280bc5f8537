using System;
using via.attribute;

namespace via
{
	/// <summary>
	/// A base value s and a random spread r: calcRange(t) gives s + r * t, so new Range(1f, 0f)
	/// always gives 1 and new Range(6, 12) spreads over 6 to 18 for t in 0 to 1.
	/// </summary>
	[System.Serializable]
	[NativeType]
	public struct Range
	{
		public float s;
		public float r;

		public static readonly Range Zero = new Range(0, 0);

		public Range(float s, float r)
		{
			this.s = s;
			this.r = r;
		}

		public float getMin() { return s; }

		public float getMax() { return s + r; }

		public void setMinMax(float min, float max)
		{
			this.s = min;
			this.r = max - min;
		}

		public float calcRange(float t)
		{
			return s + r * t;
		}
	}

	/// <summary>
	/// The integer form of Range.
	/// </summary>
	[System.Serializable]
	[NativeType]
	public struct RangeI
	{
		public int s;
		public int r;

		public RangeI(int s, int r)
		{
			this.s = s;
			this.r = r;
		}
	}
}
