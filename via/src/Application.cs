/*
 * Exposes process-wide application state and timing as static members whose bodies are internal
 * calls into the hosting runtime, so every read or write goes to native state rather than to a
 * managed field. The only managed logic is WrappedArrayContainer_Argument, a read-only IList view
 * over the command-line arguments that the Argument property builds fresh on each access. Every
 * member of that view calls getArgumentCount and getArgument directly, so it keeps no copy of the
 * arguments and reflects whatever the runtime reports at the moment of the call.
 */
using System;
using System.Runtime.CompilerServices;

namespace via
{
     [via.attribute.NativeType]
     public static class Application
     {
          [MethodImpl(MethodImplOptions.InternalCall)]
          public static extern void exit(System.Int32 exit_code);
          [MethodImpl(MethodImplOptions.InternalCall)]
          [System.ObsoleteAttribute("method via::Application::getArgument() is deprecated. use wrapped property via.Application.Argument instead.")]
          public static extern System.String getArgument(System.UInt64 index);
          [MethodImpl(MethodImplOptions.InternalCall)]
          public static extern System.UInt32 getArgumentCount();
          [MethodImpl(MethodImplOptions.InternalCall)]
          public static extern System.Boolean hasInstance();
          [MethodImpl(MethodImplOptions.InternalCall)]
          [System.ObsoleteAttribute("this function is no longer available.")]
          public static extern System.Boolean restart(System.Int32 exit_code);
          public static extern System.Type TypeInfo { get; }
          /// <summary>
          /// Each access allocates a new, stateless view; two views differ by reference but read
          /// the same underlying arguments.
          /// </summary>
          public static WrappedArrayContainer_Argument Argument => new WrappedArrayContainer_Argument();
          public static extern System.Single DeltaTime { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public static extern System.Single MaxFrameTime { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public static extern System.Single FrameTimeResetThreshold { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public static extern System.Single GlobalSpeed { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public static extern System.Single FrameTimeMillisecond { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public static extern System.Single CurrentElapsedTimeMillisecond { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public static extern System.Single ElapsedSecond { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public static extern System.Single UpTimeSecond { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public static extern System.Single BaseFps { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public static extern System.Single MaxFps { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public static extern System.Boolean Active { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public static extern System.Boolean FixedFrameRate { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public static extern System.String OperatingSystemDesc { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public static extern System.UInt32 FrameCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          [System.ObsoleteAttribute("use isHosting")]
          public static extern System.Int32 ToolProcessId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public static extern System.Boolean Hosting { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public static extern System.Boolean PowerNap { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public static extern System.Boolean ParallelModuleUpdate { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public static extern System.Boolean Packaged { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public static extern System.String EncodedSerialStr { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          /// <summary>
          /// Adapts the indexed getArgumentCount/getArgument pair to IList&lt;string&gt; so callers
          /// can use foreach, LINQ or an indexer; every mutating member throws
          /// NotSupportedException, which matches IsReadOnly returning true.
          /// </summary>
          public class WrappedArrayContainer_Argument : System.Collections.Generic.IList<System.String>
          {
               public System.Collections.Generic.IEnumerator<System.String> GetEnumerator()
               {
                    // The count is read once before the loop, so the enumeration yields exactly
                    // that many items; for example a count of 3 yields getArgument(0),
                    // getArgument(1) and getArgument(2).
                    var len = getArgumentCount();
                    for(int i=0; i<len; ++i)
                    {
                         yield return getArgument((uint)i);
                    }
                    yield break;
               }
               System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => this.GetEnumerator();
               public void Add(System.String item) { throw new System.NotSupportedException(); }
               public void Clear() { throw new System.NotSupportedException(); }
               /// <summary>
               /// Membership is a linear scan through IndexOf, so it costs one native call per
               /// argument up to the first match.
               /// </summary>
               public System.Boolean Contains(System.String item) => (IndexOf(item)!=-1);
               /// <summary>
               /// Copies every argument starting at dst[arrayIndex]; dst needs room for Count
               /// elements from that position, otherwise the array write throws
               /// IndexOutOfRangeException.
               /// </summary>
               public void CopyTo(System.String[] dst, System.Int32 arrayIndex)
               {
                    var dst_i = 0;
                    var arr_len = getArgumentCount();
                    for(int i=0; i<arr_len; ++i)
                    {
                         dst[arrayIndex + dst_i] = getArgument((uint)i);     dst_i++;
                    }
               }
               public System.Boolean Remove(System.String item) { throw new System.NotSupportedException(); }
               public System.Int32 Count => (int)getArgumentCount();
               public System.Boolean IsReadOnly => true;
               /// <summary>
               /// Compares with the string == operator, which compares values ordinally, so a null
               /// item matches only a null argument and the first of any duplicates wins.
               /// </summary>
               public System.Int32 IndexOf(System.String item)
               {
                    var arr_len = getArgumentCount();
                    for(int i=0; i<arr_len; ++i)
                    {
                         if(item == getArgument((uint)i))
                         {
                              return i;
                         }
                    }
                    return -1;
               }
               public void Insert(System.Int32 index, System.String item) { throw new System.NotSupportedException(); }
               public void RemoveAt(System.Int32 index) { throw new System.NotSupportedException(); }
               public System.String this[System.Int32 index] {
                    get	{
                         var arr_len = getArgumentCount();
                         // Negative indexes are rejected first, then the cast to uint compares
                         // against the count; with 3 arguments, index 3 throws
                         // ArgumentOutOfRangeException and index 2 returns the last argument.
                         if( (index < 0) || ((uint)index >= arr_len) )
                         {
                              throw new System.ArgumentOutOfRangeException();
                         }
                         return getArgument((uint)index);
                    }
                    // Writing through the indexer throws, keeping the view read-only.
                    set	{ throw new System.NotSupportedException(); }
               }
          }

     }

}
