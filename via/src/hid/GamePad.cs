/*
 * Exposes the native game pad system to managed code as a static class. Every method and property
 * is a runtime internal call except ConnectingDevices. ConnectingDevices returns a read-only IList
 * view that stores no device data. Each of its members asks again for getConnectingDevicesCount
 * and fetches items by position through getConnectingDevices, so every call sees the device list
 * as it is at that moment. Members that would change the list throw NotSupportedException.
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
    public static class GamePad
    {
        /// <summary>
        /// Position-based accessor used by the wrapper below. The wrapper only passes positions
        /// below getConnectingDevicesCount, and its indexer rejects anything outside that range
        /// before calling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [Obsolete("method via::hid::GamePad::getConnectingDevices() is deprecated. use wrapped property via::hid.GamePad.ConnectingDevices instead.")] public static extern GamePadDevice getConnectingDevices(UInt32 index);
        [MethodImpl(MethodImplOptions.InternalCall)] public static extern UInt32 getConnectingDevicesCount();
        [MethodImpl(MethodImplOptions.InternalCall)] public static extern GamePadDevice[] getConnectingUserDevices(UserIndex userIndex);
        [MethodImpl(MethodImplOptions.InternalCall)] [Obsolete("GamePad.getMergedDeviceを使用してください。")] public static extern GamePadDevice getDevice(UserIndex user_index);
        [MethodImpl(MethodImplOptions.InternalCall)] public static extern GamePadDevice getDevice(UserIndex user_index, DeviceIndex device_index);
        [MethodImpl(MethodImplOptions.InternalCall)] public static extern GamePadDevice getDevice(UserIndex user_index, DeviceType device_type);
        [MethodImpl(MethodImplOptions.InternalCall)] public static extern Dualshock4Device getDualshock4Device(UserIndex user_index);
        [MethodImpl(MethodImplOptions.InternalCall)] public static extern GamePadDevice getMergedDevice(UserIndex user_index);
        [MethodImpl(MethodImplOptions.InternalCall)] public static extern XB1GamePadDevice getXB1GamePadDevice(UserIndex user_index);
        [MethodImpl(MethodImplOptions.InternalCall)] public static extern Boolean hasInstance();
        public static extern Type TypeInfo { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public static extern GamePadDevice NullDevice { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [Obsolete("GamePad.MergedDeviceを使用してください。")] public static extern GamePadDevice Device { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public static extern GamePadDevice MergedDevice { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public static extern GamePadButton EnterButton { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public static extern GamePadButton CancelButton { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public static extern Boolean ForceFeedbackEnable { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public static extern GamePadDevice LastInputDevice { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public static extern UserIndex LastInputUserIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public static extern UInt64 LastInputDeviceUniqueId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// This is a get/set property, not a C# event, so += on it reads the delegate, combines it
        /// with the handler and writes the result back through the two internal calls. Plain
        /// assignment replaces whatever handlers were stored.
        /// </summary>
        public static extern Action<GamePadDevice> GamePadConnectedEvent { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public static extern Action<GamePadDevice> GamePadDisconnectedEvent { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Each read allocates a new wrapper. The wrapper has no fields, so keeping one and reusing
        /// it still reflects later connects and disconnects.
        /// </summary>
        public static WrappedArrayContainer_ConnectingDevices ConnectingDevices
        {
            get => new WrappedArrayContainer_ConnectingDevices();
        }
    
        /// <summary>
        /// Read-only IList adapter over the native connected-device list. Count, indexer,
        /// enumeration, IndexOf and CopyTo all read through to GamePad, and Add, Clear, Insert,
        /// Remove, RemoveAt and the setter throw NotSupportedException.
        /// </summary>
        public class WrappedArrayContainer_ConnectingDevices : IList<GamePadDevice>
        {
            public IEnumerator<GamePadDevice> GetEnumerator()
            {
                // The count is read once, so devices that connect or disconnect while enumeration
                // is in progress do not change the loop bound.
                var length = GamePad.getConnectingDevicesCount();
                for (int i = 0; i < (int)length; i++) yield return GamePad.getConnectingDevices((uint)i);
            }
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
            public void Add(GamePadDevice item) => throw new NotSupportedException();
            public void Clear() => throw new NotSupportedException();
            /// <summary>
            /// Linear search through IndexOf, so it uses the same == comparison and is false when
            /// no device is connected.
            /// </summary>
            public bool Contains(GamePadDevice item) => !(IndexOf(item) == -1);
            
            public void CopyTo(GamePadDevice[] dst, int arrayIndex)
            {
                int j = 0;
                var length = (int)GamePad.getConnectingDevicesCount();
                // Writes count items starting at dst[arrayIndex]. For example, 3 devices with
                // arrayIndex 2 write dst[2..4], so dst.Length must be at least 5. dst is not
                // checked first, so a short array throws from array indexing after the earlier
                // slots are already written.
                for (int i = 0; i < length; i++, j++) dst[arrayIndex + j] = GamePad.getConnectingDevices((uint)i);
            }
            
            public bool Remove(GamePadDevice item) => throw new NotSupportedException();
            public int Count => (int)GamePad.getConnectingDevicesCount();
            public bool IsReadOnly => true;
            
            public int IndexOf(GamePadDevice item)
            {
                var length = (int)GamePad.getConnectingDevicesCount();
                for (int j = 0; j < length; j++)
                {
                    // Returns the first position whose device compares equal with ==. Returns -1
                    // when nothing matches, including when the count is zero.
                    if (item == GamePad.getConnectingDevices((uint)j)) return j;
                }

                return -1;
            }
            
            public void Insert(int index, GamePadDevice item) => throw new NotSupportedException();
            public void RemoveAt(int index) => throw new NotSupportedException();
            
            public GamePadDevice this[int index]
            {
                get
                {
                    var count = (int)GamePad.getConnectingDevicesCount();
                    // With 2 devices, positions 0 and 1 are accepted; -1 or 2 throws
                    // ArgumentOutOfRangeException before any native fetch.
                    if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                    return GamePad.getConnectingDevices((uint)index);
                }
                // The list is read-only, so writing by position always throws.
                set => throw new NotSupportedException();
            }
        }
    }
}
