using System.Runtime.CompilerServices;
using via.attribute;
using via.network.wrangler;

namespace via.network.wrangler {
/// <summary>
/// write takes an event index and an EventArguments and returns a 64-bit value. reserveEventDesc
/// takes a signed count with no managed-side check.
/// </summary>
[NativeType]
public class EtxEventWriter {

// void pushEventDesc(via_network_wrangler_EventDescriptor* eventPtr)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void pushEventDesc(EventDescriptor eventPtr);

// void reserveEventDesc(s32 v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void reserveEventDesc(int v);

// u64 write(s32 eventIndex, via_network_wrangler_EventArguments* argsPtr)
[MethodImpl(MethodImplOptions.InternalCall)] public extern ulong write(int eventIndex, EventArguments argsPtr);

// void writeHandle(u64 v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeHandle(ulong v);

// void writeProviderDesc(via_network_wrangler_ProviderDescriptor* providerPtr)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeProviderDesc(ProviderDescriptor providerPtr);

} // via.network.wrangler.EtxEventWriter
} // namespace via.network.wrangler
