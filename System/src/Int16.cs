/*
 * Declares the 16-bit integer value type, with range constants and runtime-implemented formatting,
 * equality, comparison and hashing. Parsing is written in C# through Convert.ToInt16. TryParse
 * turns any exception from Parse into a false return with a zero result.
 */
using System;
using System.Runtime.CompilerServices;

namespace System
{
	[Serializable]
	public struct Int16 : IComparable, IFormattable, IConvertible
	{
		public const short MaxValue = 32767;

		public const short MinValue = -32768;

		[MethodImpl(MethodImplOptions.InternalCall)]
		public override extern string ToString();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern string ToString(string format);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public override extern bool Equals(object obj);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern int CompareTo(object obj);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern int CompareTo(short v);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public override extern int GetHashCode();

		/// <summary>
		/// The provider is ignored; the output depends only on the format string.
		/// </summary>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			return ToString(format);
		}

		public static short Parse(string str)
		{
			return Convert.ToInt16(str);
		}

		/// <summary>
		/// The catch takes every exception type, so a null string, bad digits or a value outside
		/// -32768 to 32767 all give false and 0, as long as Convert.ToInt16 throws for them.
		/// </summary>
		public static bool TryParse(string str, out short result)
		{
			bool result3;
			try
			{
				short result2 = Parse(str);
				result = result2;
				result3 = true;
			}
			catch (Exception)
			{
				result = 0;
				result3 = false;
			}
			return result3;
		}

		DateTime IConvertible.ToDateTime(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		public string ToString(IFormatProvider provider)
		{
			return ToString();
		}

		public TypeCode GetTypeCode()
		{
			return TypeCode.Int16;
		}

		internal short mValue;
	}
}
