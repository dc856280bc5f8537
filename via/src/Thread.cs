using System.Runtime.CompilerServices;

namespace via
{
     /// <summary>
     /// Ids of the engine's threads: the main thread is 0 and the workers of ThreadPool follow it,
     /// so a per-thread table of MaxThreadId entries has a slot for every thread.
     /// </summary>
     [via.attribute.NativeType]
     public static class Thread
     {
          public const System.Int32 MaxThreadId = 1 + (System.Int32)ThreadPool.MaxThread + (System.Int32)ThreadPool.MaxLowPriorityThread;
          public static extern System.Int32 CurrentThreadId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
     }
}
