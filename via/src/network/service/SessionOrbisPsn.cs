/*
 * Session subclass whose setInviteParam hands a nested InviteParam to native code. InviteParam is
 * itself engine-backed: an enable flag, default name and status strings and an image path. It also
 * has addLocalizedStr, which takes a language string with name and status strings, and a clear
 * call.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.network.service {
[via.attribute.NativeType]
public class SessionOrbisPsn : Session {
/// <summary>
/// Half the 2048 used by SessionDurangoLive and SessionLamm.
/// </summary>
public const int MaxSizePacket = 1024;

// void setInviteParam(via_network_service_SessionOrbisPsn_InviteParam* param_ptr)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void setInviteParam(InviteParam param_ptr);



/// <summary>
/// Nested, so outside code names it SessionOrbisPsn.InviteParam.
/// </summary>
[NativeType]
public class InviteParam {

public extern bool Enable {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern string DefaultNameStr {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern string DefaultStatusStr {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern string ImagePathStr {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}


// void addLocalizedStr(str language_str, str name_str, str status_str)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void addLocalizedStr(string language_str, string name_str, string status_str);

// void clear()
[MethodImpl(MethodImplOptions.InternalCall)] public extern void clear();

} // via.network.service.SessionOrbisPsn.InviteParam

} // via.network.service.SessionOrbisPsn


} // namespace via.network.service
