/*
 * Stores one delegate that takes a CoreSyncHandle; Action<CoreSyncHandle> resolves to
 * System.Action<T>, because via.fsm.Action is not generic.
 */
namespace via.fsm
{
    using System;
    using System.Runtime.CompilerServices;

    [via.attribute.NativeType]
    public class NetworkSyncDelegateHandle
    {
        // Properties
        public extern Action<CoreSyncHandle> Delegate { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
    }
}
