/*
 * Defines the signed 8-bit value type. Formatting, equality, ordering and hashing are runtime
 * internal calls, while parsing and the provider overloads are written in C#. Every Parse overload
 * converts with Convert.ToSByte, and TryParse turns any exception from Parse into false with zero.
 */
using System;

namespace System {
	[Serializable]
	public struct SByte : IComparable, IFormattable, IConvertible {
		public const SByte MaxValue = (SByte)0x7F;
		/// <summary>
		/// As an int, 0x80 is 128, which is beyond the sbyte range; unchecked wraps it to -128, the
		/// lowest sbyte.
		/// </summary>
		public const SByte MinValue = unchecked((SByte)0x80);
		internal sbyte mValue;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]

		public override extern String ToString();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern String ToString(String format);

		public String ToString(String format, IFormatProvider formatProvider) {
			return ToString(format);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public override extern Boolean Equals(Object obj);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern int CompareTo(Object obj);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern int CompareTo(SByte v);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public override extern int GetHashCode();

		public static SByte Parse(String str) {
			return Convert.ToSByte(str);
		}

		/// <summary>
		/// This overload and the next two do not consult the style or provider, so all four Parse
		/// overloads parse identically.
		/// </summary>
		public static SByte Parse(String str, NumberStyles style) {
			return Convert.ToSByte(str);
		}

		public static SByte Parse(String str, IFormatProvider provider) {
			return Convert.ToSByte(str);
		}

		public static SByte Parse(String str, NumberStyles style, IFormatProvider provider) {
			return Convert.ToSByte(str);
		}

		public static bool TryParse(String str, out SByte result) {
			try {
				result = Parse(str);
				return true;
			} catch (Exception) {
				// A failure of any kind in Parse is caught here, giving false and a result of 0.
				result = 0;
				return false;
			}
		}

		/// <internalonly/>
		DateTime IConvertible.ToDateTime(IFormatProvider provider) {
			// A signed byte has no date conversion, so this explicit interface member always
			// throws InvalidCastException.
			throw new InvalidCastException();
		}

		public String ToString(IFormatProvider provider) {
			return ToString();
		}

		public TypeCode GetTypeCode() {
			return TypeCode.SByte;
		}

	}
}
