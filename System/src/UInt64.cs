using System;
using System.Runtime.CompilerServices;

namespace System
{
  /// <summary>
  /// A 64-bit unsigned integer whose formatting, comparison and hashing are done by the host
  /// runtime.
  /// </summary>
  [Serializable]
  public struct UInt64 : IComparable, IFormattable, IConvertible 
  {
    // member variables
    public const ulong MaxValue = (ulong)0xffffffffffffffff;    // as defined by C# standard
    public const ulong MinValue = (ulong)0;
    internal ulong mValue;

    /// <summary>
    /// returns string representation of this object
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public override extern string ToString();

    /// <summary>
    /// returns string representation of this object with given format
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern string     ToString(string format);

    /// <summary>
    /// see wether obj is equal to this object
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public override extern bool Equals(Object obj);

    /// <summary>
    /// compares obj with this object and returns -1, 0 or 1, depending wether obj is smaller, equal or larger
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern           int CompareTo(object obj);

    /// <summary>
    /// compares v with this object and returns -1, 0 or 1, depending wether v is smaller, equal or larger
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern           int CompareTo(ulong v);

    /// <summary>
    /// Returns a hash code for this object
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public override extern int GetHashCode();

    /// <summary>
    /// returns string representation of this object with given format
    /// </summary>
    public string         ToString(string format, IFormatProvider formatProvider)
    {
      // The format provider is ignored, so output never depends on culture.
      return ToString(format);
    }

    /// <summary>
    /// parses given string and returns number that it represents
    /// </summary>
    public static ulong Parse(string str)
    {
      // Throws on a null, malformed or out-of-range string; whatever Convert.ToUInt64 throws comes
      // straight through.
      return Convert.ToUInt64(str);
    }

    /// <summary>
    /// same as Parse(), but returns false on error instead of raising exception
    /// </summary>
    public static bool    TryParse(string str, out ulong result)
    {
      // Catching every exception means any failure of Parse, of whatever kind, turns into false.
      try {
        result= Parse(str);
        return true;
      } catch (Exception) {
        // On failure the out value is always 0, which matches a real parse of "0"; only the return
        // value tells them apart.
        result= 0;
        return false;
      }
    }

    /// <summary>
    /// Conversion to DateTime is never supported and always throws.
    /// </summary>
    DateTime IConvertible.ToDateTime(IFormatProvider provider)
    {
      throw new InvalidCastException();
    }

    /// <summary>
    /// Ignores the provider and falls back to the plain ToString.
    /// </summary>
    public string ToString(IFormatProvider provider)
    {
      return ToString();
    }

    public TypeCode GetTypeCode()
    {
      return TypeCode.UInt64;
    }
  }
}
