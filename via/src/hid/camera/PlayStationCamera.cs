/*
 * Static runtime-internal front for the camera. Device returns the current camera device, and two
 * settable callbacks carry a device argument for connection and disconnection. Methods request a
 * device search and start or stop LED tracking, and hasInstance checks that the native side
 * exists.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.hid.camera
{
  [via.attribute.NativeType]
  public static class PlayStationCamera
  {
    public static extern Type TypeInfo { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    public static extern PlayStationCameraDevice Device { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    public static extern void__via_hid_camera_PlayStationCameraDevice___ CameraConnectedEvent { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public static extern void__via_hid_camera_PlayStationCameraDevice___ CameraDisconnectedEvent { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool hasInstance();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void requestFindDevice();
    /// <summary>
    /// startLedTracker and stopLedTracker both return void, so success is not reported through
    /// these calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void startLedTracker();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void stopLedTracker();
  }
}
