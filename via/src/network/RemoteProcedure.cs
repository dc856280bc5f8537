/*
 * Component that sends an object value to a member index with a Protocol.SendOption and registers
 * an isolate handler taking an int; the network name and the absence handler are held natively.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;
using via.network.utility;

namespace via.network {

[NativeType]
public class RemoteProcedure : RemoteProcedureBase {

public extern string NetworkName {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
/// <summary>
/// Static, so it is read without any RemoteProcedure instance.
/// </summary>
public extern static int SelfMemberIndex {[MethodImpl(MethodImplOptions.InternalCall)] get; }
public extern void__s32_ OnNtcAbsence {[MethodImpl(MethodImplOptions.InternalCall)] get; }


// void send(s32 member_index, via_network_Protocol_SendOption option, ::System::Object value)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void send(int member_index, Protocol.SendOption option, object value);

// void setOnNtcIsolate(void(*d)(s32))
[MethodImpl(MethodImplOptions.InternalCall)] public extern void setOnNtcIsolate(void__s32_ d);

} // via.network.RemoteProcedure
} // namespace via.network
