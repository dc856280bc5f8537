/*
 * Holds settable slider step values for a property or field. The defaults derive in order: tick is
 * 0.01, small change copies the tick, and large change is ten times that, 0.1.
 */
using System;

namespace via.attribute
{
	[System.AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class MutableSliderAttribute : Attribute
	{
		public MutableSliderAttribute() {
			this._tickFrequency = 0.01;
			this._smallChange = this._tickFrequency;
			this._largeChange = this._smallChange * 10.0;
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

		private double _tickFrequency;
		private double _smallChange;
		private double _largeChange;
	}
}
