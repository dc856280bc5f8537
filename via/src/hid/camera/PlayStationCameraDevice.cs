/*
 * Camera device over NativeDeviceBase. start and stop form a pair, setPresetConfig chooses a
 * preset, and captureFrame takes a memory type and a wait type. Each of these returns its own
 * result type. Handle, Started and ConfigType are read-only.
 */
namespace via.hid.camera
{
    using System.Runtime.CompilerServices;

    [via.attribute.NativeType]
    public class PlayStationCameraDevice : NativeDeviceBase
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern PlayStationCameraCaptureFrameResult captureFrame(PlayStationCameraCaptureMemoryType memoryType, PlayStationCameraCaptureWaitFrameType waitFrameType);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern PlayStationCameraSetConfigResult setPresetConfig(PlayStationCameraConfigType type);
        /// <summary>
        /// The two format arguments differ in type: the left one is a raw uint flag value, while
        /// the right one is an enum.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern PlayStationCameraStartResult start(uint leftFormatLevelFlag, PlayStationCameraFormatLevel rightFormatLevelFlag);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern PlayStationCameraStopResult stop();

        // Properties
        public extern int Handle { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern bool Started { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern PlayStationCameraConfigType ConfigType { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
    }
}
