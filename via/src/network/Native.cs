using System;
using System.Runtime.CompilerServices;
using via.attribute;
using via.network.utility;

namespace via.network {

/// <summary>
/// Every member is an InternalCall extern implemented by the engine, so this class holds no managed
/// logic. Each managed signature must match the native one in the comment above it, in parameter
/// types and order, or the binding fails when it is called. The ArrayLimit values in those native
/// signatures are the sizes callers must respect: presence data up to 512 bytes, the TUS slot and
/// value tables up to 16 entries each, and a token-and-signature body up to 262144 bytes. The Req
/// and Wait calls for auth codes and the plus check both take the same user_id. psPlusCheckWait
/// hands back is_auth through a ref bool, so the caller's variable is overwritten.
/// xboUpdateFriendListWait's Error argument is marked Out natively, so pass an existing Error
/// instance that the native side fills in. Two members carry Obsolete messages pointing to their
/// replacements: the BinaryInfo overload of npPresenceWriteData gives way to the byte[] overload,
/// and npPresenceWriteStr gives way to npPresenceWriteStatus.
/// </summary>
[NativeType]
public static class Native {

// bool hasInstance()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool hasInstance();


// bool npAuthCode()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool npAuthCode();

// s32 npAuthCodeAsyncReq(s32 user_id)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern int npAuthCodeAsyncReq(int user_id);

// s32 npAuthCodeAsyncWait(s32 user_id)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern int npAuthCodeAsyncWait(int user_id);

// str npAuthCodeGet(s32 user_id)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern string npAuthCodeGet(int user_id);

// s32 npAuthIssuerGet(s32 user_id)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern int npAuthIssuerGet(int user_id);


// bool npParental()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool npParental();

// bool npParentalIsAgeRestriction(s32 user_id)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool npParentalIsAgeRestriction(int user_id);

// bool npParentalIsChatRestriction(s32 user_id)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool npParentalIsChatRestriction(int user_id);

// bool npParentalIsUgcRestriction(s32 user_id)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool npParentalIsUgcRestriction(int user_id);


// bool npPresence()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool npPresence();

// void npPresenceWriteData(s32 user_id, via_network_utility_BinaryInfo* data_ptr)
[MethodImpl(MethodImplOptions.InternalCall)]
[Obsolete("廃止されます。npPresenceWriteDataを使用してください。")]
public static extern void npPresenceWriteData(int user_id, BinaryInfo data_ptr);

// void npPresenceWriteData(s32 user_id, [via_attribute_ArrayLimit(512)] u8[] data_tbl)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern void npPresenceWriteData(int user_id, byte[] data_tbl);

// void npPresenceWriteStatus(s32 user_id, Native_NpPresenceStatus* status_ptr)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern void npPresenceWriteStatus(int user_id, NpPresenceStatus status_ptr);

// void npPresenceWriteStr(s32 user_id, str str)
[MethodImpl(MethodImplOptions.InternalCall)]
[Obsolete("廃止されます。npPresenceWriteStatusを使用してください。")]
public static extern void npPresenceWriteStr(int user_id, string str);


// bool npTusVariable()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool npTusVariable();

// void npTusVariableAdd(s32 user_id, s32 slot_no, s64 add_val)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern void npTusVariableAdd(int user_id, int slot_no, long add_val);

// void npTusVariableAddVUser(s32 user_id, str vuser_id_str, s32 slot_no, s64 add_val)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern void npTusVariableAddVUser(int user_id, string vuser_id_str, int slot_no, long add_val);

// void npTusVariableSet(s32 user_id, [via_attribute_ArrayLimit(16)] s32[] slot_no_tbl, [via_attribute_ArrayLimit(16)] s64[] set_val_tbl)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern void npTusVariableSet(int user_id, int[] slot_no_tbl, long[] set_val_tbl);

// void npTusVariableSetVUser(s32 user_id, str vuser_id_str, [via_attribute_ArrayLimit(16)] s32[] slot_no_tbl, [via_attribute_ArrayLimit(16)] s64[] set_val_tbl)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern void npTusVariableSetVUser(int user_id, string vuser_id_str, int[] slot_no_tbl, long[] set_val_tbl);


// bool psPlus()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool psPlus();

// s32 psPlusCheckReq(s32 user_id, u32 features, bool is_need_commerce_dialog)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern int psPlusCheckReq(int user_id, uint features, bool is_need_commerce_dialog);

// s32 psPlusCheckWait(s32 user_id, bool& is_auth)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern int psPlusCheckWait(int user_id, ref bool is_auth);

// s32 psPlusNoticeStart(s32 user_id, u32 features)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern int psPlusNoticeStart(int user_id, uint features);

// void psPlusNoticeStop(s32 user_id)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern void psPlusNoticeStop(int user_id);


// bool stAuthSessionTicket()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool stAuthSessionTicket();

// str stAuthSessionTicketGet(s32 user_id)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern string stAuthSessionTicketGet(int user_id);


// bool xboEvent()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool xboEvent();

// bool xboEventRegist()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool xboEventRegist();

// bool xboEventUnregist()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool xboEventUnregist();

// bool xboEventWriteEnemyDefeated(s32 user_id, s32 sectionId, ::System::Guid player_sessionId, str multiplayer_correlationId, s32 gameplay_ModeId, s32 difficulty_levelId, ::System::Guid roundId, s32 player_roleId, s32 player_weaponId, s32 enemy_roleId, s32 kill_typeId, f32 locationX, f32 locationY, f32 locationZ, s32 enemy_weaponId)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool xboEventWriteEnemyDefeated(int user_id, int sectionId, Guid player_sessionId, string multiplayer_correlationId, int gameplay_ModeId, int difficulty_levelId, Guid roundId, int player_roleId, int player_weaponId, int enemy_roleId, int kill_typeId, float locationX, float locationY, float locationZ, int enemy_weaponId);


// bool xboMatchmaking()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool xboMatchmaking();

// s32 xboMatchmakingGetEnable()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern int xboMatchmakingGetEnable();

// u64 xboMatchmakingGetEstimatedWaitTime()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern ulong xboMatchmakingGetEstimatedWaitTime();

// s32 xboMatchmakingGetStatus()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern int xboMatchmakingGetStatus();

// bool xboMatchmakingIsStatusChanged()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool xboMatchmakingIsStatusChanged();

// void xboMatchmakingSetAttributes(str attr)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern void xboMatchmakingSetAttributes(string attr);

// void xboMatchmakingSetGroupNames(str name)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern void xboMatchmakingSetGroupNames(string name);

// bool xboMatchmakingStart(str pHopperName, s32 preserveSessionMode, s64 matchTimeout, str ticketAttributesJson)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool xboMatchmakingStart(string pHopperName, int preserveSessionMode, long matchTimeout, string ticketAttributesJson);

// bool xboMatchmakingStop()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool xboMatchmakingStop();


// bool xboRichPresence()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool xboRichPresence();

// bool xboRichPresenceSet(s32 user_id, bool is_active, str pPresenceId)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool xboRichPresenceSet(int user_id, bool is_active, string pPresenceId);

// bool xboRichPresenceWait(s32 user_id)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool xboRichPresenceWait(int user_id);


// str xboSignatureGet(s32 user_id)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern string xboSignatureGet(int user_id);


// bool xboTokenAndSignature()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool xboTokenAndSignature();

// bool xboTokenAndSignatureGet(s32 user_id, str verb, str url, str headers, [via_attribute_ArrayLimit(262144)]via_network_utility_BinaryInfo* body_ptr)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool xboTokenAndSignatureGet(int user_id, string verb, string url, string headers, BinaryInfo body_ptr);

// s32 xboTokenAndSignatureWait(s32 user_id)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern int xboTokenAndSignatureWait(int user_id);

// str xboTokenGet(s32 user_id)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern string xboTokenGet(int user_id);


// bool xboUpdateFriendList()
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool xboUpdateFriendList();

// bool xboUpdateFriendListAbort(s32 user_id)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool xboUpdateFriendListAbort(int user_id);

// bool xboUpdateFriendListGet(s32 user_id)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool xboUpdateFriendListGet(int user_id);

// bool xboUpdateFriendListWait(s32 user_id, via_network_Error* [via_attribute_Out] err)
[MethodImpl(MethodImplOptions.InternalCall)] public static extern bool xboUpdateFriendListWait(int user_id, Error err);
#region TypeInfo Accessor
/// <summary>
/// The Type object comes from the engine, not from typeof. It is static and read-only from script.
/// </summary>
public static extern Type TypeInfo {
    [MethodImpl(MethodImplOptions.InternalCall)] get;
}
#endregion



/// <summary>
/// Built on the managed side, filled through DefaultStatusStr and addLocalizedStr with one call per
/// language, then passed to npPresenceWriteStatus.
/// </summary>
[NativeType]
public class NpPresenceStatus {

/// <summary>
/// The value lives in native storage behind extern accessors, so it has no managed backing field.
/// </summary>
public extern string DefaultStatusStr {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}


// void addLocalizedStr(str language_str, str status_str)
[MethodImpl(MethodImplOptions.InternalCall)] public extern void addLocalizedStr(string language_str, string status_str);

// void clear()
[MethodImpl(MethodImplOptions.InternalCall)] public extern void clear();

} // Native.NpPresenceStatus

} // via.network.Native


} // namespace via.network
