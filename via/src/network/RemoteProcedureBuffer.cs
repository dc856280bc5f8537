/*
 * Component whose receiveBuffer takes a RemoteProcedure and whose read-only ReceivedBuffer flag is
 * reported by native code.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.network {
[NativeType]
public class RemoteProcedureBuffer : RemoteProcedureBase {

public extern bool ReceivedBuffer {[MethodImpl(MethodImplOptions.InternalCall)] get; }

// void receiveBuffer(via_network_RemoteProcedure* rpc)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void receiveBuffer(RemoteProcedure rpc);

} // via.network.RemoteProcedureBuffer
} // namespace via.network
