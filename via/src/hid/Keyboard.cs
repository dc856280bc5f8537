/*
 * Static native access to keyboards: getDevice returns the KeyboardDevice for a UserIndex,
 * MergedDevice exposes one device without an index, and the connected and disconnected events hold
 * handlers that receive a KeyboardDevice. Device, DevDevice, AllDevice and getDevDevice are marked
 * obsolete, so uses compile with a warning.
 */
namespace via.hid;

using System;
using System.Runtime.CompilerServices;
using via;
using via.attribute;

[NativeType]
public static class Keyboard {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [Obsolete("開発用デバイスは削除予定です。代替機能の提供予定もありません。")]
    public static extern KeyboardDevice getDevDevice(UserIndex user_index);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern KeyboardDevice getDevice(UserIndex user_index);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool hasInstance();
    public static extern Type TypeInfo { get; }
    /// <summary>
    /// Its obsolete message names Keyboard.MergedDevice as the property to use.
    /// </summary>
    [Obsolete("Keyboard.MergedDeviceを使用してください。")]
    public static extern KeyboardDevice Device { get; }
    public static extern KeyboardDevice MergedDevice { get; }
    [Obsolete("開発用デバイスは削除予定です。代替機能の提供予定もありません。")]
    public static extern KeyboardDevice DevDevice { get; }
    [Obsolete("開発用デバイスは削除予定です。代替機能の提供予定もありません。")]
    public static extern KeyboardDevice AllDevice { get; }
    public static extern Action<KeyboardDevice> KeyboardConnectedEvent { get; set; }
    public static extern Action<KeyboardDevice> KeyboardDisconnectedEvent { get; set; }
}
