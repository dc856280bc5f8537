/*
 * Device over NativeDeviceBase that reports eye positions per StereoEye and chooses its field of
 * view between DeviceDefault and SystemOverride through setFovType. FOV, DeviceDefaultFOV and
 * SystemOverrideFOV give FieldOfView values. getStatus, start and stop and the StartResult and
 * Status enums are Obsolete; their message says they are due for removal with no replacement.
 */
namespace via.hid.hmd
{
    using System;
    using System.Runtime.CompilerServices;
    using via.attribute;

    [via.attribute.NativeType]
    public class MorpheusDevice : NativeDeviceBase
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern vec3 getEyePosition(MorpheusDevice.StereoEye eye);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern MorpheusDevice.FovType getFovType();
        [MethodImplAttribute(MethodImplOptions.InternalCall), Obsolete("削除予定です。代替機能はありません。")]
        public extern MorpheusDevice.Status getStatus();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern void setFovType(MorpheusDevice.FovType type);
        [MethodImplAttribute(MethodImplOptions.InternalCall), Obsolete("削除予定です。代替機能はありません。")]
        public extern MorpheusDevice.StartResult start();
        [MethodImplAttribute(MethodImplOptions.InternalCall), Obsolete("削除予定です。代替機能はありません。")]
        public extern void stop();

        // Properties
        public extern bool Ready { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern bool Mounted { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern FieldOfView FOV { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern FieldOfView DeviceDefaultFOV { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The only settable FieldOfView property here; FOV and DeviceDefaultFOV are read-only.
        /// </summary>
        public extern FieldOfView SystemOverrideFOV { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// DeviceDefault is 0 and SystemOverride is 1, matching the DeviceDefaultFOV and
        /// SystemOverrideFOV properties by name.
        /// </summary>
        [via.attribute.NativeType]
        public enum FovType
        {
            DeviceDefault,
            SystemOverride
        }

        [via.attribute.NativeType, Obsolete("削除予定です。代替機能はありません。")]
        public enum StartResult
        {
            OK,
            ErrorNotSupported,
            ErrorNotStandby,
            ErrorStartupFailed
        }

        [via.attribute.NativeType, Obsolete("削除予定です。代替機能はありません。")]
        public enum Status
        {
            Sleep,
            Setup,
            Standby,
            Startup,
            Active,
            Cleanup
        }

        /// <summary>
        /// Count equals 2, the number of entries before it, so a loop over eyes can run from Left
        /// up to, but not including, Count.
        /// </summary>
        [via.attribute.NativeType]
        public enum StereoEye
        {
            Left,
            Right,
            Count
        }
    }
}
