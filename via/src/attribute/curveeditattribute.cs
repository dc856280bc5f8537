/*
 * Holds value and frame bounds for a curve editor on a property or field. The parameterless
 * constructor gives values from -10 to 10 over frames 0 to 100.
 */
using System;

namespace via.attribute
{
	[System.AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class CurveEditAttribute : Attribute
	{
		public CurveEditAttribute() : this(10.0, -10.0, 100.0, 0.0) { }

		/// <summary>
		/// Arguments come as max value, min value, max frame, min frame, which is not the order the
		/// fields are assigned in. Nothing checks that a max is above its min.
		/// </summary>
		public CurveEditAttribute(double maxvalue, double minvalue, double maxframe, double minframe)
		{
			this._MaxFrame = maxframe;
			this._MinFrame = minframe;
			this._MaxValue = maxvalue;
			this._MinValue = minvalue;
		}

		public double MaxFrame
		{
			get { return this._MaxFrame; }
			set { this._MaxFrame = value; }
		}
		public double MinFrame
		{
			get { return this._MinFrame; }
			set { this._MinFrame = value; }
		}
		public double MaxValue
		{
			get { return this._MaxValue; }
			set { this._MaxValue = value; }
		}
		public double MinValue
		{
			get { return this._MinValue; }
			set { this._MinValue = value; }
		}

		private double _MaxFrame;
		private double _MinFrame;
		private double _MaxValue;
		private double _MinValue;
	}
}
