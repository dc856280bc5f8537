/*
 * Abstract protocol base whose tuning values are InternalCall externs read and written in native
 * code: redundancy, a cutoff flag, bandwidth bounds and a minimum send interval.
 */
using System.Runtime.CompilerServices;
using via.attribute;
using via.network.utility;

namespace via.network {
[NativeType]
public abstract class ProtocolReliable : Protocol {
/// <summary>
/// 16384 bytes (16 KiB); being const, it is copied into calling code at compile time.
/// </summary>
public const uint DATA_SIZE = 16384;

public extern uint Redundancy {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern bool IsCutoff {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern uint BandwidthMin {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern uint BandwidthMax {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern uint SendIntervalMin {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}

} // via.network.ProtocolReliable
} // namespace via.network
