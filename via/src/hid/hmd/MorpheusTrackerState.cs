/*
 * Read-only snapshot of tracker state. It holds a timestamp, position, velocity, acceleration,
 * orientation and angular rates, a separate accelerometer position, velocity and acceleration,
 * camera pitch and roll angles, and a raw uint Flags field. getStatusCombination returns a
 * StatusCombination whose bit names match those properties.
 */
namespace via.hid.hmd
{
    using System;
    using System.Runtime.CompilerServices;
    using via.attribute;

    [via.attribute.NativeType]
    public class MorpheusTrackerState
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern MorpheusTrackerState.StatusCombination getStatusCombination();

        // Properties
        public extern ulong TimeStamp { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern vec3 Position { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern vec3 Velocity { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern vec3 Acceleration { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern Quaternion Orientation { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern vec3 AngularVelocity { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern vec3 AngularAcceleration { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern vec3 AccelerometerPosition { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern vec3 AccelerometerVelocity { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern vec3 AccelerometerAcceleration { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern float CameraPitchAngle { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern float CameraRollAngle { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern uint Flags { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Each named value is a single power of two, from 4 for Position up to 0x1000 for
        /// CameraRollAngle; values 1 and 2 have no name. A combined value is tested with &amp;, for
        /// example (s &amp; StatusCombination.Velocity) != 0. Because the enum has no Flags
        /// attribute, ToString on Position | Velocity prints 12.
        /// </summary>
        [via.attribute.NativeType]
        public enum StatusCombination
        {
            None,
            Position = 4,
            Velocity = 8,
            Acceleration = 0x10,
            Orientation = 0x20,
            AngularVelocity = 0x40,
            AngularAcceleration = 0x80,
            AccelerometerPosition = 0x100,
            AccelerometerVelocity = 0x200,
            AccelerometerAcceleration = 0x400,
            CameraPitchAngle = 0x800,
            CameraRollAngle = 0x1000
        }
    }
}
