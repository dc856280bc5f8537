/*
 * Declares parameterless extern initialize and finalize methods implemented inside the runtime; no
 * managed state is kept here.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via
{
    public static class typeinfo
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void initialize();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void finalize();
    }
}
