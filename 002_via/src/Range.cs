using System;
using via.attribute;

namespace via
{
	/// <summary>
	/// A span of values from min to max: new Range(6, 12) is 6 to 12. calcRange(t) walks from min
	/// (t = 0) to max (t = 1), so calcRange(0.5f) is the midpoint and new Range(1f, 0f) gives 1 at
	/// t = 0.
	/// </summary>
	[System.Serializable]
	[NativeType]
	public struct Range
	{
		public float min;
		public float max;

		public static readonly Range Zero = new Range(0, 0);

		public Range(float min, float max)
		{
			this.min = min;
			this.max = max;
		}

		public float getMin() { return min; }

		public float getMax() { return max; }

		public void setMinMax(float min, float max)
		{
			this.min = min;
			this.max = max;
		}

		public float calcRange(float t)
		{
			return min + (max - min) * t;
		}
	}

	/// <summary>
	/// The integer form of Range.
	/// </summary>
	[System.Serializable]
	[NativeType]
	public struct RangeI
	{
		public int min;
		public int max;

		public RangeI(int min, int max)
		{
			this.min = min;
			this.max = max;
		}
	}
}
