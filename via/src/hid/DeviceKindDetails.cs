/*
 * Declares the native enum of detailed input device kinds, numbered 0 to 15, plus three upper-case
 * aliases that reuse existing values instead of adding new ones.
 */
namespace via.hid;

using via.attribute;

/// <summary>
/// Detailed device kinds; Merged values stand for combined devices.
/// </summary>
[NativeType]
public enum DeviceKindDetails : int {
    Unknown = 0,
    Null = 1,
    MergedGamePad = 2,
    MergedKeyboard = 3,
    MergedMouse = 4,
    Dualshock4 = 5,
    DualShock4RemotePlay = 6,
    PSVitaRemotePlay = 7,
    XboxOne = 8,
    WindowsXInput = 9,
    WindowsJoypad = 10,
    Keyboard = 11,
    Mouse = 12,
    PlayStationCamera = 13,
    Kinect = 14,
    Morpheus = 15,
    DUALSHOCK4 = Dualshock4,
    PSVITA_REMOTEPLAY = PSVitaRemotePlay,
    /// <summary>
    /// REMOTEPLAY equals DualShock4RemotePlay (6), not PSVitaRemotePlay (7).
    /// </summary>
    REMOTEPLAY = DualShock4RemotePlay,
}
