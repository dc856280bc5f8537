/*
 * Native service that instantiates a prefab as a GameObject and relates objects to an int member
 * index. There are six instantiate overloads. Each starts with a prefab and a position, then adds
 * an optional rotation, an optional init_param object and, only together with init_param, a
 * network_name string. Delegate properties hold handlers that take a GameObject. InstanceList and
 * getInstanceList return GameObject arrays.
 */
namespace via.network
{
    [via.attribute.NativeType]
    public static class GlobalRemotePrefab {
        /// <summary>
        /// getInstanceList takes a member index, the same kind of int that getMemberIndex returns
        /// for an object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.GameObject[] getInstanceList(int member_index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static int getMemberIndex(via.GameObject obj);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static bool hasInstance();
        /// <summary>
        /// When a rotation is present, it always comes right after position. No overload takes a
        /// network_name without an init_param.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.GameObject instantiate(via.Prefab prefab, via.vec3 position);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.GameObject instantiate(via.Prefab prefab, via.vec3 position, via.Quaternion rotation);
        /// <summary>
        /// init_param is typed object, so any reference or boxed value compiles here, and nothing
        /// on the C# side checks what it holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.GameObject instantiate(via.Prefab prefab, via.vec3 position, object init_param);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.GameObject instantiate(via.Prefab prefab, via.vec3 position, via.Quaternion rotation, object init_param);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.GameObject instantiate(via.Prefab prefab, via.vec3 position, object init_param, string network_name);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.GameObject instantiate(via.Prefab prefab, via.vec3 position, via.Quaternion rotation, object init_param, string network_name);
        extern public static System.Type TypeInfo { get; }

        /// <summary>
        /// Each of these is a property holding one Action. Assigning with = replaces any earlier
        /// handler, while += combines with it through get and set.
        /// </summary>
        extern public static System.Action<via.GameObject> OnNtcInstantiate { get; set; }
        extern public static System.Action<via.GameObject> OnNtcIsolate { get; set; }

        extern public static bool AutoDestroy { get; set; }
        extern public static via.GameObject[] InstanceList { get; }
    }
}
