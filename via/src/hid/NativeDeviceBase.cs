/*
 * Declares the identity and status members that every native input device type inherits:
 * connection state, name, user and device indices, type, kind, details, capabilities, a 64-bit
 * unique id and a merged flag. All of these are read-only internal calls except the two change
 * delegates. Those are get/set properties, so += on them reads the delegate, combines it and
 * writes it back.
 */
namespace via.hid
{
    using System;
    using System.Runtime.CompilerServices;

    using via;
    using via.attribute;

    /// <summary>
    /// Abstract, so it can only exist as an instance of a subclass such as GamePadDevice.
    /// </summary>
    [NativeType]
    public abstract class NativeDeviceBase
    {
        /// <summary>
        /// Assigning this property replaces every previously stored handler, while += keeps the
        /// existing ones.
        /// </summary>
        public extern Action<UserIndex, UserIndex> OnUserIndexChanged { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Action<DeviceKindDetails, DeviceKindDetails> OnDeviceKindDetailsChanged { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean Connecting { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern String Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern UserIndex UserIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern DeviceIndex DeviceIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern DeviceType DeviceType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern DeviceKind DeviceKind { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern DeviceKindDetails DeviceKindDetails { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern DeviceCaps DeviceCaps { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern UInt64 UniqueId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern Boolean Merged { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
