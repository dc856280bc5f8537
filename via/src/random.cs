/*
 * Declares two families of extern generators, gen and table, each yielding UInt32, Single and
 * Double results, and each with its own seed-taking reset method. All bodies are implemented
 * inside the runtime, so any generator state lives there rather than in this class.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via
{
    public static class random
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.UInt32 genU32();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Single genF32();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Double genF64();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void resetRandom(System.UInt32 seed);

        /// <summary>
        /// These table overloads take no input, while the overloads below take a UInt32 v; both
        /// forms return the same three result types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.UInt32 tableU32();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Single tableF32();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Double tableF64();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.UInt32 tableU32(System.UInt32 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Single tableF32(System.UInt32 v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Double tableF64(System.UInt32 v);

        /// <summary>
        /// Takes its seed through a separate entry point from resetRandom.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void resetTableRandom(System.UInt32 seed);
    }
}
