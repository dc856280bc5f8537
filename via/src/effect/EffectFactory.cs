/*
 * Declares a native-backed effect factory: create takes a ProviderData and a name string and
 * returns a GameObject array. The other members are hasInstance, terminate and TypeInfo, all
 * InternalCall externs.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.effect
{
    [via.attribute.NativeType]
    public static class EffectFactory
    {



        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static GameObject[] create(ProviderData holder, string name_ptr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static bool hasInstance();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static void terminate();

        public extern static Type TypeInfo { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
