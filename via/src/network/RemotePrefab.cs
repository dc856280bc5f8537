using System;
using System.Runtime.CompilerServices;
using via.attribute;
using via.clr;
using via.network.utility;

namespace via.network {

/// <summary>
/// Every instantiate overload requires a prefab and a position. Rotation and init_param are
/// optional, and network_name is accepted only together with init_param.
/// </summary>
[NativeType]
public class RemotePrefab : AutoMaster {
/// <summary>
/// Unsigned, so compare it against InstanceList.Length with a cast.
/// </summary>
public const uint MaxNumPrefab = 64;

public extern void__via_GameObject____via_clr_Variable_ OnNtcInstantiate {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern void__via_GameObject____via_clr_Variable_ OnNtcIsolate {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
public extern bool AutoDestroy {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;}
/// <summary>
/// This property has no setter. Instances come from the instantiate overloads below.
/// </summary>
public extern GameObject[] InstanceList {[MethodImpl(MethodImplOptions.InternalCall)] get; }


// via_GameObject* instantiate(via_Prefab* prefab, via_vec3 position)
[MethodImpl(MethodImplOptions.InternalCall)] public extern GameObject instantiate(Prefab prefab, vec3 position);

// via_GameObject* instantiate(via_Prefab* prefab, via_vec3 position, via_Quaternion rotation)
[MethodImpl(MethodImplOptions.InternalCall)] public extern GameObject instantiate(Prefab prefab, vec3 position, Quaternion rotation);

// via_GameObject* instantiate(via_Prefab* prefab, via_vec3 position, ::System::Object init_param)
[MethodImpl(MethodImplOptions.InternalCall)] public extern GameObject instantiate(Prefab prefab, vec3 position, object init_param);

// via_GameObject* instantiate(via_Prefab* prefab, via_vec3 position, via_Quaternion rotation, ::System::Object init_param)
[MethodImpl(MethodImplOptions.InternalCall)] public extern GameObject instantiate(Prefab prefab, vec3 position, Quaternion rotation, object init_param);

// via_GameObject* instantiate(via_Prefab* prefab, via_vec3 position, ::System::Object init_param, str network_name)
[MethodImpl(MethodImplOptions.InternalCall)] public extern GameObject instantiate(Prefab prefab, vec3 position, object init_param, string network_name);

// via_GameObject* instantiate(via_Prefab* prefab, via_vec3 position, via_Quaternion rotation, ::System::Object init_param, str network_name)
[MethodImpl(MethodImplOptions.InternalCall)] public extern GameObject instantiate(Prefab prefab, vec3 position, Quaternion rotation, object init_param, string network_name);

} // via.network.RemotePrefab
} // namespace via.network
