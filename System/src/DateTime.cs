/*
 * Defines the date-and-time value type. Almost every property, constructor, arithmetic method,
 * comparison and operator is an internal call implemented by the runtime, not in C#. The C# bodies
 * cover only four things: the subtraction of two dates, which works from their Ticks; the
 * IConvertible members; the provider-taking ToString and type code; and the two range constants.
 * MinValue and MaxValue are built through the runtime tick constructor when the type's static
 * fields are initialized.
 */
using System;
using System.Runtime.CompilerServices;

namespace System
{
	[Serializable]
	public struct DateTime : IComparable, IConvertible
	{
		/// <summary>
		/// Every property getter here is extern, so the calendar arithmetic behind Date, Day, Hour
		/// and the rest is not written in this file.
		/// </summary>
		public extern DateTime Date { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public extern int Day { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public extern DayOfWeek DayOfWeek { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public extern int DayOfYear { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public extern int Hour { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public extern DateTimeKind Kind { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public extern int Millisecond { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public extern int Minute { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public extern int Month { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Now, UtcNow and Today are static and take no instance, so their values come from the
		/// runtime rather than from the mDate of any existing value.
		/// </summary>
		public static extern DateTime Now { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public static extern DateTime UtcNow { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public extern int Second { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public extern long Ticks { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public extern TimeSpan TimeOfDay { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public static extern DateTime Today { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public extern int Year { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// The constructors are extern as well; no C# in this file range-checks ticks or the year,
		/// month, day and time parts.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime(long ticks);

		/// <summary>
		/// Each overload that takes a kind passes a DateTimeKind alongside the same inputs as its
		/// plain counterpart.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime(long ticks, DateTimeKind kind);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime(int year, int month, int day);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime(int year, int month, int day, DateTimeKind kind);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime(int year, int month, int day, int hour, int minute, int second);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime(int year, int month, int day, int hour, int minute, int second, DateTimeKind kind);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime(int year, int month, int day, int hour, int minute, int second, int millisecond);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime(int year, int month, int day, int hour, int minute, int second, int millisecond, DateTimeKind kind);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime Add(TimeSpan val);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime AddDays(double val);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime AddHours(double val);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime AddMilliseconds(double val);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime AddMinutes(double val);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime AddSeconds(double val);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime AddTicks(long val);

		/// <summary>
		/// Compare, both CompareTo overloads and the relational operators are runtime-implemented;
		/// among the operators, only DateTime minus DateTime is written in C#.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern int Compare(DateTime t1, DateTime t2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern int CompareTo(object val);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern int CompareTo(DateTime v);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern int DaysInMonth(int year, int month);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public override extern int GetHashCode();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public override extern bool Equals(object val);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern bool Equals(DateTime val);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern bool Equals(DateTime t1, DateTime t2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern DateTime SpecifyKind(DateTime value, DateTimeKind kind);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern TimeSpan Subtract(DateTime val);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime Subtract(TimeSpan val);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime ToLocalTime();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public override extern string ToString();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern string ToString(string format);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern DateTime ToUniversalTime();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern DateTime operator +(DateTime d, TimeSpan t);

		/// <summary>
		/// Subtracts the raw tick counts and wraps the difference in a TimeSpan, so the Kind of
		/// either value plays no part. For example, 50 ticks minus 20 ticks gives a TimeSpan of 30
		/// ticks, and swapping the operands gives minus 30.
		/// </summary>
		public static TimeSpan operator -(DateTime d1, DateTime d2)
		{
			return new TimeSpan(d1.Ticks - d2.Ticks);
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern DateTime operator -(DateTime d, TimeSpan t);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern bool operator ==(DateTime d1, DateTime d2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern bool operator !=(DateTime t1, DateTime t2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern bool operator <(DateTime t1, DateTime t2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern bool operator <=(DateTime t1, DateTime t2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern bool operator >(DateTime t1, DateTime t2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public static extern bool operator >=(DateTime t1, DateTime t2);

		/// <summary>
		/// Of the IConvertible conversions, every numeric, Boolean and char target throws
		/// InvalidCastException; only ToDateTime returns a value of its own, and ToType hands off
		/// to Convert.
		/// </summary>
		bool IConvertible.ToBoolean(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		byte IConvertible.ToByte(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		char IConvertible.ToChar(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		/// <summary>
		/// Converting to DateTime is the identity: it returns this struct's value unchanged.
		/// </summary>
		DateTime IConvertible.ToDateTime(IFormatProvider provider)
		{
			return this;
		}

		decimal IConvertible.ToDecimal(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		double IConvertible.ToDouble(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		short IConvertible.ToInt16(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		int IConvertible.ToInt32(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		long IConvertible.ToInt64(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		sbyte IConvertible.ToSByte(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		float IConvertible.ToSingle(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		/// <summary>
		/// Passes this value, boxed, to Convert.ToType, so the requested type and provider decide
		/// the outcome there.
		/// </summary>
		object IConvertible.ToType(Type type, IFormatProvider provider)
		{
			return Convert.ToType(this, type, provider);
		}

		ushort IConvertible.ToUInt16(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		uint IConvertible.ToUInt32(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		ulong IConvertible.ToUInt64(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		/// <summary>
		/// The provider is ignored, so the text matches the parameterless runtime ToString.
		/// </summary>
		public string ToString(IFormatProvider provider)
		{
			return ToString();
		}

		/// <summary>
		/// Reports TypeCode.DateTime, so code that switches on type codes treats this value as a
		/// date.
		/// </summary>
		public TypeCode GetTypeCode()
		{
			return TypeCode.DateTime;
		}

		/// <summary>
		/// Zero ticks, passed to the same runtime constructor as any other tick count.
		/// </summary>
		public static readonly DateTime MinValue = new DateTime(0L);

		/// <summary>
		/// Built once through the runtime tick constructor, like MinValue, when the static fields
		/// are initialized.
		/// </summary>
		public static readonly DateTime MaxValue = new DateTime(441796895990000000L);

		/// <summary>
		/// The struct's only instance field, eight bytes wide; no C# in this file reads or writes
		/// it, because every member that needs the stored date is extern.
		/// </summary>
		private ulong mDate;
	}
}
