/*
 * Extends AutoMaster with engine-held settings for syncing a game object: send rate, sync
 * interval, motion state syncing, automatic instantiation and a master prefab. CurrentPrefab and
 * Instance are read-only views of what the engine holds, and instantiate returns a GameObject
 * created in native code. requestCompareAndSwap passes a name and value and takes a callback of
 * one bool, per its native signature comment.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;
using via.network.utility;

namespace via.network {

[NativeType]
public class RemoteGameObject : AutoMaster {

public extern float SendRate {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern float SyncInterval {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern bool SyncMotionFSM {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern bool AutoInstantiate {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern Prefab MasterPrefab {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern Prefab CurrentPrefab {[MethodImpl(MethodImplOptions.InternalCall)] get; }
public extern GameObject Instance {[MethodImpl(MethodImplOptions.InternalCall)] get; }
/// <summary>
/// Get-only here, unlike most handler slots; setOnNtcReadyPrefab takes a handler of this same
/// delegate type, void(*)(s32, bool) per its native signature comment.
/// </summary>
public extern void__s32__bool_ OnNtcReadyPuppet {[MethodImpl(MethodImplOptions.InternalCall)] get; }
public extern void__via_GameObject___ OnNtcInstantiate {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern void___ OnNtcReleaseInstance {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern bool IncrementCAS {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}


// s32 checkAuthorIndex(str name)
[MethodImpl(MethodImplOptions.InternalCall)] public extern int checkAuthorIndex(string name);

// via_GameObject* instantiate()
[MethodImpl(MethodImplOptions.InternalCall)] public extern GameObject instantiate();

// bool requestCompareAndSwap(str name, ::System::Object value, void(*d)(bool))
[MethodImpl(MethodImplOptions.InternalCall)] public extern bool requestCompareAndSwap(string name, object value, void__bool_ d);

// void setOnNtcReadyPrefab(void(*d)(s32, bool))
[MethodImpl(MethodImplOptions.InternalCall)] public extern void setOnNtcReadyPrefab(void__s32__bool_ d);

// void syncImmediate()
[MethodImpl(MethodImplOptions.InternalCall)] public extern void syncImmediate();

// void syncImmediateAll()
[MethodImpl(MethodImplOptions.InternalCall)] public extern void syncImmediateAll();


#region e Enum
/// <summary>
/// Members after None take implicit values, so SendRate is 1, SyncImmediate 2, SyncImmediateSR0 3
/// and SyncImmediateAll 4; inserting or reordering members shifts those numbers as seen by native
/// code.
/// </summary>
[NativeType] public enum e : int {
    None = 0,
    SendRate,
    SyncImmediate,
    SyncImmediateSR0,
    SyncImmediateAll,
};
#endregion

} // via.network.RemoteGameObject
} // namespace via.network
