/*
 * Declares a native-backed Steam binding that exposes only hasInstance, TypeInfo and a read-only
 * Initialized flag, all InternalCall externs.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.external.steam
{
    [via.attribute.NativeType]
    public static class Steam
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern static bool hasInstance();

        public extern static Type TypeInfo { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern static bool Initialized { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    }
}
