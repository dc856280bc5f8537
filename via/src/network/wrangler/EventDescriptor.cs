using System.Runtime.CompilerServices;
using via.attribute;
using via.network.wrangler;

namespace via.network.wrangler {
/// <summary>
/// Write-only description of one telemetry event, added to an EtxEventWriter through pushEventDesc.
/// Field widths are fixed by the signatures: id and task are u16, keyword is u64, and channel,
/// level, opcode and version are u8. Schema version is a string. pushField takes its length-field
/// flag as a byte, not a bool. Wider values must be cast explicitly, and an unchecked cast wraps,
/// so 256 written as a byte becomes 0.
/// </summary>
[NativeType]
public class EventDescriptor {

// void pushField(via_network_wrangler_FieldType type, u8 isLengthField)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void pushField(FieldType type, byte isLengthField);

// void writeChannel(u8 v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeChannel(byte v);

// void writeCurrentLatency(via_network_wrangler_EventLatency v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeCurrentLatency(EventLatency v);

// void writeCurrentPopulationSample(via_network_wrangler_PopulationSample v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeCurrentPopulationSample(PopulationSample v);

// void writeCurrentPriority(via_network_wrangler_EventPriority v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeCurrentPriority(EventPriority v);

// void writeCurrentUploadEnabledState(via_network_wrangler_EventEnabledState v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeCurrentUploadEnabledState(EventEnabledState v);

// void writeDefaultLatency(via_network_wrangler_EventLatency v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeDefaultLatency(EventLatency v);

// void writeDefaultPopulationSample(via_network_wrangler_PopulationSample v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeDefaultPopulationSample(PopulationSample v);

// void writeDefaultPriority(via_network_wrangler_EventPriority v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeDefaultPriority(EventPriority v);

// void writeDefaultUploadEnabledState(via_network_wrangler_EventEnabledState v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeDefaultUploadEnabledState(EventEnabledState v);

// void writeId(u16 v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeId(ushort v);

// void writeKeyword(u64 v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeKeyword(ulong v);

// void writeLevel(u8 v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeLevel(byte v);

// void writeName(str v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeName(string v);

// void writeOpcode(u8 v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeOpcode(byte v);

// void writeSchemaVersion(str v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeSchemaVersion(string v);

// void writeTask(u16 v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeTask(ushort v);

// void writeUploadEnabled(via_network_wrangler_EventEnabledState v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeUploadEnabled(EventEnabledState v);

// void writeVersion(u8 v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeVersion(byte v);

} // via.network.wrangler.EventDescriptor
} // namespace via.network.wrangler
