/*
 * Declares a component whose state is held by the engine. Every property is an InternalCall
 * extern, so each get or set goes to native code and nothing is stored on the managed side. It
 * carries a network name, a sync mode from Mode, a priority byte and three handler slots, and
 * reports a master index and a master flag read-only.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;
using via.network.utility;

namespace via.network {

[NativeType]
public class AutoMaster : RemoteProcedureBase {

public extern string NetworkName {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern Mode SyncMode {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern int MasterIndex {[MethodImpl(MethodImplOptions.InternalCall)] get; }
public extern bool IsMaster {[MethodImpl(MethodImplOptions.InternalCall)] get; }
public extern byte Priority {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern void__s32__bool_ OnNtcChangeMaster {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern void__s32__bool_ OnNtcRegisterPuppet {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern void__s32__bool_ OnNtcNoMaster {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}


#region Mode Enum
/// <summary>
/// Values are set explicitly and cross the native boundary as int, so renumbering them changes what
/// the engine receives.
/// </summary>
[NativeType] public enum Mode : int {
    Independent = 0,
    ForceMaster = 1,
    ForcePuppet = 2,
    AutoMaster = 3,
};
#endregion

} // via.network.AutoMaster
} // namespace via.network
