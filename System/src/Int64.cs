/*
 * Defines the 64-bit signed integer value type. Formatting, equality, ordering and hashing are
 * runtime internal calls, while parsing and the provider-taking overloads are C# wrappers. Parse
 * converts through Convert.ToInt64, and TryParse wraps Parse so that any exception becomes false
 * with a zero result.
 */
namespace System
{
	using System;

	/// <summary>
	///   Long integer type
	/// </summary>
	[Serializable]
	public struct Int64 : IComparable, IFormattable, IConvertible
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public override extern String ToString();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern String ToString(String format);

		/// <summary>
		/// The provider is not passed on, so the output depends only on the format string that the
		/// runtime handles.
		/// </summary>
		public String ToString(String format, IFormatProvider formatProvider)
		{
			return ToString(format);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public override extern Boolean Equals(Object obj);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern int CompareTo(Object obj);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public extern int CompareTo(Int64 v);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public override extern int GetHashCode();

		/// <internalonly/>
		DateTime IConvertible.ToDateTime(IFormatProvider provider)
		{
			// A 64-bit integer has no date conversion, so this explicit interface member always
			// throws InvalidCastException.
			throw new InvalidCastException();
		}

		public String ToString(IFormatProvider provider)
		{
			return ToString();
		}

		/// <summary>
		///   Returns the maximum value that can be represented by this
		///   type.
		/// </summary>
		public const Int64 MaxValue = (Int64)0x7FFFFFFFFFFFFFFF;

		/// <summary>
		///   Returns the smallest value that can be represented by this
		///   type.
		/// </summary>
		public const Int64 MinValue = unchecked((Int64)0x8000000000000000);

		/// <summary>
		/// This is the struct's only instance field, so an Int64's storage is exactly this 64-bit
		/// value.
		/// </summary>
		internal Int64 mValue;

		public static Int64 Parse(String str)
		{
			return Convert.ToInt64(str);
		}

		public static bool TryParse(String str, out Int64 result)
		{
			try
			{
				result = Parse(str);
				return true;
			}
			catch (Exception)
			{
				// Out parameters must be set on every path, so result is assigned here; 0 marks
				// failure alongside the false return.
				result = (Int64)0;
				return false;
			}
		}

		public TypeCode GetTypeCode()
		{
			return TypeCode.Int64;
		}
	}
}
