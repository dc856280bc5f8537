/*
 * Reliable protocol adding only a read-only ReceivedBuffer flag reported by native code.
 */
using System.Runtime.CompilerServices;
using via.attribute;
using via.network.utility;

namespace via.network {
[NativeType]
public class ProtocolRemoteProcedure : ProtocolReliable {

public extern bool ReceivedBuffer {[MethodImpl(MethodImplOptions.InternalCall)] get; }

} // via.network.ProtocolRemoteProcedure
} // namespace via.network
