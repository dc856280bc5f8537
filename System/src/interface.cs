/*
 * Core contracts for cloning, ordering, formatting and disposal. The UInt16, UInt32 and UInt64
 * structs implement IFormattable's ToString(format, provider) by forwarding to ToString(format)
 * and ignoring the provider. TimeSpan implements IComparable through a runtime CompareTo.
 */
using System;


namespace System
{
  public interface ICloneable
  {
    /// <summary>
    /// Create a copy of this instance.
    /// </summary>
    object Clone();
  }

  public interface IComparable
  {
    int CompareTo(object obj);
  }

  public interface ICustomFormatter
  {
    string Format(string format, object arg, IFormatProvider provider);
  }

  public interface IDisposable
  {
    void Dispose();
  }

  public interface IFormatProvider
  {
    object GetFormat(Type type);
  }

  public interface IFormattable
  {
    string ToString(string format, IFormatProvider formatProvider);
  }
}
