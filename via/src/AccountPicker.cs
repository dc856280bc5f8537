namespace via {
    /// <summary>
    /// Every member is extern, so all state lives in the runtime and this class keeps none of its
    /// own.
    /// </summary>
    [via.attribute.NativeType()]
    public static class AccountPicker {
        /// <summary>
        /// Whether AccountPicker has been initialized. 
        /// </summary>
        /// <returns> Whether AccountPicker has been initialized. </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool hasInstance();

        /// <summary>
        /// Each overload reports only whether the request was accepted. The outcome is a separate
        /// AccountPickerResult, read from Result or passed to ResultListenerEvent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern via.AccountPickerShowRequestResult show();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern via.AccountPickerShowRequestResult show(via.AccountPickerTarget target);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern via.AccountPickerShowRequestResult show(via.hid.GamePadDevice devicePtr);

        /// <summary>
        /// Call the device-specified function of AccountPicker. 
        /// Please use the ID specified by via.hid.GamePadDevice.getDeviceUniqueId as deviceUniqueId. 
        /// </summary>
        /// <param name="deviceUniqueId"> deviceUniqueId </param>
        /// <returns> success</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern via.AccountPickerShowRequestResult show(ulong deviceUniqueId);

        public static extern System.Type TypeInfo {
            get;
        }
        public static extern bool Supported {
            get;
        }
        public static extern via.AccountPickerState State {
            get;
        }
        public static extern via.AccountPickerResult Result {
            get;
        }
        public static extern bool AllowGuestUser { get; set; }
        /// <summary>
        /// This is a single delegate property, so assigning replaces the current listener. += adds
        /// one instead: it reads, combines and writes back.
        /// </summary>
        public static extern void__via_hid_GamePadDevice____via_AccountPickerResult_ ResultListenerEvent { get; set; }
    }

    /// <summary>
    /// Disabled is 0, so an unset AccountPickerResult reads as Disabled.
    /// </summary>
    [via.attribute.NativeType()]
    public enum AccountPickerResult {
        Disabled = 0,
        UserChanged = 1,
        UserUnchanged = 2,
        DeviceDisconnected = 3,
        Failed = 4,
        Cancelled = 5,
        Closed = 6,
        InProgress = 7,
        Succeeded = 8,
        Success = Succeeded,
    }

    /// <summary>
    /// Success is 0, and every other value is an error.
    /// </summary>
    [via.attribute.NativeType()]
    public enum AccountPickerShowRequestResult {
        Success = 0,
        ErrorNotSupported = 1,
        ErrorAlreadyShown = 2,
        ErrorNoDevices = 3,
        ErrorInvalidParam = 4,
        Succeeded = Success,
    }

    /// <summary>
    /// NotSupported is 0, the value of an unset state.
    /// </summary>
    [via.attribute.NativeType()]
    public enum AccountPickerState {
        NotSupported = 0,
        Idle = 1,
        Running = 2,
    }

    [via.attribute.NativeType()]
    public enum AccountPickerTarget {

        /// <summary>
        /// Automatically select and display the most appropriate device based on the situation. 
        /// </summary>
        Auto = 0,

        /// <summary>
        /// Use the specified value for the hardware ID of the device where AccountPicker is displayed. 
        /// </summary>
        UnmanagedDevice = 1,

        /// <summary>
        /// Use the last input device for the device where AccountPicker will be displayed. 
        /// </summary>
        LastInputDevice = 2,
    }
}
