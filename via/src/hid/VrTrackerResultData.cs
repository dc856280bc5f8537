/*
 * Read-only snapshot of one tracker result. It holds the device type, user index, two ulong
 * timestamps, tracker and rear status, quality and validation values for position and orientation,
 * linear and angular velocity and acceleration, and six VrTrackerPose values. Each property is
 * getter-only and InternalCall. Four members are Obsolete, and each message names its replacement:
 * TrackerStatus, RearTrackerStatus, DevicePose.Position and DevicePose.Orientation.
 */
namespace via.hid
{
    using System;
    using System.Runtime.CompilerServices;
    using via.attribute;

    [via.attribute.NativeType]
    public class VrTrackerResultData
    {
        // Properties
        public extern VrTrackerDeviceType DeviceType { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern UserIndex UserIndex { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern ulong TimeStamp { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Same Status type as TrackerStatus, which the Obsolete message tells callers to use
        /// instead.
        /// </summary>
        [Obsolete("TrackerStatusを使用してください")]
        public extern VrTrackerResultData.Status TrackingStatus { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern VrTrackerResultData.Status TrackerStatus { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        [Obsolete("RearTrackerStatusを使用してください")]
        public extern VrTrackerResultData.RearStatus RearTrackingStatus { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern VrTrackerResultData.RearStatus RearTrackerStatus { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Marked for removal; the message points to DevicePose.Position, which has the same vec3
        /// type.
        /// </summary>
        [Obsolete("削除予定です。DevicePose.Positionを使用してください。")]
        public extern vec3 Position { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern VrTrackerResultData.ProjectionQuality PositionProjectionQuality { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern VrTrackerResultData.Validation PositionValidattion { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        [Obsolete("削除予定です。DevicePose.Orientationを使用してください。")]
        public extern Quaternion Orientation { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern VrTrackerResultData.ProjectionQuality OrientationProjectionQuality { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern VrTrackerResultData.Validation OrientationValidation { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern vec3 Velocity { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern vec3 Acceleration { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern vec3 AngularVelocity { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern vec3 AngularAcceleration { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern VrTrackerPose DevicePose { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern VrTrackerPose LeftEyePose { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern VrTrackerPose RightEyePose { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern VrTrackerPose LeftEyeLocalPose { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern VrTrackerPose RightEyeLocalPose { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern VrTrackerPose HeadPose { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern ulong SensorReadSystemTimestamp { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The numeric values are 0, 3, 6 and 9 rather than 0 to 3, so casting one to int does not
        /// give its position in the list.
        /// </summary>
        [via.attribute.NativeType]
        public enum ProjectionQuality
        {
            Raw,
            None = 3,
            Partial = 6,
            Full = 9
        }

        [via.attribute.NativeType]
        public enum RearStatus
        {
            NotReady,
            Ready,
            NotSupported
        }

        /// <summary>
        /// NotStarted through Calibrating are 0 to 3 and the error value is -1. Active has the same
        /// value as Tracking, so the two compare equal and one switch cannot list both as case
        /// labels.
        /// </summary>
        [via.attribute.NativeType]
        public enum Status
        {
            NotStarted,
            Tracking,
            NotTracking,
            Calibrating,
            ErrorGetResultDataFailed = -1,
            Active = Tracking
        }

        /// <summary>
        /// Valid has the same value as Active, 0, so the two are interchangeable in comparisons.
        /// </summary>
        [via.attribute.NativeType]
        public enum Validation
        {
            Active,
            Inactive,
            Unknown,
            Valid = Active
        }
    }
}
