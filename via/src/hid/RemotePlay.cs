/*
 * Runtime-internal static controls for remote play. initialize, update and finalize work on its
 * native side, Supported and Enable report its state or toggle it, and hasInstance checks that the
 * native object exists.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.hid {
  [via.attribute.NativeType]
  public static class RemotePlay {
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void finalize();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool hasInstance();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void initialize();

    /// <summary>
    /// Read-only, unlike Enable, which can also be set.
    /// </summary>
    public static extern bool Supported { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    public static extern Type TypeInfo { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void update();

    public static extern bool Enable { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
  }
}
