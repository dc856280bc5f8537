/*
 * Declares two parameterless extern methods, debugBreak and abort, whose bodies are implemented
 * inside the runtime.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via
{
    public static class runtime_assert
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void debugBreak();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void abort();
    }
}
