/*
 * Engine-backed builder for a provider description. Each write method is an InternalCall that
 * passes one value to native code and returns nothing; the class declares no fields or getters, so
 * values cannot be read back through it. Latency, priority, population sample and upload enabled
 * state each have a current and a default setter. Population sample takes a signed 8-bit sbyte,
 * while the other three take wrangler enum types. writeGuid, writeName and writeUploadEnabled set
 * single values, and EtxEventWriter.writeProviderDesc accepts this type.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;
using via.network.wrangler;

namespace via.network.wrangler {

/// <summary>
/// No constructor is declared, so C# supplies a public parameterless one.
/// </summary>
[NativeType]
public class ProviderDescriptor {

// void writeCurrentLatency(via_network_wrangler_ProviderLatency v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeCurrentLatency(ProviderLatency v);

// void writeCurrentPopulationSample(s8 v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeCurrentPopulationSample(sbyte v);

// void writeCurrentPriority(via_network_wrangler_ProviderPriority v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeCurrentPriority(ProviderPriority v);

// void writeCurrentUploadEnabledState(via_network_wrangler_ProviderEnabledState v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeCurrentUploadEnabledState(ProviderEnabledState v);

// void writeDefaultLatency(via_network_wrangler_ProviderLatency v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeDefaultLatency(ProviderLatency v);

// void writeDefaultPopulationSample(s8 v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeDefaultPopulationSample(sbyte v);

// void writeDefaultPriority(via_network_wrangler_ProviderPriority v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeDefaultPriority(ProviderPriority v);

// void writeDefaultUploadEnabledState(via_network_wrangler_ProviderEnabledState v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeDefaultUploadEnabledState(ProviderEnabledState v);

// void writeGuid(::System::Guid v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeGuid(Guid v);

// void writeName(str v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeName(string v);

// void writeUploadEnabled(via_network_wrangler_ProviderEnabledState v)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void writeUploadEnabled(ProviderEnabledState v);

} // via.network.wrangler.ProviderDescriptor
} // namespace via.network.wrangler
