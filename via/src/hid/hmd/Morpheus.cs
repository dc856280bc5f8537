/*
 * Static runtime-internal controls for a head-mounted display and its VR mode. Callers assign
 * callbacks for headset availability and for VR mode status changes, read the current device, and
 * request that VR mode start or stop. getVrModeStatus polls the same status type that
 * OnVrModeStatusChanged carries. StrictAvailabilityCheck, RequiredUserIndex and
 * VrModeStatusWaitingFrame are settable values passed straight to native calls. The nested enums
 * name the check timing, the status values and the check levels.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.hid.hmd
{
  [via.attribute.NativeType]
  public static class Morpheus
  {
    public static extern Type TypeInfo { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// Obsolete. Its message points to OnHeadsetAvailable, which has the same callback type.
    /// </summary>
    [Obsolete("廃止されます。OnHeadsetAvailableを使用してください。")]
    public static extern void__via_hid_hmd_MorpheusDevice___ MorpheusConnectedEvent { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public static extern void__via_hid_hmd_MorpheusDevice___ OnHeadsetAvailable { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public static extern void__via_hid_hmd_MorpheusDevice___ OnHeadsetUnavailable { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public static extern void__via_hid_hmd_Morpheus_VrModeStatus_ OnVrModeStatusChanged { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public static extern MorpheusDevice Device { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    public static extern bool StrictAvailabilityCheck { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public static extern UserIndex RequiredUserIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public static extern int VrModeStatusWaitingFrame { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

    [via.attribute.NativeType]
    public enum VrModeStatusCheckTiming
    {
      VrTrackerStarted,
      VrVideoModeEnabled,
    }

    /// <summary>
    /// Values 0 to 4 are implicit, and Started, Stopped and Valid continue explicitly at 5 to 7, so
    /// the numbering has no gaps.
    /// </summary>
    [via.attribute.NativeType]
    public enum VrModeStatus
    {
      Unavailable,
      Available,
      Initializing,
      Running,
      Finished,
      Started = 5,
      Stopped = 6,
      Valid = 7,
    }

    /// <summary>
    /// Levels run from Nothing at 0 to Assertion at 3, in increasing order.
    /// </summary>
    [via.attribute.NativeType]
    public enum VrModeStatusCheckLevel
    {
      Nothing,
      Warning,
      Error,
      Assertion,
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern Morpheus.VrModeStatus getVrModeStatus();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern Morpheus.VrModeStatusCheckLevel getVrModeStatusCheckLevel();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool hasInstance();
    /// <summary>
    /// Returns a bool result, unlike requestStopVrMode, which returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool requestStartVrMode();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void requestStopVrMode();
    /// <summary>
    /// Paired with getVrModeStatusCheckLevel and takes one of the four VrModeStatusCheckLevel
    /// values.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void setVrModeStatusCheckLevel(Morpheus.VrModeStatusCheckLevel level);
  }
}
