/*
 * Base keyboard device over NativeDeviceBase. Five per-key queries, isChange, isDown, isRelease,
 * isRepeat and isTrigger, each take a KeyboardKey and return a bool. The float properties
 * RepeatStartTime and RepeatTime can be set. Each member is InternalCall.
 */
namespace via.hid
{
    using System.Runtime.CompilerServices;

    [via.attribute.NativeType]
    public class KeyboardDevice : NativeDeviceBase
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern bool isChange(KeyboardKey key);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern bool isDown(KeyboardKey key);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern bool isRelease(KeyboardKey key);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern bool isRepeat(KeyboardKey key);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern bool isTrigger(KeyboardKey key);
        /// <summary>
        /// Static factory whose result is typed as the base class, so callers use it like any other
        /// keyboard.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public static extern KeyboardDevice makeNullDevice();

        // Properties
        public extern float RepeatStartTime { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern float RepeatTime { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
    }
}
