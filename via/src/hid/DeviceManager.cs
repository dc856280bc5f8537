/*
 * Static native facade for input devices: getDevice looks up a NativeDeviceBase by a ulong unique
 * id, and DevelopMode is a settable switch. The four DevelopModeToggle keys, three
 * KeyboardSpecialKey values and one KeyboardMainKey, are all marked obsolete, so any use compiles
 * with a warning.
 */
namespace via.hid;

using System;
using System.Runtime.CompilerServices;
using via;
using via.attribute;

[NativeType]
public static class DeviceManager {
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern NativeDeviceBase getDevice(ulong uniqueId);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool hasInstance();
    public static extern Type TypeInfo { get; }
    public static extern bool DevelopMode { get; set; }
    [Obsolete("開発用デバイスに関する機能は削除予定です。代替機能の提供予定もありません。")]
    public static extern KeyboardSpecialKey DevelopModeToggleSpKey0 { get; set; }
    [Obsolete("開発用デバイスに関する機能は削除予定です。代替機能の提供予定もありません。")]
    public static extern KeyboardSpecialKey DevelopModeToggleSpKey1 { get; set; }
    [Obsolete("開発用デバイスに関する機能は削除予定です。代替機能の提供予定もありません。")]
    public static extern KeyboardSpecialKey DevelopModeToggleSpKey2 { get; set; }
    [Obsolete("開発用デバイスに関する機能は削除予定です。代替機能の提供予定もありません。")]
    public static extern KeyboardMainKey DevelopModeToggleSpKey { get; set; }
}
