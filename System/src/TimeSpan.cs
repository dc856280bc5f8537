/*
 * Represents a signed span of time as one 64-bit tick count. The unit constants are written in C#,
 * while every accessor, constructor, comparison, arithmetic operator and ToString is supplied by
 * the runtime through InternalCall. The From* factories are the only logic written here: each
 * scales its argument by a tick constant and passes the result to the runtime's tick constructor.
 * The static Zero, MaxValue and MinValue fields are built through that same constructor when the
 * type is initialized.
 */
using System;
using System.Runtime.CompilerServices;

namespace System
{
  [Serializable]
  public struct TimeSpan : IComparable
  {
      /// <summary>
      /// One millisecond is 10,000 ticks, so a tick is 100 nanoseconds; each larger unit multiplies
      /// the one below, giving 864,000,000,000 ticks per day.
      /// </summary>
      public const long TicksPerMillisecond = 10000;
      public const long TicksPerSecond = TicksPerMillisecond * 1000;            // 10,000,000
      public const long TicksPerMinute = TicksPerSecond * 60;                   // 600,000,000
      public const long TicksPerHour = TicksPerMinute * 60;                     // 36,000,000,000
      public const long TicksPerDay = TicksPerHour * 24;                        // 864,000,000,000

      public static readonly TimeSpan Zero = new TimeSpan(0);

      /// <summary>
      /// These are the extremes of the tick range; Int64.MaxValue ticks divided by TicksPerDay is
      /// about 10,675,199 days.
      /// </summary>
      public static readonly TimeSpan MaxValue = new TimeSpan(Int64.MaxValue);
      public static readonly TimeSpan MinValue = new TimeSpan(Int64.MinValue);

      /// <summary>
      /// Tick count that backs the value; no C# member of this struct reads or writes it.
      /// </summary>
      private long mThicks;

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern long get_Ticks();

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern int get_Days();

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern int get_Hours();

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern int get_Milliseconds();

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern int get_Minutes();

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern int get_Seconds();

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern double get_TotalDays();

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern double get_TotalHours();

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern double get_TotalMilliseconds();

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern double get_TotalMinutes();

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern double get_TotalSeconds();

      /// <summary>
      /// The From* factories and the three static fields all route through this tick constructor,
      /// whose body is supplied by the runtime like the other extern members.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern TimeSpan(long ticks);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern TimeSpan (int hours, int minutes, int seconds);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern TimeSpan (int days, int hours, int minutes, int seconds);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern TimeSpan (int days, int hours, int minutes, int seconds, int milliseconds);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern TimeSpan Add(TimeSpan ts);

      /// <summary>
      /// Compare and both CompareTo overloads are runtime calls; the object overload is the one
      /// that satisfies IComparable.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      public static extern int Compare(TimeSpan t1, TimeSpan t2);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern int CompareTo(object value);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern int CompareTo(TimeSpan value);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern TimeSpan Duration();

      [MethodImpl(MethodImplOptions.InternalCall)]
      public override extern bool Equals(object value);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern bool Equals(TimeSpan value);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public override extern int GetHashCode();

      [MethodImpl(MethodImplOptions.InternalCall)]
      public static extern bool Equals(TimeSpan t1, TimeSpan t2);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern TimeSpan Negate();

      [MethodImpl(MethodImplOptions.InternalCall)]
      public extern TimeSpan Subtract(TimeSpan ts);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public override extern string ToString();

      [MethodImpl(MethodImplOptions.InternalCall)]
      public static extern TimeSpan operator -(TimeSpan t);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public static extern TimeSpan operator -(TimeSpan t1, TimeSpan t2);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public static extern TimeSpan operator +(TimeSpan t);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public static extern TimeSpan operator +(TimeSpan t1, TimeSpan t2);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public static extern bool operator ==(TimeSpan t1, TimeSpan t2);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public static extern bool operator !=(TimeSpan t1, TimeSpan t2); 

      [MethodImpl(MethodImplOptions.InternalCall)]
      public static extern bool operator <(TimeSpan t1, TimeSpan t2);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public static extern bool operator <=(TimeSpan t1, TimeSpan t2);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public static extern bool operator >(TimeSpan t1, TimeSpan t2);

      [MethodImpl(MethodImplOptions.InternalCall)]
      public static extern bool operator >=(TimeSpan t1, TimeSpan t2);

      /// <summary>
      /// The double is multiplied by the tick constant first, and the product is cast to long,
      /// which truncates toward zero. For example, FromDays(1.5) gives 1.5 × 864,000,000,000 =
      /// 1,296,000,000,000 ticks, and FromMilliseconds(0.00005) gives 0.5 ticks, truncated to 0.
      /// </summary>
      public static TimeSpan FromDays(double value) { return new TimeSpan((long)(value * TicksPerDay)); }
      public static TimeSpan FromHours(double value) { return new TimeSpan((long)(value * TicksPerHour)); }
      public static TimeSpan FromMinutes(double value) { return new TimeSpan((long)(value * TicksPerMinute)); }
      public static TimeSpan FromSeconds(double value) { return new TimeSpan((long)(value * TicksPerSecond)); }
      /// <summary>
      /// FromMilliseconds(2.5) yields 25,000 ticks; any fraction below one ten-thousandth of a
      /// millisecond is dropped by the cast.
      /// </summary>
      public static TimeSpan FromMilliseconds(double value) { return new TimeSpan((long)(value * TicksPerMillisecond)); }
      /// <summary>
      /// FromTicks does no scaling, so it matches calling the tick constructor directly.
      /// </summary>
      public static TimeSpan FromTicks(long value) { return new TimeSpan(value); }
   }
}
