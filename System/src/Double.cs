using System;
using System.Runtime.CompilerServices;

namespace System
{
	[Serializable]
	public struct Double : IComparable, IFormattable, IConvertible
	{
		public const double MinValue = -1.7976931348623157E+308;

		public const double MaxValue = 1.7976931348623157E+308;

		public const double Epsilon = 5E-324;

		/// <summary>
		/// The infinities and NaN are built from constant divisions by zero, which floating-point
		/// arithmetic defines rather than throwing.
		/// </summary>
		public const double NegativeInfinity = -1.0 / 0.0;

		public const double PositiveInfinity = 1.0 / 0.0;

		public const double NaN = 0.0 / 0.0;

		[MethodImpl(MethodImplOptions.InternalCall)]
		public override extern string ToString();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern string ToString(string format);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public override extern bool Equals(object obj);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern int CompareTo(object obj);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern int CompareTo(double v);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public override extern int GetHashCode();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern bool IsInfinity(double d);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern bool IsNaN(double d);

		/// <summary>
		/// The provider argument is dropped; the output depends only on the format string.
		/// </summary>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			return ToString(format);
		}

		public static double Parse(string str)
		{
			return Convert.ToDouble(str);
		}

		public static bool TryParse(string str, out double result)
		{
			bool result3;
			try
			{
				double result2 = Parse(str);
				result = result2;
				result3 = true;
			}
			catch (Exception)
			{
				result = 0.0;
				result3 = false;
			}
			return result3;
		}

		char IConvertible.ToChar(IFormatProvider provider)
		{
			throw new InvalidCastException();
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
			return TypeCode.Double;
		}

		/// <summary>
		/// Plain equality against the constant; NaN compares unequal to everything, so NaN gives
		/// false here and in IsNegativeInfinity.
		/// </summary>
		public static bool IsPositiveInfinity(double d)
		{
			return d == (1.0 / 0.0);
		}

		public static bool IsNegativeInfinity(double d)
		{
			return d == (-1.0 / 0.0);
		}

		internal double mValue;
	}
}
