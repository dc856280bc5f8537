/*
 * Declares parameterless extern loadSymbol and unloadSymbol methods implemented inside the
 * runtime; this class holds no state of its own.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via
{
    public static class stack_walker
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void loadSymbol();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void unloadSymbol();
    }
}
