/*
 * Exposes global effect-player settings as InternalCall static properties: EnableUpdate and
 * EnableDraw as booleans, EffectVolume as a float, and TypeInfo. The class stores nothing itself;
 * every read or write goes to native code.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.effect.detail
{
    [via.attribute.NativeType]
    public static class PlayerManager
    {


        public extern static Type TypeInfo { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        public extern static bool EnableUpdate { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern static bool EnableDraw { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern static float EffectVolume { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
