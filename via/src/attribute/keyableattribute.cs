/*
 * Field attributes that set up keyframe behaviour: a data-free marker, a keyable setting with
 * interpolation flags, a default interpolation type, an array size and two bool options, and an
 * abstract highlight base with float, double and uint value variants. Enum inputs are stored as
 * uint, so readers compare raw numbers. The highlight base always ends with a color: either the
 * one given, one parsed from a string, or the default (255,165,0,150).
 */
using System;

namespace via.attribute
{
	[AttributeUsage(AttributeTargets.Field)]
	public class NonKeyableAttribute : System.Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class KeyableAttribute : System.Attribute
	{
		/// <summary>
		/// Enum arguments are stored cast to uint. The setters are private, so only the
		/// constructors assign these fields.
		/// </summary>
		private uint _InterpolationFlag;
		private uint _DefaultInterpolationType;
		private bool _IsRangeBool;
		private bool _IsSetAfterEndFrame;
		private uint _ArraySize;
		private bool _DefaultValue;

		public uint InterpolationFlag
		{
			get { return this._InterpolationFlag; }
			private set { this._InterpolationFlag = value; }
		}
		public uint DefaultInterpolationType
		{
			get { return this._DefaultInterpolationType; }
			private set { this._DefaultInterpolationType = value; }
		}

		public uint ArraySize
		{
			get { return this._ArraySize; }
			private set { this._ArraySize = value; }
		}

		public bool IsRangeBool
		{
			get { return this._IsRangeBool; }
			private set { this._IsRangeBool = value; }
		}

		public bool IsSetAfterEndFrame
		{
			get { return this._IsSetAfterEndFrame; }
			private set { this._IsSetAfterEndFrame = value; }
		}

		/// <summary>
		/// Chains with both values Unknown, so the result has array size 0 and both bools false.
		/// </summary>
		public KeyableAttribute() : this(via.InterpolationFlag.Unknown, InterpolationType.Unknown) { }

		/// <summary>
		/// Every other constructor ends up here. The two-enum forms pass an array size of 0.
		/// </summary>
		public KeyableAttribute(InterpolationFlag selectableFlag, InterpolationType defaultType, uint arraySize, bool isRangeBool, bool isSetAfterEndFrame)
		{
			this._InterpolationFlag = (uint)selectableFlag;
			this._DefaultInterpolationType = (uint)defaultType;
			this._IsRangeBool = isRangeBool;
			this._IsSetAfterEndFrame = isSetAfterEndFrame;
			this._ArraySize = arraySize;
		}

		public KeyableAttribute(InterpolationFlag selectableFlag, InterpolationType defaultType)
			: this(selectableFlag, defaultType, 0, false, false)
		{
		}

		/// <summary>
		/// Leaves both interpolation values Unknown and sets only the size; for example, 3 gives
		/// ArraySize 3.
		/// </summary>
		public KeyableAttribute(uint arraySize) : this(via.InterpolationFlag.Unknown, InterpolationType.Unknown, arraySize, false, false) { }

		public KeyableAttribute(InterpolationFlag selectableFlag, InterpolationType defaultType, bool isRangeBool, bool isSetAfterEndFrame)
			: this(selectableFlag, defaultType, 0, isRangeBool, isSetAfterEndFrame)
		{
		}

		/// <summary>
		/// Chains to the two-enum form, then records default_value in a private field.
		/// </summary>
		public KeyableAttribute(InterpolationFlag selectableFlag, InterpolationType defaultType, bool default_value)
			: this(selectableFlag, defaultType)
		{
			this._DefaultValue = default_value;
		}
	}



	[AttributeUsage(AttributeTargets.Field)]
	public abstract class KeyValueHighlightAttribute : System.Attribute
	{
		/// <summary>
		/// Holds the uint value of a KeyComparisonType.
		/// </summary>
		private uint _ComparisonType;
		private Color _HighlightColor;

		public uint ComparisonType
		{
			get { return this._ComparisonType; }
			set { this._ComparisonType = value; }
		}

		public Color HighlightColor
		{
			get { return this._HighlightColor; }
			set { this._HighlightColor = value; }
		}

		/// <summary>
		/// Uses comparison type None and the default orange color.
		/// </summary>
		public KeyValueHighlightAttribute() : this(KeyComparisonType.None) { }

		public KeyValueHighlightAttribute(KeyComparisonType type)
		{
			this._ComparisonType = (uint)type;
			this._HighlightColor = new Color(255, 165, 0, 150);
		} // Color.orange

		public KeyValueHighlightAttribute(KeyComparisonType type, Color color)
		{
			this._ComparisonType = (uint)type;
			this._HighlightColor = color;
		}

		/// <summary>
		/// Trims every leading and trailing parenthesis, splits on commas and trims each part
		/// before int.TryParse. For example, "(10, 20, 30, 40)" gives (10,20,30,40). If any part
		/// fails to parse, or the part count is not 3 or 4, the color falls back to
		/// (255,165,0,150). A null string throws at Trim.
		/// </summary>
		public KeyValueHighlightAttribute(KeyComparisonType type, string color)
		{
			this._ComparisonType = (uint)type;
			char[] removechars = new char[] { '(', ')' };
			string trimmed = color.Trim(removechars);
			string[] parts = trimmed.Split(new char[] { ',' });
			if (parts.Length == 4)
			{
				int red;
				int green;
				int blue;
				int alpha;
				if (int.TryParse(parts[0].Trim(), out red) && int.TryParse(parts[1].Trim(), out green) && int.TryParse(parts[2].Trim(), out blue) && int.TryParse(parts[3].Trim(), out alpha))
				{
					this._HighlightColor = new Color(red, green, blue, alpha);
					return;
				}
				this._HighlightColor = new Color(255, 165, 0, 150);
				return;
			}
			else
			{
				if (parts.Length == 3)
				{
					// With three parts the color is opaque: "(10,20,30)" becomes (10,20,30,255).
					int alpha = 255;
					int red;
					int green;
					int blue;
					if (int.TryParse(parts[0].Trim(), out red) && int.TryParse(parts[1].Trim(), out green) && int.TryParse(parts[2].Trim(), out blue))
					{
						this._HighlightColor = new Color(red, green, blue, alpha);
						return;
					}
					this._HighlightColor = new Color(255, 165, 0, 150);
					return;
				}
				else
				{
					this._HighlightColor = new Color(255, 165, 0, 150);
				}
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class FloatKeyValueHighlightAttribute : KeyValueHighlightAttribute
	{
		private float _Value;

		public float Value
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		public FloatKeyValueHighlightAttribute() : this(KeyComparisonType.None, 0) { }

		public FloatKeyValueHighlightAttribute(KeyComparisonType type, float value) : base(type)
		{
			this._Value = value;
		}

		/// <summary>
		/// The color string goes through the base parser, so a malformed string still gives the
		/// default orange.
		/// </summary>
		public FloatKeyValueHighlightAttribute(KeyComparisonType type, float value, string color) : base(type, color)
		{
			this._Value = value;
		}

	}

	[AttributeUsage(AttributeTargets.Field)]
	public class DoubleKeyValueHighlightAttribute : KeyValueHighlightAttribute
	{
		private double _Value;

		public double Value
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		public DoubleKeyValueHighlightAttribute() : this(KeyComparisonType.None, 0) { }

		public DoubleKeyValueHighlightAttribute(KeyComparisonType type, double value) : base(type)
		{
			this._Value = value;
		}

		public DoubleKeyValueHighlightAttribute(KeyComparisonType type, double value, string color) : base(type, color)
		{
			this._Value = value;
		}

	}

	[AttributeUsage(AttributeTargets.Field)]
	public class UIntKeyValueHighlightAttribute : KeyValueHighlightAttribute
	{
		private uint _Value;

		public uint Value
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		public UIntKeyValueHighlightAttribute() : this(KeyComparisonType.None, 0) { }

		public UIntKeyValueHighlightAttribute(KeyComparisonType type, uint value) : base(type)
		{
			this._Value = value;
		}

		public UIntKeyValueHighlightAttribute(KeyComparisonType type, uint value, string color) : base(type, color)
		{
			this._Value = value;
		}
	}
}
