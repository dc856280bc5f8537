/*
 * Holds a layout kind from either constructor, plus settable Pack, Size and CharSet fields.
 */
namespace System.Runtime.InteropServices
{
	using System;

	public sealed class StructLayoutAttribute : Attribute
	{
		private const int DEFAULT_PACKING_SIZE = 8;

		internal LayoutKind _Val;
		public int Pack;
		public int Size;
		public CharSet CharSet;

		public LayoutKind Value
		{
			get {
				return _Val;
			}
		}

		public StructLayoutAttribute(LayoutKind layoutKind)
		{
			_Val = layoutKind;
		}

		public StructLayoutAttribute(short layoutKind)
		{
			// The short is cast without a range check, so any number becomes a LayoutKind value.
			_Val = (LayoutKind)layoutKind;
		}
	}
}
