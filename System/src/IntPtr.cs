/*
 * A serializable value stored in a 64-bit long. Its hashing, equality and conversion from int are
 * implemented by the runtime. Equality is exposed as op_Equality and op_Inequality methods rather
 * than through C# operator syntax.
 */
using System.Runtime.CompilerServices;


namespace System
{
  [Serializable]
  public struct IntPtr
  {
    internal long mValue;

    [MethodImpl(MethodImplOptions.InternalCall)]
    public override extern int GetHashCode();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool op_Equality(IntPtr a, IntPtr b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static bool op_Inequality(IntPtr a, IntPtr b);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public override extern bool Equals(object obj);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern static IntPtr op_Explicit(int v);
  }
}
