/*
 * Field attribute that stores an integer value, and passes a key comparison type and, optionally,
 * a color string to its KeyValueHighlightAttribute base.
 */
using System;

namespace via.attribute {
	[AttributeUsage(AttributeTargets.Field)]
	public class IntKeyValueHighlightAttribute : KeyValueHighlightAttribute {
		// VARIABLES: Serialized -------------------------------------		
		private int _Value;
		public int Value {
			get { return _Value; }
			set { _Value = value; }
		}

		// CTOR ------------------------------------------------------
		public IntKeyValueHighlightAttribute() : this(KeyComparisonType.None, default) { }
		/// <summary>
		/// The parameterless constructor chains here with KeyComparisonType.None and 0.
		/// </summary>
		public IntKeyValueHighlightAttribute(KeyComparisonType type, int value) : base(type) {
			_Value = value;
		}
		public IntKeyValueHighlightAttribute(KeyComparisonType type, int value, string color) : base(type, color) {
			_Value = value;
		}
	}
}
