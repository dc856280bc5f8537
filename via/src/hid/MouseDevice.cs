/*
 * Base mouse device over NativeDeviceBase. It has three button queries that take a MouseButton and
 * five getter-only properties: Position, MovePosition and DeltaPosition as Point, plus Wheel and
 * WheelDelta as float. Scripts can read mouse state but cannot set it.
 */
namespace via.hid
{
    using System.Runtime.CompilerServices;

    [via.attribute.NativeType]
    public class MouseDevice : NativeDeviceBase
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern bool isDown(MouseButton button);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern bool isRelease(MouseButton button);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern bool isTrigger(MouseButton button);
        /// <summary>
        /// Static factory typed as the base class, like KeyboardDevice.makeNullDevice.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public static extern MouseDevice makeNullDevice();

        // Properties
        public extern Point Position { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern Point MovePosition { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern Point DeltaPosition { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern float Wheel { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern float WheelDelta { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
    }
}
