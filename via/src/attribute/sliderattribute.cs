/*
 * Field attribute holding slider range and step settings, all settable after construction.
 */
using System;

namespace via.attribute
{
	[System.AttributeUsage(AttributeTargets.Field)]
	public sealed class SliderAttribute : Attribute
	{
		/// <summary>
		/// The range starts as 0 to 0. Tick is 0.01, small change copies it, and large change is
		/// ten times that, 0.1.
		/// </summary>
		public SliderAttribute() {
			this._minValue = 0.0;
			this._maxValue = 0.0;
			this._tickFrequency = 0.01;
			this._smallChange = this._tickFrequency;
			this._largeChange = this._smallChange * 10.0;
		}

		/// <summary>
		/// Chains first so the step values keep their defaults, then replaces only the range.
		/// Nothing checks that min is below max.
		/// </summary>
		public SliderAttribute(double minValue, double maxValue) : this()
		{
			this._minValue = minValue;
			this._maxValue = maxValue;
		}

		public double MinValue {
			get { return this._minValue; }
			set { this._minValue = value; }
		}
		public double MaxValue
		{
			get { return this._maxValue; }
			set { this._maxValue = value; }
		}
		public double TickFrequency {
			get { return this._tickFrequency; }
			set { this._tickFrequency = value; }
		}
		public double SmallChange {
			get { return this._smallChange; }
			set { this._smallChange = value; }
		}
		public double LargeChange {
			get { return this._largeChange; }
			set { this._largeChange = value; }
		}

		private double _minValue;
		private double _maxValue;
		private double _tickFrequency;
		private double _smallChange;
		private double _largeChange;
	}
}
