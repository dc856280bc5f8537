/*
 * Wraps one gamepad slot and binds it to a device by user and device index. Once per frame it
 * turns the device's raw state into bit masks of held, newly pressed, released and repeating
 * buttons, plus stick and trigger values. changeDevice swaps the bound device, moves the event
 * handlers that follow user-index and device-kind changes, and clears all state through reset.
 * update must run once per frame before the query methods, because trigger and release are
 * differences from the previous update. checkRejectInput can blank all input. The static helpers
 * read a via.hid.GamePadDevice directly and do not depend on this slot's state.
 */
namespace app {
    public class Pad {

        /// <summary>
        /// Each value is also a bit index in the uint masks, with bit 0 unused. MaxButtonNum sizes
        /// the per-button timer arrays, so a new button must be numbered below it and stay under
        /// 32.
        /// </summary>
        public enum Button {
            LeftUp = 1,
            LeftRight = 2,
            LeftDown = 3,
            LeftLeft = 4,

            RightUp = 5,
            RightRight = 6,
            RightDown = 7,
            RightLeft = 8,

            LeftTriggerTop = 9,
            LeftTriggerBottom = 10,

            RightTriggerTop = 11,
            RightTriggerBottom = 12,

            LeftStickPush = 13,
            RightStickPush = 14,

            CenterLeft = 15,
            CenterRight = 16,
            CenterCenter = 17,
            PlatformHome = 18,

            Decide = 19,
            Cancel = 20,

            TouchPadLeft = 21,
            TouchPadRight = 22,

            MaxButtonNum = 23,
        }

        // 変換用の値
        private static readonly System.Collections.Generic.Dictionary<via.hid.GamePadButton, Button> GamePadButton2PadButton = new System.Collections.Generic.Dictionary<via.hid.GamePadButton, Button>() {
            { via.hid.GamePadButton.LUp, Button.LeftUp },
            { via.hid.GamePadButton.LRight, Button.LeftRight },
            { via.hid.GamePadButton.LDown, Button.LeftDown },
            { via.hid.GamePadButton.LLeft, Button.LeftLeft },
            { via.hid.GamePadButton.RUp, Button.RightUp },
            { via.hid.GamePadButton.RRight, Button.RightRight },
            { via.hid.GamePadButton.RDown, Button.RightDown },
            { via.hid.GamePadButton.RLeft, Button.RightLeft },
            { via.hid.GamePadButton.L1, Button.LeftTriggerTop },
            { via.hid.GamePadButton.L2, Button.LeftTriggerBottom },
            { via.hid.GamePadButton.R1, Button.RightTriggerTop },
            { via.hid.GamePadButton.R2, Button.RightTriggerBottom },
            { via.hid.GamePadButton.Select, Button.CenterLeft },
            { via.hid.GamePadButton.Start, Button.CenterRight },
            { via.hid.GamePadButton.CenterPadOrTouchPad, Button.CenterCenter },
            { via.hid.GamePadButton.LAnalogButton, Button.LeftStickPush },
            { via.hid.GamePadButton.RAnalogButton, Button.RightStickPush },
            { via.hid.GamePadButton.Decide, Button.Decide },
            { via.hid.GamePadButton.Cancel, Button.Cancel },
            { via.hid.GamePadButton.PlatformHome, Button.PlatformHome },
        };

        /// <summary>
        /// Analog trigger level at or above which updateButton counts LeftTriggerBottom and
        /// RightTriggerBottom as held. The digital L2/R2 flags are not read there.
        /// </summary>
        private static readonly float LRTriggerDownThreshold = 0.5f;

        private PadManager.PadNo _PadNo;
        private via.UserIndex _UserIndex = via.UserIndex.Invalid;
        private via.hid.DeviceIndex _DeviceIndex = via.hid.DeviceIndex.Invalid;
        private via.hid.DeviceKindDetails _DeviceKindDetails;

        /// <summary>
        /// Bit masks indexed by Button value: Down holds the buttons held now, Trigger those that
        /// went down this update, Release those that went up, and Repeat those whose repeat timer
        /// just passed 0.3 s.
        /// </summary>
        private uint _ButtonTrigger;
        private uint _ButtonDown;
        private uint _ButtonRelease;
        private uint _ButtonRepeat;
        /// <summary>
        /// Seconds accumulated per Button value. RepeatTimer restarts at 0 at each repeat, while
        /// DownTimer counts the whole hold time and is zeroed when the button is up.
        /// </summary>
        private float[] _RepeatTimer = new float[(int)Button.MaxButtonNum];
        private float[] _DownTimer = new float[(int)Button.MaxButtonNum];

        private float _StickLeftVertical;
        private float _StickLeftHorizontal;
        private float _StickRightVertical;
        private float _StickRightHorizontal;

        private float _TriggerLeftValue;
        private float _TriggerRightValue;

        /// <summary>
        /// Raised with the pad number and the old and new user index when the bound device reports
        /// a user change. It starts as an empty lambda so onUserIndexChanged can invoke it without
        /// a null check.
        /// </summary>
        public System.Action<PadManager.PadNo, via.UserIndex, via.UserIndex> OnUserIndexChanged = (param0, param1, param2) => { };

        /// <summary>
        /// Requires both indices to be set; the kind-detail flags below read the value cached by
        /// changeDevice and the device-kind handler.
        /// </summary>
        public bool isValid => _UserIndex != via.UserIndex.Invalid && _DeviceIndex != via.hid.DeviceIndex.Invalid;
        public PadManager.PadNo padNo => _PadNo;
        public via.UserIndex userIndex => _UserIndex;
        public via.hid.DeviceIndex deviceIndex => _DeviceIndex;
        public bool isPSVitaRemotePlay => _DeviceKindDetails == via.hid.DeviceKindDetails.PSVITA_REMOTEPLAY;
        public bool isRemotePlay => _DeviceKindDetails == via.hid.DeviceKindDetails.REMOTEPLAY;

        public Pad(PadManager.PadNo no) {
            _PadNo = no;
            // The index fields already start as Invalid, so both lookups in changeDevice use the
            // same indices. This call mainly fills _DeviceKindDetails.
            changeDevice(via.UserIndex.Invalid, via.hid.DeviceIndex.Invalid);
        }

        /// <summary>
        /// Clears the masks, timers, sticks and triggers. changeDevice calls it whenever the bound
        /// device object changes.
        /// </summary>
        public void reset() {
            _ButtonTrigger = 0;
            _ButtonDown = 0;
            _ButtonRelease = 0;
            _ButtonRepeat = 0;

            for (int i = 0; i < (int)Button.MaxButtonNum; ++i) {
                _RepeatTimer[i] = 0;
            }
            for (int j = 0; j < (int)Button.MaxButtonNum; ++j) {
                _DownTimer[j] = 0;
            }

            _StickLeftVertical = 0;
            _StickLeftHorizontal = 0;
            _StickRightVertical = 0;
            _StickRightHorizontal = 0;
            _TriggerLeftValue = 0;
            _TriggerRightValue = 0;
        }

        public void update() {
            // Calling update more than once in a frame makes the later call report no triggers and
            // no releases, because each call diffs against the mask left by the call before it.
            updateButton();
            updateStick();
            updateTriggerValue();
            updateLightBarColor();
        }

        public bool isTrigger(Button button) {
            // Shifts by the Button value, matching the bit positions written in updateButton. For
            // example, LeftUp (1) tests bit 1, so a trigger mask of 0b10 means it was just
            // pressed.
            return (_ButtonTrigger & (1UL << (int)(button))) != 0;
        }

        public bool isRepeat(Button button) {
            return (_ButtonRepeat & (1UL << (int)(button))) != 0;
        }

        public bool isDown(Button button) {
            return (_ButtonDown & (1UL << (int)(button))) != 0;
        }

        public float getDownTimer(Button button) {
            // Indexed directly by Button value into a 23-element array, so MaxButtonNum itself is
            // out of range.
            return _DownTimer[(int)(button)];
        }

        public bool isRelease(Button button) {
            return (_ButtonRelease & (1UL << (int)(button))) != 0;
        }

        public float getStickLeftVertical() {
            return _StickLeftVertical;
        }

        public float getStickLeftHorizontal() {
            return _StickLeftHorizontal;
        }

        public float getStickRightVertical() {
            return _StickRightVertical;
        }

        public float getStickRightHorizontal() {
            return _StickRightHorizontal;
        }

        public float getTriggerLeftValue() {
            return _TriggerLeftValue;
        }

        public float getTriggerRightValue() {
            return _TriggerRightValue;
        }

        /** DS4が対象 */

        public via.Quaternion getOrientation() {
            // Returns Identity unless the device exists, reports DUALSHOCK4 and is actually a
            // Dualshock4Device. Callers therefore get a quaternion on every path.
            var device = getDevice();
            if (device == null) {
                return via.Quaternion.Identity;
            }

            if (device.DeviceKindDetails != via.hid.DeviceKindDetails.DUALSHOCK4) {
                return via.Quaternion.Identity;
            }

            var DS4 = device as via.hid.Dualshock4Device;
            if (DS4 == null) {
                return via.Quaternion.Identity;
            }

            return DS4.Orientation;
        }

        public void resetOrientation() {
            // Same three checks as getOrientation; does nothing for any other device.
            var device = getDevice();
            if (device == null) {
                return;
            }

            if (device.DeviceKindDetails != via.hid.DeviceKindDetails.DUALSHOCK4) {
                return;
            }

            var DS4 = device as via.hid.Dualshock4Device;
            if (DS4 == null) {
                return;
            }
            DS4.resetOrientation();
        }

        /** end DS4 */

        public bool hasInput() {
            // Counts any held button, or any stick or trigger value whose magnitude exceeds 0.01,
            // as input. Values within ±0.01 count as at rest.
            if (_ButtonDown != 0) {
                return true;
            }

            if (via.math.abs(getStickLeftVertical()) > 0.01f) {
                return true;
            }
            if (via.math.abs(getStickLeftHorizontal()) > 0.01f) {
                return true;
            }
            if (via.math.abs(getStickRightVertical()) > 0.01f) {
                return true;
            }
            if (via.math.abs(getStickRightHorizontal()) > 0.01f) {
                return true;
            }

            if (via.math.abs(getTriggerLeftValue()) > 0.01f) {
                return true;
            }
            if (via.math.abs(getTriggerRightValue()) > 0.01f) {
                return true;
            }

            return false;
        }

        public via.hid.GamePadDevice getDevice() {
            // On an OS whose description starts with "Xbox One", returns the merged device
            // regardless of the stored indices. Elsewhere the lookup is by user and device index.
            var OS = via.Application.OperatingSystemDesc;
            if (OS.StartsWith("Xbox One")) {
                return via.hid.GamePad.MergedDevice;
            }

            return via.hid.GamePad.getDevice(_UserIndex, _DeviceIndex);
        }

        public bool changeDevice(via.UserIndex userIndex, via.hid.DeviceIndex deviceIndex) {
            // The old device must be looked up before the fields are overwritten, or its handlers
            // could not be detached below.
            var oldDevice = via.hid.GamePad.getDevice(_UserIndex, _DeviceIndex);
            var newDevice = via.hid.GamePad.getDevice(userIndex, deviceIndex);

            _UserIndex = userIndex;
            _DeviceIndex = deviceIndex;

            // Set to Unknown when no device is found for the new indices, which makes isRemotePlay
            // and isPSVitaRemotePlay false.
            _DeviceKindDetails = newDevice != null ? newDevice.DeviceKindDetails : via.hid.DeviceKindDetails.Unknown;

            // Handlers, light bar and state change only when the device object actually differs.
            // Re-binding to the same device keeps the current input state.
            if (oldDevice != newDevice) {

                if (oldDevice != null) {
                    if (oldDevice.OnUserIndexChanged != null) {
                        oldDevice.OnUserIndexChanged -= onUserIndexChanged;
                    }
                    if (oldDevice.OnDeviceKindDetailsChanged != null) {
                        oldDevice.OnDeviceKindDetailsChanged -= onDeviceKindDetailsChanged;
                    }

                    // Resets the old DUALSHOCK4's light bar, which the bind branch below sets.
                    if (oldDevice.DeviceKindDetails == via.hid.DeviceKindDetails.DUALSHOCK4) {
                        var DS4 = (via.hid.Dualshock4Device) oldDevice;
                        DS4.resetLightBarColor();
                    }
                }

                if (newDevice != null) {
                    // These handlers keep _UserIndex and _DeviceKindDetails in step with the
                    // device after binding.
                    newDevice.OnUserIndexChanged += onUserIndexChanged;
                    newDevice.OnDeviceKindDetailsChanged += onDeviceKindDetailsChanged;

                    if (newDevice.DeviceKindDetails == via.hid.DeviceKindDetails.DUALSHOCK4) {
                        var DS4 = (via.hid.Dualshock4Device) newDevice;
                        DS4.LightBarColor = new via.Color(90, 21, 0, 255);
                    }
                }

                reset();
            }

            // True when the bound device object changed, including binding to or from no device.
            return oldDevice != newDevice;
        }

        public static Button convPadButton(via.hid.GamePadButton gamePadButton) {
            // Throws KeyNotFoundException for a button with no entry in the map.
            return GamePadButton2PadButton[gamePadButton];
        }

        public static bool getButtonDown(via.hid.GamePadDevice device, via.hid.GamePadButton button) {
            // A zero mask is rejected first because (x & 0) equals 0, which matches a zero mask
            // for any x. With several flags in the mask, the result is true only when every flag
            // is set in ButtonDown. getButtonUp and getButton follow the same rule on ButtonUp and
            // Button.
            if (button == 0) {
                return false;
            }

            if ((device.ButtonDown & button) != button) {
                return false;
            }

            return true;
        }

        public static bool getAnyButtonDown(via.hid.GamePadDevice device) {
            // Masking with ~0u keeps every bit of the uint cast, so this is true whenever any
            // button flag is set.
            if (((uint)device.ButtonDown & ~0u) == 0) {
                return false;
            }

            return true;
        }

        public static bool getButtonDownAnyKeyIsPressed(via.hid.GamePadDevice device, via.hid.GamePadButton button) {
            if (button == 0) {
                return false;
            }

            // Unlike getButtonDown, true when at least one flag of the mask is set in ButtonDown.
            if ((device.ButtonDown & button) == 0) {
                return false;
            }

            return true;
        }

        public static bool getButtonUp(via.hid.GamePadDevice device, via.hid.GamePadButton button) {
            if (button == 0) {
                return false;
            }

            if ((device.ButtonUp & button) != button) {
                return false;
            }

            return true;
        }

        public static bool getButton(via.hid.GamePadDevice device, via.hid.GamePadButton button) {
            if (button == 0) {
                return false;
            }

            if ((device.Button & button) != button) {
                return false;
            }

            return true;
        }

        public static bool getButtonAnyKeyIsPressed(via.hid.GamePadDevice device, via.hid.GamePadButton button) {
            if (button == 0) {
                return false;
            }

            // Any-flag variant of getButton on the current Button state.
            if ((device.Button & button) == 0) {
                return false;
            }

            return true;
        }

        public static bool getAnyButton(via.hid.GamePadDevice device) {
            if (((uint)device.Button & ~0u) == 0) {
                return false;
            }

            return true;
        }

        public static via.vec2 getAxisRaw_L(via.hid.GamePadDevice device) {
            return device.AxisL;
        }

        public static via.vec2 getAxisRaw_R(via.hid.GamePadDevice device) {
            return device.AxisR;
        }

        public static float getAnalogL(via.hid.GamePadDevice device) {
            return device.AnalogL;
        }

        public static float getAnalogR(via.hid.GamePadDevice device) {
            return device.AnalogR;
        }

        private void updateButton() {
            // Release starts as the previous mask. An early return (no device, or input rejected)
            // then reports every previously held button as released and nothing as held.
            var oldButtonDown = _ButtonDown;
            _ButtonDown = 0;
            _ButtonTrigger = 0;
            _ButtonRelease = oldButtonDown;
            _ButtonRepeat = 0;

            var device = getDevice();
            if (device == null) {
                return;
            }

            if (checkRejectInput()) {
                return;
            }

            // Each shift puts the button on the bit of its Button value: Start goes to 16
            // (CenterRight) and LAnalogButton to 13 (LeftStickPush). Convert.ToUInt32 turns each
            // bool into 0 or 1.
            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.Start)) << 16;
            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.LAnalogButton)) << 13;
            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.RAnalogButton)) << 14;
            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.Select)) << 15;
            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.CenterPadOrTouchPad)) << 17;

            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.LUp)) << 1;
            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.LRight)) << 2;
            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.LDown)) << 3;
            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.LLeft)) << 4;

            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.L1)) << 9;
            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.R1)) << 11;

            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.RUp)) << 5;
            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.RRight)) << 6;
            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.RDown)) << 7;
            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.RLeft)) << 8;

            // Turns the analog triggers into held bits 10 (LeftTriggerBottom) and 12
            // (RightTriggerBottom) at the 0.5 threshold.
            _ButtonDown |= System.Convert.ToUInt32(getAnalogL(device) >= LRTriggerDownThreshold) << 10;
            _ButtonDown |= System.Convert.ToUInt32(getAnalogR(device) >= LRTriggerDownThreshold) << 12;

            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.Decide)) << 19;

            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.Cancel)) << 20;
            _ButtonDown |= System.Convert.ToUInt32(getButton(device, via.hid.GamePadButton.PlatformHome)) << 18;

            // Splits the touch pad only while it is clicked (CenterCenter) on a DUALSHOCK4. Each
            // touch at x ≤ 0.5 sets TouchPadLeft and any other sets TouchPadRight, so two touches
            // can set both bits.
            if (isDown(Button.CenterCenter) && device.DeviceKindDetails == via.hid.DeviceKindDetails.DUALSHOCK4) {
                var DS4 = (via.hid.Dualshock4Device) device;
                foreach (var touch in DS4.Touch) {
                    if (touch.Position.x <= 0.5f) {
                        _ButtonDown |= 1u << (int)(Button.TouchPadLeft);
                    } else {
                        _ButtonDown |= 1u << (int)(Button.TouchPadRight);
                    }
                }
            }

            // Example: a previous mask of 0b0110 and a current mask of 0b0011 give trigger 0b0001
            // and release 0b0100.
            _ButtonTrigger = _ButtonDown & ~oldButtonDown;
            _ButtonRelease = ~_ButtonDown & oldButtonDown;

            // repeat と Timer
            {
                // A held button adds the frame time to its timer and gets its repeat bit on the
                // update where the timer passes 0.3 s, then restarts from 0. For example, at 0.125
                // s per update from a zero timer, repeat fires on the 3rd, 6th, 9th held update
                // and not on the press itself.
                for (int i = 0; i < (int)Button.MaxButtonNum; ++i) {
                    _ButtonRepeat &= ~(uint) (1 << i);
                    if ((_ButtonDown & (1UL << i)) != 0) {
                        _RepeatTimer[i] += via.Application.ElapsedSecond;
                        if (_RepeatTimer[i] > 0.3f) {
                            _RepeatTimer[i] = 0;
                            _ButtonRepeat |= (uint) (1 << i);
                        }
                    }
                }

                // DownTimer grows while a button is held and returns to 0 on the first update it
                // is up, so getDownTimer gives the current hold duration.
                for (int i = 0; i < (int)Button.MaxButtonNum; ++i) {
                    if ((_ButtonDown & (1UL << i)) != 0) {
                        _DownTimer[i] += via.Application.ElapsedSecond;
                    } else {
                        _DownTimer[i] = 0;
                    }
                }
            }
        }

        private void updateStick() {
            var device = getDevice();

            // No device, or rejected input, reads as both sticks at rest.
            if (device == null || checkRejectInput()) {
                _StickLeftVertical = 0;
                _StickLeftHorizontal = 0;
                _StickRightVertical = 0;
                _StickRightHorizontal = 0;
                return;
            }

            var axisRaw_L = getAxisRaw_L(device);
            _StickLeftVertical = axisRaw_L.y;
            _StickLeftHorizontal = axisRaw_L.x;
            // Only the left vertical axis is checked, and a value above 1.0 is kept unchanged
            // after the warning.
            if (_StickLeftVertical > 1.0f) {
                via.debug.warningLine("StickValue is over: {0}", _StickLeftVertical);
            }

            var axisRaw_R = getAxisRaw_R(device);
            _StickRightVertical = axisRaw_R.y;
            _StickRightHorizontal = axisRaw_R.x;
        }

        private void updateTriggerValue() {
            var device = getDevice();

            // The raw analog values are stored here without a threshold; the 0.5 cut applies only
            // to the button bits.
            if (device == null || checkRejectInput()) {
                _TriggerLeftValue = 0;
                _TriggerRightValue = 0;
                return;
            }

            _TriggerLeftValue = getAnalogL(device);
            _TriggerRightValue = getAnalogR(device);
        }

        private void updateLightBarColor() {
        }

        private void onUserIndexChanged(via.UserIndex oldIndex, via.UserIndex newIndex) {
            // Only the user index follows the device here; _DeviceIndex stays as bound.
            _UserIndex = newIndex;

            OnUserIndexChanged(_PadNo, oldIndex, newIndex);
            via.debug.traceLine(_PadNo.ToString() + "Changed UserIndex UserIndex:" + oldIndex + "=>" + newIndex);
        }

        private void onDeviceKindDetailsChanged(via.hid.DeviceKindDetails oldDeviceKindDetails, via.hid.DeviceKindDetails newDeviceKindDetails) {
            // Keeps isRemotePlay and isPSVitaRemotePlay current. The button code reads
            // DeviceKindDetails from the device itself.
            _DeviceKindDetails = newDeviceKindDetails;

            via.debug.traceLine(_PadNo.ToString() + "Changed DeviceKindDetails DeviceKindDetails:" + oldDeviceKindDetails + "=>" + newDeviceKindDetails);
        }

        //　入力を無視するか
        // true なら入力が無視される
        private bool checkRejectInput() {
            // On PS4, pad 1 ignores input while its user index differs from the main logged-in
            // user's.
            if (OptionManager.isPlatformPS4()) {
                if (_PadNo == PadManager.PadNo.Pad1 && UserServiceManager.mainLoginUserIndex != userIndex) {
                    return true;
                }
            }

            // Rejects input while the environment manager reports it is waiting for a load.
            if (SingletonBehavior<EnvActivateManager>.Instance != null) {
                if (SingletonBehavior<EnvActivateManager>.Instance.IsWaitLoad) {
                    return true;
                }
            }

            // Gated on the VrServiceManager singleton existing, but the flag is read from the
            // VrSystemService instance.
            if (SingletonBehavior<app.vr.VrServiceManager>.Instance != null) {
                if (app.vr.VrServiceBase<app.vr.VrSystemService>.Instance.IsPadInputReject) {
                    return true;
                }
            }

            return false;
        }
    }
}
