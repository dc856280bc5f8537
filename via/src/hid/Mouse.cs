/*
 * Exposes the mouse subsystem as static members that are all runtime-internal calls, so this class
 * keeps no managed state of its own. Callers read device handles (merged, per user index, or
 * development), read or assign the connect and disconnect callbacks, and read or set which
 * manipulator client supplies input. The Default manipulator properties are read-only, while
 * MouseManipulator can also be set. hasInstance reports whether the native instance exists.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.hid
{
  [via.attribute.NativeType]
  public static class Mouse
  {
    public static extern Type TypeInfo { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// Obsolete. Its message directs callers to MergedDevice.
    /// </summary>
    [Obsolete("Mouse.MergedDeviceを使用してください。")]
    public static extern MouseDevice Device { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    public static extern MouseDevice MergedDevice { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    [Obsolete("開発用デバイスは削除予定です。代替機能の提供予定もありません。")]
    public static extern MouseDevice DevDevice { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// Settable callback properties whose type carries a MouseDevice argument, one for connection
    /// and one for disconnection.
    /// </summary>
    public static extern void__via_hid_MouseDevice___ MouseConnectedEvent { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public static extern void__via_hid_MouseDevice___ MouseDisconnectedEvent { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public static extern mouse.ManipulatorClientDefaultType DefaultMouseManipulator { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    [Obsolete("開発用デバイスに関する機能は削除予定です。代替機能の提供予定もありません。")]
    public static extern mouse.ManipulatorClientDefaultTypeDev DefaultDevelopMouseManipulator { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// Settable client selector. Its enum adds Null, RuntimeDefault and ToolDefault to the choices
    /// that DefaultMouseManipulator can report.
    /// </summary>
    public static extern mouse.ManipulatorClientType MouseManipulator { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    [Obsolete("開発用デバイスに関する機能は削除予定です。代替機能の提供予定もありません。")]
    public static extern mouse.ManipulatorClientTypeDev DevelopMouseManipulator { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    [MethodImpl(MethodImplOptions.InternalCall)]
    [Obsolete("開発用デバイスは削除予定です。代替機能の提供予定もありません。")]
    public static extern MouseDevice getDevDevice(UserIndex user_index);
    /// <summary>
    /// Returns the device for one user index, unlike MergedDevice, which takes no index.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern MouseDevice getDevice(UserIndex user_index);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool hasInstance();
  }
}
