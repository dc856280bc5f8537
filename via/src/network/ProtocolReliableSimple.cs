/*
 * Reliable protocol whose send passes a BinaryInfo to a member index with a SendOption, and whose
 * OnReceive handler slot is held natively.
 */
using System.Runtime.CompilerServices;
using via.attribute;
using via.network.utility;

namespace via.network {
[NativeType]
public class ProtocolReliableSimple : ProtocolReliable {

public extern void__s32__via_network_utility_BinaryInfo___ OnReceive {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}


// void send(s32 member_index, via_network_Protocol_SendOption option, via_network_utility_BinaryInfo* info)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void send(int member_index, SendOption option, BinaryInfo info);

} // via.network.ProtocolReliableSimple
} // namespace via.network
