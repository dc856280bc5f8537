/*
 * Field attribute holding a format string and an edit step. The format-only constructor derives
 * the step from the format, while the two-argument form takes the step as given; both stay
 * settable afterwards.
 */
using System;

namespace via.attribute
{
	[System.AttributeUsage(AttributeTargets.Field)]
	public sealed class VectorEditAttribute : System.Attribute
	{
		private double _stepValue;
		private string _stringFormat;

		/// <summary>
		/// Leaves the format null and the step 0.
		/// </summary>
		public VectorEditAttribute()
		{
		}

		public VectorEditAttribute(string format)
		{
			this._stringFormat = format;
			this.UpdateStepValue(format);
		}

		/// <summary>
		/// Skips UpdateStepValue, so ("F6", 0) keeps a step of 0 instead of 1e-5.
		/// </summary>
		public VectorEditAttribute(string format, double stepValue)
		{
			this._stringFormat = format;
			this._stepValue = stepValue;
		}

		/// <summary>
		/// F1 through F4 map to 1.0 and F5 to 0.01; from F6 to F15, each extra digit divides the
		/// step by ten. Null or empty input does nothing, and any unlisted string leaves the step
		/// unchanged.
		/// </summary>
		private void UpdateStepValue(string format)
		{
			if (!string.IsNullOrEmpty(format) || !string.IsNullOrWhiteSpace(format))
			{
				switch (format)
				{
					case "F1":
						this._stepValue = 1.0;
						break;

					case "F2":
						this._stepValue = 1.0;
						break;

					case "F3":
						this._stepValue = 1.0;
						break;

					case "F4":
						this._stepValue = 1.0;
						break;

					case "F5":
						this._stepValue = 0.01;
						break;

					case "F6":
						this._stepValue = 0.00001;
						break;

					case "F7":
						this._stepValue = 0.000001;
						break;

					case "F8":
						this._stepValue = 0.0000001;
						break;

					case "F9":
						this._stepValue = 0.00000001;
						break;

					case "F10":
						this._stepValue = 0.000000001;
						break;

					case "F11":
						this._stepValue = 0.0000000001;
						break;

					case "F12":
						this._stepValue = 0.00000000001;
						break;

					case "F13":
						this._stepValue = 0.000000000001;
						break;

					case "F14":
						this._stepValue = 0.0000000000001;
						break;

					case "F15":
						this._stepValue = 0.00000000000001;
						break;

					default:
						break;
				}
			}
		}

		public double StepValue
		{
			get { return this._stepValue; }
			set { this._stepValue = value; }
		}

		public string StringFormat
		{
			get { return this._stringFormat; }
			set { this._stringFormat = value; }
		}
	}
}
