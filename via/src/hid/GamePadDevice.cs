/*
 * Declares the managed class hierarchy for game pad devices, with every member backed by a native
 * internal call. GamePadDevice carries the input state (buttons, sticks, triggers, orientation,
 * acceleration, angular velocity) and motor control. Its virtual members are overridden in
 * subclasses that supply their own native implementation. The subclasses mostly differ only in
 * runtime type. Dualshock4Device adds touch and light bar access and exposes its touches through a
 * read-only IList wrapper that asks again for getTouchCount and getTouch on every call.
 */
namespace via.hid
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    using via;
    using via.attribute;

    [NativeType]
    public class GamePadDevice : NativeDeviceBase
    {
        /// <summary>
        /// Virtual, but none of the subclasses in this file override it, so every type here uses
        /// this same internal call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void clear();
        [MethodImpl(MethodImplOptions.InternalCall)] public extern Single getMotorPower(GamePadMotor motor);
        /// <summary>
        /// Static factory. It does not depend on any existing device instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public static extern GamePadDevice makeNullDevice();
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void resetMotors();
        [MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void resetOrientation();
        [MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void setAngularVelocityDeadbandState(Boolean flag);
        /// <summary>
        /// Virtual so MergedGamePadDevice can route motor output through its own internal call.
        /// getMotorPower and resetMotors are not virtual and stay shared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void setMotorPower(GamePadMotor motor, Single power);
        [MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void setTiltCorrectionState(Boolean flag);
        [MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void showAccountPicker(Boolean allowGuestUser);
        /// <summary>
        /// Button, ButtonDown and ButtonUp each have a setter as well as a getter, so managed code
        /// can write these values back through internal calls, not only read them.
        /// </summary>
        public extern GamePadButton Button { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern GamePadButton ButtonDown { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern GamePadButton ButtonUp { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern vec2 RawAxisL { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern vec2 RawAxisR { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern vec2 AxisL { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern vec2 AxisR { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Single AnalogL { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Single AnalogR { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Quaternion Orientation { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern vec3 Acceleration { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern vec3 AngularVelocity { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Both account picker members are virtual and read-only. No subclass here overrides them.
        /// </summary>
        public virtual extern AccountPickerState AccountPickerState { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern AccountPickerResults AccountPickerResults { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern Boolean HijackMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
    
    /// <summary>
    /// Differs from GamePadDevice only in its own setMotorPower implementation.
    /// </summary>
    [NativeType]
    public class MergedGamePadDevice : GamePadDevice
    {
        [MethodImpl(MethodImplOptions.InternalCall)] public override extern void setMotorPower(GamePadMotor motor, Single power);
    }
    
    /// <summary>
    /// Adds no members. Callers can tell it apart from other devices only by its runtime type,
    /// using is or as.
    /// </summary>
    [NativeType]
    public class XInputDevice : GamePadDevice {}
    
    /// <summary>
    /// Adds no members beyond XInputDevice and is told apart only by runtime type.
    /// </summary>
    [NativeType]
    public class XInputGamePadDevice : XInputDevice {}
    
    /// <summary>
    /// Adds no members; it is told apart only by runtime type.
    /// </summary>
    [NativeType]
    public class JoypadDevice : GamePadDevice {}
    
    /// <summary>
    /// Overrides the three orientation and tilt settings with its own internal calls. It adds light
    /// bar control and a touch list read by position.
    /// </summary>
    [NativeType]
    public class Dualshock4Device : GamePadDevice
    {
        /// <summary>
        /// Position-based accessor that the Touch wrapper uses. The wrapper bounds the position by
        /// getTouchCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [Obsolete("method via::hid::Dualshock4Device::getTouch() is deprecated. use wrapped property via::hid.Dualshock4Device.Touch instead.")] public extern TouchInfo getTouch(UInt64 index);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern UInt64 getTouchCount();
        [MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void resetLightBarColor();
        [MethodImpl(MethodImplOptions.InternalCall)] public override extern void resetOrientation();
        [MethodImpl(MethodImplOptions.InternalCall)] public override extern void setAngularVelocityDeadbandState(Boolean flag);
        [MethodImpl(MethodImplOptions.InternalCall)] public override extern void setTiltCorrectionState(Boolean flag);
        public extern Color LightBarColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Each read creates a new wrapper bound to this device. The wrapper keeps only the device
        /// reference, so touch data is always read live.
        /// </summary>
        public WrappedArrayContainer_Touch Touch => new WrappedArrayContainer_Touch(this);
        
        /// <summary>
        /// Read-only IList view of this device's current touches. Any member that would change the
        /// list throws NotSupportedException.
        /// </summary>
        public class WrappedArrayContainer_Touch : IList<TouchInfo>
        {
            /// <summary>
            /// The device every member reads from. It is not null-checked, so a null constructor
            /// argument fails with NullReferenceException on first use.
            /// </summary>
            private Dualshock4Device _object;
            
            public WrappedArrayContainer_Touch(Dualshock4Device v) => _object = v;
            
            public IEnumerator<TouchInfo> GetEnumerator()
            {
                var length = _object.getTouchCount();
                // The count is read once before the loop. The UInt64 count is narrowed to int for
                // the loop bound.
                for (int i = 0; i < (int)length; i++) yield return _object.getTouch((ulong)i);
            }
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
            public void Add(TouchInfo item) => throw new NotSupportedException();
            public void Clear() => throw new NotSupportedException();
            public bool Contains(TouchInfo item) => !(IndexOf(item) == -1);
            
            public void CopyTo(TouchInfo[] dst, int arrayIndex)
            {
                int j = 0;
                var length = (int)_object.getTouchCount();
                // Writes count touches starting at dst[arrayIndex]. dst is not checked in advance,
                // so a short array throws partway through.
                for (int i = 0; i < length; i++, j++) dst[arrayIndex + j] = _object.getTouch((ulong)i);
            }
            
            public bool Remove(TouchInfo item) => throw new NotSupportedException();
            public int Count => (int)_object.getTouchCount();
            public bool IsReadOnly => true;
            
            public int IndexOf(TouchInfo item)
            {
                var length = (int)_object.getTouchCount();
                for (int j = 0; j < length; j++) {
                    // Returns the first position whose touch compares equal with ==, or -1 when
                    // nothing matches or there are no touches.
                    if (item == _object.getTouch((ulong)j)) return j;
                }
                return -1;
            }
            
            public void Insert(int index, TouchInfo item) => throw new NotSupportedException();
            public void RemoveAt(int index) => throw new NotSupportedException();
            
            public TouchInfo this[int index]
            {
                get
                {
                    var count = (int)_object.getTouchCount();
                    // With 3 touches, positions 0 to 2 are valid; anything else throws before
                    // getTouch is called.
                    if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                    return _object.getTouch((ulong)index);
                }
                set => throw new NotSupportedException();
            }
        }
    }
    
    /// <summary>
    /// Adds no members to Dualshock4Device; it is told apart only by runtime type.
    /// </summary>
    [NativeType]
    public class VendorNativeDualshock4Device : Dualshock4Device {}
        
    /// <summary>
    /// Marked Obsolete. Its only change is its own resetLightBarColor internal call.
    /// </summary>
    [NativeType]
    [Obsolete("削除予定です。代替機能はありません。")]
    public class EmulatedDualshock4Device : Dualshock4Device
    {
        [MethodImpl(MethodImplOptions.InternalCall)] public override extern void resetLightBarColor();
    }
        
    /// <summary>
    /// Adds virtual setup and update calls, which the other Dualshock4 types do not declare.
    /// </summary>
    [NativeType]
    public class DummyDualshock4Device : Dualshock4Device
    {
        [MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void setup();
        [MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void update();
    }
    
    [NativeType]
    public class XB1GamePadDevice : GamePadDevice {}
    
    /// <summary>
    /// Adds a virtual update call on top of XB1GamePadDevice.
    /// </summary>
    [NativeType]
    public class DummyXB1GamePadDevice : XB1GamePadDevice
    {
        [MethodImpl(MethodImplOptions.InternalCall)] public virtual extern void update();
    }
    
    /// <summary>
    /// Adds no members. It differs from GamePadDevice only in runtime type.
    /// </summary>
    [NativeType]
    public class NullGamePadDevice : GamePadDevice {}
}
