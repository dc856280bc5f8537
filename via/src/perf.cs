/*
 * Declares extern counters and paired begin/end markers for lock and file-access suspend activity.
 * All of their bodies are implemented inside the runtime through InternalCall, so this class keeps
 * no managed state.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via
{
    public static class perf
    {
        /// <summary>
        /// Returns a 64-bit value for one thread id; the file-access counterparts also take a
        /// FileAccessPriority, so each priority is queried separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Int64 getLockCounter(System.Int32 threadId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Int64 getLockTimeCounter(System.Int32 threadId);

        /// <summary>
        /// beginLock and endLock take no arguments, so nothing in the managed signatures ties a
        /// begin call to its matching end.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void beginLock();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void endLock();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Int64 getFileAccessSuspendCounter(System.Int32 threadId, FileAccessPriority prio);

        /// <summary>
        /// Unlike the Int64 counters, this returns a Single, so the result comes back as floating
        /// point.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern System.Single getFileAccessSuspendDuration(System.Int32 threadId, FileAccessPriority prio);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void beginFileAccessSuspend();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void endFileAccessSuspend();
    }
}
