/*
 * A static set of native calls for starting, stopping, calibrating and reading the pose trackers
 * of the HMD and the Dualshock4 device. The native side keeps all tracker state; each property and
 * method here reads or writes it directly. Most Dualshock4 members come in two forms: one that
 * takes a UserIndex and one that does not. The start methods report a StartStatus and the stop
 * methods a StopStatus, whose AlreadyStarted and NotStarted codes tie the two together. Status
 * changes reach managed code through the two event properties, whose handlers are stored and read
 * through native accessors.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.hid
{
  /// <summary>
  /// Tracks the headset and Dualshock4 pose; overloads without a UserIndex act on a default user.
  /// </summary>
  [via.attribute.NativeType]
  public static class VrTracker
  {
    public static extern Type TypeInfo { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// These are properties with native get and set rather than C# events, so a handler is stored
    /// on the native side through the setter.
    /// </summary>
    public static extern void__via_hid_VrTracker_ResultData_ TrackerStatusChangedEvent { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public static extern void__bool_ OutOfPlayAreaChangedEvent { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    /// <summary>
    /// These two flags are read separately, so a module can report enabled before it reports
    /// initialized.
    /// </summary>
    public static extern bool ModuleEnabled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    public static extern bool ModuleInitialized { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// These read the latest pose without a UserIndex. To read the pose for a chosen user, use
    /// getResultDataDualshock4(UserIndex).
    /// </summary>
    public static extern VrTrackerResultData ResultDataHMD { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    public static extern VrTrackerResultData ResultDataDualshock4 { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// Each device has its own Predicted or Raw choice. The Dualshock4 setting also has a per-user
    /// form in get/setResultTypeDualshock4.
    /// </summary>
    public static extern VrTracker.ResultType ResultTypeHMD { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public static extern VrTracker.ResultType ResultTypeDualshock4 { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public static extern VrTracker.PreferenceType TrackerPreferenceType { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    /// <summary>
    /// The Dualshock4 orientation mode also has per-user accessors, getOrientationTypeDualshock4
    /// and setOrientationTypeDualshock4.
    /// </summary>
    public static extern VrTracker.OrientationType OrientationTypeHMD { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public static extern VrTracker.OrientationType OrientationTypeDualshock4 { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    /// <summary>
    /// Read-only readiness flags. For a specific user, the per-user check is
    /// isStartableDualshock4(UserIndex).
    /// </summary>
    public static extern bool StartableHMD { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    public static extern bool StartableDualshock4 { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// The bool here has the same type as the argument of OutOfPlayAreaChangedEvent.
    /// DistanceFromPlayAreaBoundary gives the boundary distance as a vec2.
    /// </summary>
    public static extern bool OutOfPlayArea { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    public static extern vec2 DistanceFromPlayAreaBoundary { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// Unsigned frame count, so a negative value cannot be given.
    /// </summary>
    public static extern uint FrameOutAllowFrames { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    public static extern bool PredictionEnable { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    /// <summary>
    /// Obsolete with a message only, so using this member gives a compiler warning, not an error.
    /// </summary>
    [Obsolete("for test")]
    public static extern bool PredictionUseSceVer { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    /// <summary>
    /// An unsigned 64-bit value; its unit is set by the native side.
    /// </summary>
    public static extern ulong ExtraPredictionTime { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    /// <summary>
    /// A read-only flag that managed code cannot clear.
    /// </summary>
    public static extern bool TrackingProcessFailed { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Always is int.MaxValue rather than a bit mask; the other values are plain ordinals, not
    /// flags.
    /// </summary>
    [via.attribute.NativeType]
    public enum MotionSensorDataUpdateTiming
    {
      Nothing = 0,
      Always = 2147483647, // 0x7FFFFFFF
      /// <summary>
      /// The values are declared out of numeric order. Enum.GetValues sorts by value, so it returns
      /// Nothing, the four stage values as 1, 2, 3, 4, and then Always.
      /// </summary>
      OnLedTrackerProcessSuccessful = 4,
      OnLedTrackerProcessFailed = 3,
      OnVrTrackerGpuSubmitFailed = 1,
      OnVrTrackerGpuWaitAndCpuProcessFailed = 2,
    }

    [via.attribute.NativeType]
    public enum ResultType
    {
      /// <summary>
      /// Predicted is 0, so a default-initialized ResultType means Predicted.
      /// </summary>
      Predicted = 0,
      Raw = 1,
    }

    [via.attribute.NativeType]
    public enum CalibrationType
    {
      /// <summary>
      /// The argument to recalibrate, recalibrateHMD and recalibrateDualshock4.
      /// </summary>
      Position = 0,
      All = 1,
      HostSide = 2,
    }

    [via.attribute.NativeType]
    public enum TrackerDevicePermitType
    {
      /// <summary>
      /// All is 0, the default. The native value is read and written through
      /// getTrackerDevicePermitType and setTrackerDevicePermitType.
      /// </summary>
      All = 0,
      HmdOnly = 1,
    }

    [via.attribute.NativeType]
    public enum PreferenceType
    {
      /// <summary>
      /// FarPosition is 0, so it is the default value of this enum.
      /// </summary>
      FarPosition = 0,
      StablePosition = 1,
    }

    [via.attribute.NativeType]
    public enum OrientationType
    {
      /// <summary>
      /// Absolute is 0, so a default OrientationType means Absolute.
      /// </summary>
      Absolute = 0,
      Relative = 1,
    }

    /// <summary>
    /// Negative values are errors and zero is success, so testing for a value below zero catches
    /// every failure code.
    /// </summary>
    [via.attribute.NativeType]
    public enum StartStatus
    {
      /// <summary>
      /// Example: if startHMD returns AlreadyStarted, (int)status is -2, so a check for a value
      /// below zero treats it as a failure even though the device is running.
      /// </summary>
      Success = 0,
      NotSupported = -1, // 0xFFFFFFFF
      AlreadyStarted = -2, // 0xFFFFFFFE
      InvalidUserIndex = -3, // 0xFFFFFFFD
      InvalidDeviceHandle = -4, // 0xFFFFFFFC
      RegisterDeviceFailed = -5, // 0xFFFFFFFB
      UserMismatched = -6, // 0xFFFFFFFA
      DeviceNotConnected = -7, // 0xFFFFFFF9
    }

    /// <summary>
    /// Same rule as StartStatus: zero is success and every failure is negative.
    /// </summary>
    [via.attribute.NativeType]
    public enum StopStatus
    {
      Success = 0,
      NotSupported = -1, // 0xFFFFFFFF
      /// <summary>
      /// NotStarted is the stop-side partner of StartStatus.AlreadyStarted.
      /// </summary>
      NotStarted = -2, // 0xFFFFFFFE
      InvalidDeviceHandle = -3, // 0xFFFFFFFD
      UnregisterDeviceFailed = -4, // 0xFFFFFFFC
    }

    /// <summary>
    /// The Calibrating, Started and Validation checks each come in three forms: Dualshock4 with a
    /// UserIndex, Dualshock4 without one, and HMD. That makes nine methods in all.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool checkCalibratingDualshock4(UserIndex userIndex);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool checkCalibratingDualshock4();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool checkCalibratingHMD();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool checkStartedDualshock4(UserIndex userIndex);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool checkStartedDualshock4();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool checkStartedHMD();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool checkValidationDualshock4(UserIndex userIndex);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool checkValidationDualshock4();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool checkValidationHMD();
    /// <summary>
    /// Unlike the other settings, this is a get/set method pair, not a property.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern VrTracker.MotionSensorDataUpdateTiming getMotionSensorDataUpdateTiming();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern VrTracker.OrientationType getOrientationTypeDualshock4(UserIndex userIndex);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern VrTrackerResultData getResultDataDualshock4(UserIndex userIndex);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern VrTracker.ResultType getResultTypeDualshock4(UserIndex userIndex);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern VrTracker.TrackerDevicePermitType getTrackerDevicePermitType();
    /// <summary>
    /// A separate query from ModuleEnabled and ModuleInitialized.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool hasInstance();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool isStartableDualshock4(UserIndex userIndex);
    /// <summary>
    /// The CalibrationType overload replaces the parameterless recalibrate marked obsolete.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void recalibrate(VrTracker.CalibrationType type);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [Obsolete("new method: recalibrate(CalibrationType const type)")]
    public static extern void recalibrate();
    /// <summary>
    /// These device-specific recalibrations take no UserIndex.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void recalibrateDualshock4(VrTracker.CalibrationType type);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void recalibrateHMD(VrTracker.CalibrationType type);
    /// <summary>
    /// The bool result reports whether the native reset took effect.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool resetOrientationRelativeDualshock4(
      UserIndex userIndex);
    /// <summary>
    /// The overload without a UserIndex resets the default user.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool resetOrientationRelativeDualshock4();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern bool resetOrientationRelativeHMD();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void setMotionSensorDataUpdateTiming(VrTracker.MotionSensorDataUpdateTiming timing);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void setOrientationTypeDualshock4(
      UserIndex userIndex,
      VrTracker.OrientationType type);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void setResultTypeDualshock4(
      UserIndex userIndex,
      VrTracker.ResultType type);
    /// <summary>
    /// Writes the value that getTrackerDevicePermitType reads back.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void setTrackerDevicePermitType(VrTracker.TrackerDevicePermitType type);
    /// <summary>
    /// Check the returned StartStatus; AlreadyStarted comes back when the device is already
    /// running.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern VrTracker.StartStatus startDualshock4(
      UserIndex userIndex);
    /// <summary>
    /// startDualshock4 has two overloads, and startHMD takes no UserIndex.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern VrTracker.StartStatus startDualshock4();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern VrTracker.StartStatus startHMD();
    /// <summary>
    /// Unlike stopHMD and stopDualshock4, this returns no status.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern void stopAll();
    /// <summary>
    /// The per-device stops return a StopStatus. Call these instead of stopAll when the result is
    /// needed.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern VrTracker.StopStatus stopDualshock4();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern VrTracker.StopStatus stopDualshock4(
      UserIndex userIndex);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public static extern VrTracker.StopStatus stopHMD();
  }
}
