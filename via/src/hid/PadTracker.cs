/*
 * Static handle on the native pad tracker. hasInstance checks that it exists, standup returns a
 * bool result, and shitdown returns nothing.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.hid
{
  [via.attribute.NativeType]
  public static class PadTracker
  {
    public static extern Type TypeInfo { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool hasInstance();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void shitdown();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool standup();
  }
}
