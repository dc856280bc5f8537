namespace System
{
	using System;

	/// <summary>
	///   IEEE 32-bit Floating point type.
	/// </summary>
	[Serializable]
	public struct Single : IComparable, IFormattable, IConvertible
	{
		/// <summary>
		///   Smallest value that can be represented.
		/// </summary>
		public const Single MinValue = -3.4028235e+38f;
		/// <summary>
		///   Largest value that can be represented.
		/// </summary>
		public const Single MaxValue = 3.4028235e+38f;
		/// <summary>
		/// Epsilon is the smallest positive float above zero, a subnormal value.
		/// </summary>
		public const Single Epsilon = (Single)1.401298E-45f;
		/// <summary>
		///   Negative Infinity value
		/// </summary>
		public const Single NegativeInfinity = (Single)(-1.0 / 0.0);
		/// <summary>
		///   Positive Infinity value
		/// </summary>
		public const Single PositiveInfinity = (Single)(1.0 / 0.0);
		/// <summary>
		///   Not a number value
		/// </summary>
		public const Single NaN = (Single)(0.0 / 0.0);

		internal float mValue;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public override extern String ToString();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern String ToString(String format);

		public String ToString(String format, IFormatProvider formatProvider)
		{
			return ToString(format);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public override extern Boolean Equals(Object obj);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern int CompareTo(Object obj);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern int CompareTo(Single v);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public override extern int GetHashCode();

		/// <internalonly/>
		char IConvertible.ToChar(IFormatProvider provider)
		{
			// Floats have no char conversion, so this explicit interface member always throws
			// InvalidCastException.
			throw new InvalidCastException();
		}

		/// <internalonly/>
		DateTime IConvertible.ToDateTime(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		public static float Parse(String str)
		{
			// The double result is narrowed to float, so text beyond the float range, such as
			// 1e39, becomes infinity, and any extra precision is rounded away.
			return (float)Convert.ToDouble(str);
		}

		public static bool TryParse(String str, out float result)
		{
			try
			{
				result = Parse(str);
				return true;
			}
			catch (Exception)
			{
				// Any exception from Parse is caught, which leaves result at 0 and returns false.
				result = 0;
				return false;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern Boolean IsInfinity(Single f);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public static extern Boolean IsNaN(Single f);

		public String ToString(IFormatProvider provider)
		{
			return ToString();
		}

		public TypeCode GetTypeCode()
		{
			return TypeCode.Single;
		}

		private Single(float v)
		{
			mValue = v;
		}

		public static bool IsPositiveInfinity(float d)
		{
			// Exact equality with the infinity constant works because infinity compares equal to
			// itself, unlike NaN.
			return d == PositiveInfinity;
		}

		public static bool IsNegativeInfinity(float d)
		{
			return d == NegativeInfinity;
		}

	}
}
