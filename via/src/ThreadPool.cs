/*
 * Exposes the native thread pool through static internal calls and wraps the per-index
 * affinity-mask getters and setters in WrappedArrayContainer_ThreadAffinityMask, a mutable
 * IList<ulong> that keeps no state of its own. Every list operation is built from four primitives:
 * read the count, write the count, read a slot and write a slot. Growing or shrinking is done by
 * writing a new count and reading it back; an unchanged count is taken as a failed resize and
 * reported as OutOfMemoryException, and the shrinking operations put the moved slots back before
 * throwing.
 */
using System;
using System.Runtime.CompilerServices;

namespace via
{
     [via.attribute.NativeType]
     public static class ThreadPool
     {
          public const System.UInt32 MaxThread = 16;
          public const System.UInt32 MaxLowPriorityThread = 8;
          [MethodImpl(MethodImplOptions.InternalCall)]
          public static extern void drain();
          [MethodImpl(MethodImplOptions.InternalCall)]
          [System.ObsoleteAttribute("method via::ThreadPool::getThreadAffinityMask() is deprecated. use wrapped property via.ThreadPool.ThreadAffinityMask instead.")]
          public static extern System.UInt64 getThreadAffinityMask(System.UInt32 at);
          [MethodImpl(MethodImplOptions.InternalCall)]
          public static extern System.UInt32 getThreadAffinityMaskCount();
          [MethodImpl(MethodImplOptions.InternalCall)]
          public static extern System.Boolean hasInstance();
          [MethodImpl(MethodImplOptions.InternalCall)]
          [System.ObsoleteAttribute("method via::ThreadPool::setThreadAffinityMask() is deprecated. use wrapped property via.ThreadPool.ThreadAffinityMask instead.")]
          public static extern void setThreadAffinityMask(System.UInt32 at, System.UInt64 v);
          [MethodImpl(MethodImplOptions.InternalCall)]
          public static extern void setThreadAffinityMaskCount(System.UInt32 v);
          public static extern System.Type TypeInfo { get; }
          public static extern System.UInt32 MaxWorker { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public static extern System.UInt32 MaxLowPriorityWorker { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public static extern System.Int32 JobNum { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public static extern System.Int32 MaxCondVarNum { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public static extern System.Int32 UsedCondVarNum { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          /// <summary>
          /// Builds a new wrapper on every access; since the wrapper only forwards to native calls,
          /// any instance sees the same masks.
          /// </summary>
          public static WrappedArrayContainer_ThreadAffinityMask ThreadAffinityMask => new WrappedArrayContainer_ThreadAffinityMask();
          public class WrappedArrayContainer_ThreadAffinityMask : System.Collections.Generic.IList<System.UInt64>
          {
               public System.Collections.Generic.IEnumerator<System.UInt64> GetEnumerator()
               {
                    var len = getThreadAffinityMaskCount();
                    for(int i=0; i<len; ++i)
                    {
                         yield return getThreadAffinityMask((uint)i);
                    }
                    yield break;
               }
               System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => this.GetEnumerator();
               /// <summary>
               /// Grows first and only then writes the new slot, so a failed resize leaves the list
               /// untouched; for example with 2 masks the count becomes 3 and item lands at index
               /// 2.
               /// </summary>
               public void Add(System.UInt64 item)
               {
                    var org_count = getThreadAffinityMaskCount();
                    setThreadAffinityMaskCount(org_count + 1);
                    if( getThreadAffinityMaskCount() == org_count )
                    {
                         throw new System.OutOfMemoryException();
                    }
                    setThreadAffinityMask(org_count, item);
               }
               /// <summary>
               /// An empty list is not an error: with an original count of 0 the read-back count
               /// equals the original, so the check on org_count skips the throw.
               /// </summary>
               public void Clear()
               {
                    var org_count = getThreadAffinityMaskCount();
                    setThreadAffinityMaskCount(0);
                    if( org_count != 0 && getThreadAffinityMaskCount() == org_count )
                    {
                         throw new System.OutOfMemoryException();
                    }
               }
               public System.Boolean Contains(System.UInt64 item) => (IndexOf(item)!=-1);
               /// <summary>
               /// Copies every mask to dst from arrayIndex onward; dst must have Count free slots
               /// from there or the array write throws.
               /// </summary>
               public void CopyTo(System.UInt64[] dst, System.Int32 arrayIndex)
               {
                    var dst_i = 0;
                    var arr_len = getThreadAffinityMaskCount();
                    for(int i=0; i<arr_len; ++i)
                    {
                         dst[arrayIndex + dst_i] = getThreadAffinityMask((uint)i);     dst_i++;
                    }
               }
               /// <summary>
               /// Removes only the first matching mask by shifting each later mask down one slot
               /// and zeroing the last slot, then shrinking the count. For masks A, B, C and item
               /// B, slot 1 becomes C, slot 2 becomes 0 and the count drops to 2.
               /// </summary>
               public System.Boolean Remove(System.UInt64 item)
               {
                    var org_count = getThreadAffinityMaskCount();
                    for(int i=0; i<org_count; ++i)
                    {
                         if(item == getThreadAffinityMask((uint)i))
                         {
                              var backup = item;
                              for(int r=i; r<org_count; ++r)
                              {
                                   setThreadAffinityMask( (uint)r, r==(org_count-1) ? 0 : getThreadAffinityMask((uint)(r + 1)));
                              }
                              setThreadAffinityMaskCount(org_count - 1);
                              // When the shrink did not take, the loop walks back from the end
                              // shifting masks up again, and slot i receives backup, which equals
                              // the removed value because it matched item; in the example slot 2
                              // gets C back and slot 1 gets B.
                              if( getThreadAffinityMaskCount() == org_count )
                              {
                                   for(int r=(int)org_count-2; r>=i; --r)
                                   {
                                        setThreadAffinityMask((uint)(r + 1), getThreadAffinityMask((uint)r));
                                   }
                                   setThreadAffinityMask((uint)i, backup);
                                   throw new System.OutOfMemoryException();
                              }
                              return true;
                         }
                    }
                    // Returns false when no match was found.
                    return false;
               }
               public System.Int32 Count => (int)getThreadAffinityMaskCount();
               public System.Boolean IsReadOnly => false;
               /// <summary>
               /// Linear scan with ulong equality; returns the first index holding item, or -1,
               /// which Contains relies on.
               /// </summary>
               public System.Int32 IndexOf(System.UInt64 item)
               {
                    var arr_len = getThreadAffinityMaskCount();
                    for(int i=0; i<arr_len; ++i)
                    {
                         if(item == getThreadAffinityMask((uint)i))
                         {
                              return i;
                         }
                    }
                    return -1;
               }
               /// <summary>
               /// Grows the count before touching any slot, then moves masks from the end down to
               /// index up one place and writes item at index; for masks A, B and index 0, slot 2
               /// gets B, slot 1 gets A and slot 0 gets item.
               /// </summary>
               public void Insert(System.Int32 index, System.UInt64 item)
               {
                    var org_count = getThreadAffinityMaskCount();
                    setThreadAffinityMaskCount(org_count + 1);
                    if( getThreadAffinityMaskCount() == org_count )
                    {
                         throw new System.OutOfMemoryException();
                    }
                    for(int i=(int)org_count-1; i>=index; --i)
                    {
                         setThreadAffinityMask((uint)(i + 1), getThreadAffinityMask((uint)i));
                    }
                    setThreadAffinityMask((uint)(index), item);
               }
               /// <summary>
               /// Bounds are checked here, then the mask at index is removed and later masks move
               /// down one place.
               /// </summary>
               public void RemoveAt(System.Int32 index)
               {
                    var arr_len = getThreadAffinityMaskCount();
                    if( (index < 0) || ((uint)index >= arr_len) )
                    {
                         throw new System.ArgumentOutOfRangeException();
                    }
                    // The removed value is kept so it can be written back if the shrink fails.
                    var removed = getThreadAffinityMask((uint)(index));
                    for (int j = index; j < (int)arr_len; j++)
                         setThreadAffinityMask((uint)(j), j == (int)arr_len - 1 ? 0 : getThreadAffinityMask((uint)(j + 1)));
                    setThreadAffinityMaskCount((uint)((int)arr_len - 1));
                    // A count still equal to the original means the shrink failed, so masks are
                    // shifted back up and the saved value returns to index before throwing,
                    // leaving the list as it was.
                    if (getThreadAffinityMaskCount() == (int)arr_len)
                    {
                         for (int j = (int)arr_len - 2; j >= index; j--)
                              setThreadAffinityMask((uint)(j + 1), getThreadAffinityMask((uint)(j)));
                         setThreadAffinityMask((uint)(index), removed);
                         throw new System.OutOfMemoryException();
                    }
               }
               public System.UInt64 this[System.Int32 index] {
                    get	{
                         var arr_len = getThreadAffinityMaskCount();
                         if( (index < 0) || ((uint)index >= arr_len) )
                         {
                              throw new System.ArgumentOutOfRangeException();
                         }
                         return getThreadAffinityMask((uint)index);
                    }
                    // Bounds are checked the same way as in the getter, so the setter replaces an
                    // existing mask and never grows the list; Add or Insert are needed to append.
                    set	{
                         var arr_len = getThreadAffinityMaskCount();
                         if( (index < 0) || ((uint)index >= arr_len) )
                         {
                              throw new System.ArgumentOutOfRangeException();
                         }
                         setThreadAffinityMask((uint)index, value);
                    }
               }
          }

     }

}
