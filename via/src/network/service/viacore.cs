/*
 * Declares managed bindings for native network features: score boards (Ranking), storage slots
 * (Storage), an HTTP client and the Core factory. Nearly every member is extern or InternalCall,
 * so the state lives on the native side and the managed classes are thin handles. Core creates a
 * Context from a User, and newRanking, newSession and newStorage all take that Context. The req
 * methods return a Request, and the callback properties are typed to receive that Request together
 * with either a result or an Error. The real managed logic is the Option list wrappers, which
 * build IList<long> behaviour from four native calls and treat an unchanged count after a resize
 * as failure.
 */
namespace via.network.service {

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using via;
    using via.attribute;
    using via.network;
    using via.network.service;
    using via.network.utility;

    /// <summary>
    /// Handle for a native score board bound to a Context. Scores are submitted with reqRegister
    /// and read back by range or by unique id. Fetched scores land in a ScoreList, either through
    /// the callback or through getScoreList.
    /// </summary>
    [NativeType]
    public abstract class Ranking : via.network.NodeObject {
        /// <summary>
        /// Upper bounds for register batches, score lists per fetch, option values per entry and
        /// name length.
        /// </summary>
        public const int MaxNumRegisterInfo = 6;
        /// <summary>
        /// The Option wrappers never compare a count against MaxNumScoreOption. They only learn
        /// that a resize was refused when the native count stays the same, and then they throw
        /// OutOfMemoryException.
        /// </summary>
        public const int MaxNumScoreInfo = 101;
        public const int MaxNumScoreOption = 8;
        public const int MaxLengthScoreName = 32;

        /// <summary>
        /// Virtual, so a derived handle can report a different user id. The base value is supplied
        /// by the native side.
        /// </summary>
        public virtual extern int NativeUserId { get; }
        /// <summary>
        /// Unlike the OnAns callbacks, this notification receives only an Error and no Request.
        /// </summary>
        public extern void__via_network_Error___ OnNtcRankingRelease { get; set; }
        /// <summary>
        /// Register success carries only the Request, with no result payload; the fail callback
        /// adds an Error.
        /// </summary>
        public extern void__via_network_utility_Request___ OnAnsRankingRegisterSucceed { get; set; }
        public extern void__via_network_utility_Request____via_network_Error___ OnAnsRankingRegisterFail { get; set; }
        /// <summary>
        /// The score list reply is typed as a ScoreList, the same type that getScoreList fills.
        /// </summary>
        public extern void__via_network_utility_Request____via_network_service_Ranking_ScoreList___ OnAnsRankingGetScoreListSucceed { get; set; }
        public extern void__via_network_utility_Request____via_network_Error___ OnAnsRankingGetScoreListFail { get; set; }
        /// <summary>
        /// The attachment reply is delivered as a BinaryInfo, sized by the recv_size passed to
        /// reqGetAttach.
        /// </summary>
        public extern void__via_network_utility_Request____via_network_utility_BinaryInfo___ OnAnsRankingGetAttachSucceed { get; set; }
        public extern void__via_network_utility_Request____via_network_Error___ OnAnsRankingGetAttachFail { get; set; }

        /// <summary>
        /// Fills the caller-supplied score_list instead of returning a new one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void getScoreList( ScoreList score_list );

        /// <summary>
        /// Returns the same Target kind that Core.newRanking takes when the ranking is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern Ranking.Target getTarget();

        /// <summary>
        /// recv_size sets how many bytes of the attachment to receive. The data arrives through
        /// OnAnsRankingGetAttachSucceed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqGetAttach( int board_id, via.network.utility.UniqueId uniq_id, int recv_size );

        /// <summary>
        /// Fetches scores starting at offset on board_id, returning at most max_num entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqGetScoreListByRange( int board_id, int offset, int max_num );

        /// <summary>
        /// Has the same return type as the range query, but selects entries by a table of unique
        /// ids instead of an offset and a count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqGetScoreListByUniqueId( int board_id, UniqueIdTbl uniq_id_tbl );

        /// <summary>
        /// Takes a whole table, so several RegisterInfo entries travel in one Request.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqRegister( RegisterInfoTbl register_tbl );

        /// <summary>
        /// One score submission: board id, unique id, attachment, value and a variable-length list
        /// of long options.
        /// </summary>
        [NativeType]
        public class RegisterInfo {
            public extern int BoardId { get; set; }
            public extern via.network.utility.UniqueId UniqueId { get; set; }
            public extern via.network.utility.BinaryInfo Attach { get; set; }
            public extern long Value { get; set; }

            /// <summary>
            /// Resets the entry on the native side. This also affects any Option wrapper obtained
            /// earlier, because the wrappers read the live count.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void clear();

            /// <summary>
            /// The message argument alone makes this a compile warning, not an error, so existing
            /// callers still build. The Option wrapper below is built on this call.
            /// </summary>
            [Obsolete("method via::network::service::Ranking::RegisterInfo::getOption() is deprecated. use wrapped property via::network::service.RegisterInfo.Option instead.")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern long getOption( ulong index );

            /// <summary>
            /// Returns ulong. The wrappers cast it to int for their loops and for Count.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern ulong getOptionCount();

            [Obsolete("method via::network::service::Ranking::RegisterInfo::setOption() is deprecated. use wrapped property via::network::service.RegisterInfo.Option instead.")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void setOption( ulong index, long option );

            /// <summary>
            /// The wrappers treat this as a resize request and check whether it worked by reading
            /// getOptionCount again.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void setOptionCount( ulong count );
            /// <summary>
            /// Each read returns a new wrapper over this RegisterInfo. It holds no copy, so all
            /// reads and writes go straight to the native option storage.
            /// </summary>
            public WrappedArrayContainer_Option Option {
                // Allocates a new wrapper on every access. Two reads of Option see the same data,
                // but they are different objects.
                get {
                    return new WrappedArrayContainer_Option(this);
                }
            }
            /// <summary>
            /// An IList&lt;long&gt; view over the native option array. Every operation is built
            /// from getOptionCount, setOptionCount, getOption and setOption.
            /// </summary>
            public class WrappedArrayContainer_Option : IList<long>
            {
                /// <summary>
                /// The wrapper's only state. Every operation forwards to this entry, and the
                /// wrapper caches nothing.
                /// </summary>
                private Ranking.RegisterInfo _object;
                public WrappedArrayContainer_Option(Ranking.RegisterInfo v)
                {
                    _object = v;
                }
                /// <summary>
                /// Lazy iterator: each MoveNext makes exactly one getOption call. For example, an
                /// entry with three options makes three native reads, only as the caller advances.
                /// </summary>
                public IEnumerator<long> GetEnumerator()
                {
                    // The count is read once when enumeration starts. Changes made while iterating
                    // are not seen by this loop's bound.
                    int count = (int)_object.getOptionCount();
                    for (int i = 0; i < count; i++)
                    {
                        yield return _object.getOption((ulong)i);
                    }
                }

                /// <summary>
                /// The non-generic enumerator reuses the generic one, so both enumerate the same
                /// way.
                /// </summary>
                System.Collections.IEnumerator IEnumerable.GetEnumerator()
                {
                    return GetEnumerator();
                }

                /// <summary>
                /// Example: with three options, the count is raised to 4. If the native side
                /// confirms 4, item is written into slot 3; if it still reports 3, nothing is
                /// written and the call throws.
                /// </summary>
                public void Add(long item)
                {
                    int count = (int)_object.getOptionCount();
                    _object.setOptionCount((ulong)(count + 1));
                    // A resize that does not take effect leaves the count unchanged. This is
                    // reported as an OutOfMemoryException before any value is written, so the list
                    // is never left half-updated.
                    if (count == (int)_object.getOptionCount())
                    {
                        throw new System.OutOfMemoryException();
                    }
                    _object.setOption((ulong)count, item);
                }

                /// <summary>
                /// Example: count 2 is set to 0. If 2 is still reported, the call throws. With
                /// count 0 the condition is false, so clearing an empty list always succeeds.
                /// </summary>
                public void Clear()
                {
                    int count = (int)_object.getOptionCount();
                    _object.setOptionCount(0);
                    // Clearing an empty list is not an error. The failure check only applies when
                    // there was something to remove and the count did not change.
                    if (count != 0 && count == (int)_object.getOptionCount())
                    {
                        throw new System.OutOfMemoryException();
                    }
                }
                /// <summary>
                /// Linear scan through IndexOf using exact long equality, so it costs one native
                /// read per element up to the first match.
                /// </summary>
                public bool Contains(long item)
                {
                    return IndexOf(item) != -1;
                }
                /// <summary>
                /// dst must have room for Count elements from arrayIndex; an array too short throws
                /// IndexOutOfRangeException partway, after some elements are copied.
                /// </summary>
                public void CopyTo(long[] dst, int arrayIndex)
                {
                    int counter = 0;
                    int count = (int)_object.getOptionCount();
                    for (int i = 0; i < count; i++)
                    {
                        dst[arrayIndex + counter] = _object.getOption((ulong)i);
                        ++counter;
                    }
                }
                /// <summary>
                /// Removes only the first matching element. If nothing matches, it returns false
                /// without writing to the native side.
                /// </summary>
                public bool Remove(long item)
                {
                    int count = (int)_object.getOptionCount();
                    for (int i = 0; i < count; ++i)
                    {
                        if (item == _object.getOption((ulong)i))
                        {
                            long removed_value = item;
                            // Shift every later element down one slot and zero the last one.
                            // Example: for [5,7,9], removing 7 gives [5,9,0], and the count then
                            // drops to 2.
                            for (int j = i; j < count; ++j)
                            {
                                // The last slot has no successor to copy, so it is written as zero
                                // before the count shrinks.
                                _object.setOption((ulong)j, (j != count - 1) ? _object.getOption((ulong)(j + 1)) : 0);
                            }
                            // The shrink happens only after the shift, so a failed shrink leaves a
                            // shifted array that the block below undoes. Example: [5,9,0] becomes
                            // [5,9,9], then slot 1 gets 7 back, giving [5,7,9].
                            _object.setOptionCount((ulong)(count - 1));
                            // The native side reports a failed resize by leaving the count
                            // unchanged. At that point the elements have already been shifted
                            // down, so they must be restored.
                            if (count == (int)_object.getOptionCount())
                            {
                                /* 末尾要素でなく値の変更に失敗した場合は移動をもとに戻す */
                                for (int j = count - 2; j >= i; --j)
                                {
                                    _object.setOption((ulong)(j + 1), _object.getOption((ulong)j));
                                }
                                // The match was found by equality, so item is the value that was
                                // in slot i, and writing it back restores the original contents.
                                _object.setOption((ulong)i, removed_value);
                                throw new System.OutOfMemoryException();
                            }
                            return true;
                        }
                    }
                    return false;
                }

                /// <summary>
                /// Read from native storage on every access. A value read earlier goes stale after
                /// any Add, Remove or Clear.
                /// </summary>
                public int Count {
                    get { return (int)_object.getOptionCount(); }
                }

                /// <summary>
                /// Always writable. This reflects nothing about the native entry, only that the
                /// wrapper allows mutation.
                /// </summary>
                public bool IsReadOnly {
                    get { return false; }
                }

                /// <summary>
                /// Returns the first matching index, or -1. Duplicates after the first are never
                /// reported.
                /// </summary>
                public int IndexOf(long item)
                {
                    int count = (int)_object.getOptionCount();
                    for (int i = 0; i < count; ++i)
                    {
                        if (item == _object.getOption((ulong)i))
                        {
                            return i;
                        }
                    }
                    return -1;
                }

                /// <summary>
                /// Example: index equal to count skips the shift loop and writes item into the new
                /// last slot, which gives the same result as Add.
                /// </summary>
                public void Insert(int index, long item)
                {
                    int count = (int)_object.getOptionCount();
                    // Grow the list first, then shift elements from the end backwards so no value
                    // is overwritten before it is copied. Example: inserting 4 at index 1 into
                    // [1,2,3] gives [1,4,2,3].
                    _object.setOptionCount((ulong)(count + 1));
                    if (count == (int)_object.getOptionCount())
                    {
                        throw new System.OutOfMemoryException();
                    }
                    // The loop does not reject an index outside 0..count. A negative index would
                    // reach setOption with a wrapped ulong value.
                    for (int i = count - 1; i >= index; --i)
                    {
                        _object.setOption((ulong)(i + 1), _object.getOption((ulong)i));
                    }
                    _object.setOption((ulong)index, item);
                }

                /// <summary>
                /// Unlike Insert, the bounds are checked before any native write, so a bad index
                /// leaves the options untouched.
                /// </summary>
                public void RemoveAt(int index)
                {
                    int count = (int)_object.getOptionCount();
                    if (index < 0 || index >= count)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    // Saved before the shift overwrites slot index, so the rollback can put it
                    // back. Example: removing index 0 from [1,2,3] saves 1, shifts to [2,3,0],
                    // then shrinks to 2.
                    var removed = _object.getOption((ulong)(index));
                    for (int j = index; j < count; j++)
                        _object.setOption((ulong)(j), j == count - 1 ? 0L : _object.getOption((ulong)(j + 1)));
                    _object.setOptionCount((ulong)(count - 1));
                    // Same rollback as Remove: shift the elements back up, then restore the saved
                    // value at index.
                    if ((int)_object.getOptionCount() == count)
                    {
                        for (int j = count - 2; j >= index; j--)
                            _object.setOption((ulong)(j + 1), _object.getOption((ulong)(j)));
                        _object.setOption((ulong)(index), removed);
                        throw new System.OutOfMemoryException();
                    }
                }

                /// <summary>
                /// Each access checks the index against the live native count. Setting a value
                /// never resizes the list.
                /// </summary>
                public long this[int index]
                {
                    get
                    {
                        int count = (int)_object.getOptionCount();
                        if (index < 0 || index >= count)
                        {
                            throw new System.ArgumentOutOfRangeException();
                        }
                        return _object.getOption((ulong)index);
                    }
                    set
                    {
                        int count = (int)_object.getOptionCount();
                        if (index < 0 || index >= count)
                        {
                            throw new System.ArgumentOutOfRangeException();
                        }
                        _object.setOption((ulong)index, value);
                    }
                }
            }
        }

        /// <summary>
        /// Batch of entries passed to reqRegister. Size can be set from managed code, and ToArray
        /// returns the entries as a managed array.
        /// </summary>
        [NativeType]
        public class RegisterInfoTbl {
            public extern int Size { get; set; }

            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern RegisterInfo[] ToArray();
        }

        /// <summary>
        /// Id table passed to reqGetScoreListByUniqueId. It has the same Size and ToArray shape as
        /// RegisterInfoTbl.
        /// </summary>
        [NativeType]
        public class UniqueIdTbl {
            public extern int Size { get; set; }

            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern via.network.utility.UniqueId[] ToArray();
        }

        /// <summary>
        /// One returned score. It adds Name and Rank to the registration fields and keeps the same
        /// long option list.
        /// </summary>
        [NativeType]
        public class ScoreInfo {
            public extern via.network.utility.UniqueId UniqueId { get; set; }
            public extern string Name { get; set; }
            public extern int Rank { get; set; }
            public extern long Value { get; set; }

            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void clear();

            [Obsolete("method via::network::service::Ranking::ScoreInfo::getOption() is deprecated. use wrapped property via::network::service.ScoreInfo.Option instead.")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern long getOption( ulong index );

            /// <summary>
            /// ulong count, cast to int by the wrapper below.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern ulong getOptionCount();

            /// <summary>
            /// Static comparison helpers that order score entries by rank or by value.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public static extern bool greaterRank( Ranking.ScoreInfo s1, Ranking.ScoreInfo s2 );

            [MethodImpl(MethodImplOptions.InternalCall)]
            public static extern bool greaterValue( Ranking.ScoreInfo s1, Ranking.ScoreInfo s2 );

            /// <summary>
            /// The less variants pair with the greater variants above. Each compares two entries on
            /// one field, rank or value.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public static extern bool lessRank( Ranking.ScoreInfo s1, Ranking.ScoreInfo s2 );

            [MethodImpl(MethodImplOptions.InternalCall)]
            public static extern bool lessValue( Ranking.ScoreInfo s1, Ranking.ScoreInfo s2 );

            [Obsolete("method via::network::service::Ranking::ScoreInfo::setOption() is deprecated. use wrapped property via::network::service.ScoreInfo.Option instead.")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void setOption( ulong index, long option );

            /// <summary>
            /// The wrappers read the count back after each call to detect a refused resize.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void setOptionCount( ulong count );
            /// <summary>
            /// Same live-view wrapper as RegisterInfo.Option, here reading and writing this
            /// ScoreInfo's options.
            /// </summary>
            public WrappedArrayContainer_Option Option {
                // A new wrapper on each read, bound to this ScoreInfo.
                get {
                    return new WrappedArrayContainer_Option(this);
                }
            }
            /// <summary>
            /// Same element-by-element logic as RegisterInfo's wrapper, including rollback on a
            /// failed resize.
            /// </summary>
            public class WrappedArrayContainer_Option : IList<long>
            {
                /// <summary>
                /// The only wrapper state: the ScoreInfo whose native options it reads and writes.
                /// </summary>
                private Ranking.ScoreInfo _object;
                public WrappedArrayContainer_Option(Ranking.ScoreInfo v)
                {
                    _object = v;
                }
                /// <summary>
                /// Reads the count once, then makes one native getOption per step.
                /// </summary>
                public IEnumerator<long> GetEnumerator()
                {
                    int count = (int)_object.getOptionCount();
                    for (int i = 0; i < count; i++)
                    {
                        yield return _object.getOption((ulong)i);
                    }
                }

                System.Collections.IEnumerator IEnumerable.GetEnumerator()
                {
                    return GetEnumerator();
                }

                /// <summary>
                /// Grows the list by one, checks that the count really changed, and only then
                /// writes the new last slot. A refused resize throws with nothing written.
                /// </summary>
                public void Add(long item)
                {
                    int count = (int)_object.getOptionCount();
                    _object.setOptionCount((ulong)(count + 1));
                    if (count == (int)_object.getOptionCount())
                    {
                        throw new System.OutOfMemoryException();
                    }
                    _object.setOption((ulong)count, item);
                }

                /// <summary>
                /// An empty list never throws. A non-empty list throws if the count survives the
                /// reset to zero.
                /// </summary>
                public void Clear()
                {
                    int count = (int)_object.getOptionCount();
                    _object.setOptionCount(0);
                    if (count != 0 && count == (int)_object.getOptionCount())
                    {
                        throw new System.OutOfMemoryException();
                    }
                }
                public bool Contains(long item)
                {
                    return IndexOf(item) != -1;
                }
                /// <summary>
                /// Copies in index order starting at dst[arrayIndex], with one native read per
                /// element.
                /// </summary>
                public void CopyTo(long[] dst, int arrayIndex)
                {
                    int counter = 0;
                    int count = (int)_object.getOptionCount();
                    for (int i = 0; i < count; i++)
                    {
                        dst[arrayIndex + counter] = _object.getOption((ulong)i);
                        ++counter;
                    }
                }
                /// <summary>
                /// Example: removing 4 from [4,6] shifts to [6,0] and shrinks to 1. If the shrink
                /// is refused, the rollback rewrites slot 1 with 6 and slot 0 with 4.
                /// </summary>
                public bool Remove(long item)
                {
                    int count = (int)_object.getOptionCount();
                    for (int i = 0; i < count; ++i)
                    {
                        if (item == _object.getOption((ulong)i))
                        {
                            long removed_value = item;
                            for (int j = i; j < count; ++j)
                            {
                                // Shift down and zero the last slot before shrinking; the rollback
                                // below depends on this order.
                                _object.setOption((ulong)j, (j != count - 1) ? _object.getOption((ulong)(j + 1)) : 0);
                            }
                            _object.setOptionCount((ulong)(count - 1));
                            // An unchanged count means the shrink failed. In that case the shifted
                            // values are put back.
                            if (count == (int)_object.getOptionCount())
                            {
                                /* 末尾要素でなく値の変更に失敗した場合は移動をもとに戻す */
                                for (int j = count - 2; j >= i; --j)
                                {
                                    _object.setOption((ulong)(j + 1), _object.getOption((ulong)j));
                                }
                                // Puts the removed value back at its original index after the
                                // later elements have moved back up.
                                _object.setOption((ulong)i, removed_value);
                                throw new System.OutOfMemoryException();
                            }
                            return true;
                        }
                    }
                    return false;
                }

                public int Count {
                    get { return (int)_object.getOptionCount(); }
                }

                public bool IsReadOnly {
                    get { return false; }
                }

                /// <summary>
                /// Returns the index of the first equal value, or -1 when none matches or the list
                /// is empty.
                /// </summary>
                public int IndexOf(long item)
                {
                    int count = (int)_object.getOptionCount();
                    for (int i = 0; i < count; ++i)
                    {
                        if (item == _object.getOption((ulong)i))
                        {
                            return i;
                        }
                    }
                    return -1;
                }

                /// <summary>
                /// Example: inserting 4 at index 1 into [1,2,3] raises the count to 4, copies slot
                /// 2 to 3, then slot 1 to 2, then writes 4 into slot 1.
                /// </summary>
                public void Insert(int index, long item)
                {
                    int count = (int)_object.getOptionCount();
                    _object.setOptionCount((ulong)(count + 1));
                    if (count == (int)_object.getOptionCount())
                    {
                        throw new System.OutOfMemoryException();
                    }
                    // Elements are copied from the end backwards so each one moves before its slot
                    // is overwritten.
                    for (int i = count - 1; i >= index; --i)
                    {
                        _object.setOption((ulong)(i + 1), _object.getOption((ulong)i));
                    }
                    _object.setOption((ulong)index, item);
                }

                /// <summary>
                /// The index is checked first. The value is saved before shifting so a refused
                /// shrink can be fully undone.
                /// </summary>
                public void RemoveAt(int index)
                {
                    int count = (int)_object.getOptionCount();
                    if (index < 0 || index >= count)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    var removed = _object.getOption((ulong)(index));
                    for (int j = index; j < count; j++)
                        _object.setOption((ulong)(j), j == count - 1 ? 0L : _object.getOption((ulong)(j + 1)));
                    _object.setOptionCount((ulong)(count - 1));
                    if ((int)_object.getOptionCount() == count)
                    {
                        for (int j = count - 2; j >= index; j--)
                            _object.setOption((ulong)(j + 1), _object.getOption((ulong)(j)));
                        _object.setOption((ulong)(index), removed);
                        throw new System.OutOfMemoryException();
                    }
                }

                /// <summary>
                /// Both get and set reject an index outside 0..Count-1 with
                /// ArgumentOutOfRangeException, using a count read at the time of the call.
                /// </summary>
                public long this[int index]
                {
                    get
                    {
                        int count = (int)_object.getOptionCount();
                        if (index < 0 || index >= count)
                        {
                            throw new System.ArgumentOutOfRangeException();
                        }
                        return _object.getOption((ulong)index);
                    }
                    set
                    {
                        int count = (int)_object.getOptionCount();
                        if (index < 0 || index >= count)
                        {
                            throw new System.ArgumentOutOfRangeException();
                        }
                        _object.setOption((ulong)index, value);
                    }
                }
            }
        }

        /// <summary>
        /// Result container for score queries. Ranking.getScoreList fills a caller-supplied
        /// instance, and pushScore adds entries one at a time.
        /// </summary>
        [NativeType]
        public class ScoreList {
            public extern int BoardId { get; set; }
            public extern int Offset { get; set; }
            public extern int Total { get; set; }
            /// <summary>
            /// Read-only from managed code; entries are added through pushScore.
            /// </summary>
            public extern ScoreInfo[] ScoreTbl { get; }

            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void clear();

            /// <summary>
            /// Adds a single entry to ScoreTbl; the ScoreTbl property itself has no setter.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void pushScore( Ranking.ScoreInfo score );

            /// <summary>
            /// Reorders ScoreTbl in place by rank or by value, ascending or descending. None leaves
            /// the order as is.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void sort( Ranking.ScoreList.SortMode mode );

            [NativeType]
            public enum SortMode {
                None,
                RankAscend,
                RankDescend,
                ValueAscend,
                ValueDescend
            }
        }

        /// <summary>
        /// Chosen when Core.newRanking creates the ranking and later reported by getTarget.
        /// </summary>
        [NativeType]
        public enum Target {
            None,
            Local,
            Native
        }
    }

    /// <summary>
    /// Handle for native storage slots. The flow is: reqGetInfo to list the slots, reqOpen on one
    /// StorageInfo, then reqRead or reqWrite; reqUnlink works on a StorageInfo directly.
    /// </summary>
    [NativeType]
    public abstract class Storage : via.network.NodeObject {
        /// <summary>
        /// Limits on slot info entries and on bytes delivered per read notification.
        /// </summary>
        public const int MaxNumInfoTbl = 20;
        /// <summary>
        /// Typed as UInt32 rather than int, unlike the other limits in this document.
        /// </summary>
        public const UInt32 MaxSizeReadOnce = 16384;

        public virtual extern int NativeUserId { get; }
        /// <summary>
        /// Read-only readiness flag supplied by the native side.
        /// </summary>
        public extern bool Available { get; }
        public extern void__via_network_Error___ OnNtcStorageRelease { get; set; }
        /// <summary>
        /// The slot list reply is typed as a StorageInfoTbl, the same table that getInfoTbl fills.
        /// </summary>
        public extern void__via_network_utility_Request____via_network_service_Storage_StorageInfoTbl___ OnAnsStorageGetInfoSucceed { get; set; }
        public extern void__via_network_utility_Request____via_network_Error___ OnAnsStorageGetInfoFail { get; set; }
        /// <summary>
        /// Unlink and open replies both hand back a StorageInfo for the slot involved.
        /// </summary>
        public extern void__via_network_utility_Request____via_network_utility_StorageInfo___ OnAnsStorageUnlinkSucceed { get; set; }
        public extern void__via_network_utility_Request____via_network_Error___ OnAnsStorageUnlinkFail { get; set; }
        public extern void__via_network_utility_Request____via_network_utility_StorageInfo___ OnAnsStorageOpenSucceed { get; set; }
        public extern void__via_network_utility_Request____via_network_Error___ OnAnsStorageOpenFail { get; set; }
        /// <summary>
        /// Write success reports a size_t count along with the Request.
        /// </summary>
        public extern void__via_network_utility_Request____size_t_ OnAnsStorageWriteSucceed { get; set; }
        public extern void__via_network_utility_Request____via_network_Error___ OnAnsStorageWriteFail { get; set; }
        /// <summary>
        /// Read data arrives through this notification, possibly in several parts.
        /// OnAnsStorageReadSucceed fires afterwards to complete the request.
        /// </summary>
        public extern void__via_network_utility_BinaryInfo____size_t_ OnNtcStorageReadResult { get; set; }
        public extern void__via_network_utility_Request___ OnAnsStorageReadSucceed { get; set; }
        public extern void__via_network_utility_Request____via_network_Error___ OnAnsStorageReadFail { get; set; }

        /// <summary>
        /// Table of StorageInfo entries, filled by getInfoTbl and emptied with clear.
        /// </summary>
        [NativeType]
        public class StorageInfoTbl {
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern via.network.utility.StorageInfo[] ToArray();

            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void clear();
        }

        /// <summary>
        /// System_Directory is set to 3 explicitly, which is also the value it would get after
        /// Native (2).
        /// </summary>
        [NativeType]
        public enum Target {
            None,
            Local,
            Native,
            System_Directory = 3,
        }
        /// <summary>
        /// Passed to Core.newStorage and reported back by getType.
        /// </summary>
        [NativeType]
        public enum Type {
            None,
            Title,
            User,
            Data,
        }

        /// <summary>
        /// Fills the caller's table in place, the same pattern as Ranking.getScoreList.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void getInfoTbl( Storage.StorageInfoTbl info_tbl );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern Storage.Target getTarget();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern Storage.Type getType();
        /// <summary>
        /// max_num caps the number of slot entries requested.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqGetInfo( int max_num );

        /// <summary>
        /// A slot must be opened through reqOpen before reqRead or reqWrite act on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqOpen( via.network.utility.StorageInfo info );

        /// <summary>
        /// Takes no slot argument, so it acts on the slot most recently opened with reqOpen.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqRead();

        /// <summary>
        /// Names its slot directly through a StorageInfo, unlike reqRead and reqWrite.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqUnlink( via.network.utility.StorageInfo info );

        /// <summary>
        /// The data to write is passed as a BinaryInfo, and the success reply reports a size_t.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.network.utility.Request reqWrite( via.network.utility.BinaryInfo info );
    }
}

namespace via.network.utility {

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using via;
    using via.attribute;
    using via.network;
    using via.network.utility;

    /// <summary>
    /// Native HTTP client created by Core.newHttpClient. Connection settings are properties, a call
    /// goes through request, and progress arrives through the OnNtc callbacks. Older members are
    /// still present but marked obsolete.
    /// </summary>
    [NativeType]
    public class HttpClient : via.network.NodeObject {
        /// <summary>
        /// Read-only view of a received response: status code, content length, the raw header
        /// string and a location string.
        /// </summary>
        [NativeType]
        public class ResponseHeader {
            public extern int StatusCode { get; }
            public extern ulong ContentLength { get; }
            public extern string HeaderStr { get; }
            public extern string LocationStr { get; }
        }

        /// <summary>
        /// The false argument keeps uses of these obsolete members as warnings rather than errors.
        /// </summary>
        [Obsolete("廃止されます。", false)]
        [NativeType]
        public enum Error {
            Unavailable = -2,
            Pending = -1,
            None = 0
        }
        [Obsolete("廃止されます。", false)]
        [NativeType]
        public enum Method {
            Get,
            Post,
            Put,
            Delete
        }
        /// <summary>
        /// MAX has the value 4, one past NoSchemeChanges.
        /// </summary>
        [Obsolete("廃止されます。", false)]
        [NativeType]
        public enum RedirectPolicy {
            Never,
            Always,
            DisallowHttpsToHttp,
            NoSchemeChanges,
            /// <summary>
            /// MAX marks the count of policies and is not a policy itself.
            /// </summary>
            MAX
        }

        /// <summary>
        /// Example: IgnoreUnknownCA | IgnoreCertDateInvalid is 1 | 4 = 5, which is stored in
        /// SecurityFlags.
        /// </summary>
        [Obsolete("廃止されます。", false)]
        [NativeType]
        public enum Security {
            IgnoreUnknownCA = 1,
            IgnoreCertCnInvalid = 2,
            IgnoreCertDateInvalid = 4,
            IgnoreCertWrongUsage = 8,
            AllowRejectedCert = 16,
            IgnoreValidationCache = 32
        }

        /// <summary>
        /// Connection settings held natively. Keepalive, UserAgent, ProxyServer, SecurityFlags and
        /// Timeout are all read-write.
        /// </summary>
        public extern bool Keepalive { get; set; }
        public extern ulong ReceiveDataMaxSize { get; set; }
        public extern string UserAgent { get; set; }
        public extern string ProxyServer { get; set; }
        /// <summary>
        /// Bit set built from Security values. Each flag is a distinct power of two so they combine
        /// with OR.
        /// </summary>
        public extern uint SecurityFlags { get; set; }
        public extern uint Timeout { get; set; }
        /// <summary>
        /// Not marked obsolete, unlike terminate and endRequest below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void abort();

        [Obsolete("廃止されます。", false)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void endRequest();

        /// <summary>
        /// Returns the os.http_client policy type, not the nested RedirectPolicy enum, and pairs
        /// with setRedirectPolicy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern os.http_client.RedirectPolicy getRedirectPolicy();

        /// <summary>
        /// Current request entry point, using the os.http_client enums. The deprecated overload
        /// below uses the nested enums.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern os.http_client.Error request( string uri_auth_str, string uri_path_str, os.http_client.Method method, string header_str, BinaryInfo request_data);

        /// <summary>
        /// Takes keepalive as an argument on each call. The current overload has no such parameter,
        /// and the Keepalive property is the remaining setting of that name.
        /// </summary>
        [Obsolete("廃止されます。", false)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern HttpClient.Error request(bool is_keepalive, string uri_authority_str, string uri_path_str, HttpClient.Method method, string header_str, BinaryInfo request_data);

        [Obsolete("廃止されます。", false)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setAffinityMask( uint mask );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setAllowInsecure( bool flag );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setRedirectPolicy( os.http_client.RedirectPolicy policy );

        [Obsolete("廃止されます。", false)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void terminate();
        /// <summary>
        /// Current status flag. Waiting below is the obsolete counterpart.
        /// </summary>
        public extern bool InProgress { get; }
        [Obsolete("廃止されます。", false)]
        public extern bool Waiting { get; }
        [Obsolete("廃止されます。", false)]
        public extern ulong AffinityMask { get; }

        [Obsolete("廃止されます。", false)]
        public extern os.ThreadPriority Priority { get; set; }
        /// <summary>
        /// The obsolete callbacks differ from their OnNtc replacements in signature:
        /// OnReceiveHeader also takes a BinaryInfo, and OnReceiveData takes two.
        /// </summary>
        [Obsolete("廃止されます。", false)]
        public extern void__via_network_utility_HttpClient_ResponseHeader____via_network_utility_BinaryInfo___ OnReceiveHeader { get; set; }
        [Obsolete("廃止されます。", false)]
        public extern void__via_network_utility_BinaryInfo____via_network_utility_BinaryInfo___ OnReceiveData { get; set; }
        [Obsolete("廃止されます。", false)]
        public extern void___ OnSucceed { get; set; }
        [Obsolete("廃止されます。", false)]
        public extern void__s32_ OnFail { get; set; }
        /// <summary>
        /// Receives only the response header, with no payload argument.
        /// </summary>
        public extern void__via_network_utility_HttpClient_ResponseHeader___ OnNtcReceiveHeader { get; set; }
        public extern void__via_network_utility_BinaryInfo___ OnNtcReceiveData { get; set; }
        public extern void___ OnNtcSucceed { get; set; }
        /// <summary>
        /// Failure reports an s32 value. OnNtcComplete and OnNtcRelease below take no arguments.
        /// </summary>
        public extern void__s32_ OnNtcFail { get; set; }
        public extern void___ OnNtcComplete { get; set; }
        public extern void___ OnNtcRelease { get; set; }
    }
}

namespace via.network {

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using via;
    using via.attribute;
    using via.network;
    using via.network.service;
    using via.network.utility;

    /// <summary>
    /// Static entry point for the module. It creates every handle type in this document and exposes
    /// the address and error-display settings.
    /// </summary>
    [NativeType]
    public static class Core {
        public static extern System.Type TypeInfo { get; }
        public static extern bool DisuseShowError { get; set; }
        public static extern int IpAddressNum { get; }
        public static extern int PhysicalAddressNum { get; }
        /// <summary>
        /// Settable selector; IpAddressNum and PhysicalAddressNum report the counts next to it.
        /// </summary>
        public static extern int AddressIndex { get; set; }
        /// <summary>
        /// Receives the Error and a ShowErrorParam carrying the message and button strings.
        /// </summary>
        public static extern void__via_network_Error____via_network_Core_ShowErrorParam___ OnShowError { get; set; }

        [NativeType]
        public class ShowErrorParam {
            public extern string MessageStr { get; set; }
            public extern string ButtonStr { get; set; }
        }

        /// <summary>
        /// Looks up a User by integer id. The User is then passed to newContext.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern User getUser(int user_id);

        /// <summary>
        /// Static query that callers can make before any other Core factory.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool hasInstance();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Achievement newAchievement();

        /// <summary>
        /// The returned Context is the first argument to newRanking, newSession and newStorage, so
        /// it must be created before them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern via.network.service.Context newContext(User user_ptr, ServiceType service_type, via.network.service.Context.Option context_option);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern HttpClient newHttpClient();

        /// <summary>
        /// Untyped form that takes a System.Type and returns the Protocol base type. The generic
        /// overload below calls it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Protocol newProtocol(System.Type typeInfo, via.network.service.Session session_ptr);

        /// <summary>
        /// Typed wrapper around newProtocol. It returns null, not an exception, when the created
        /// protocol is not a T0.
        /// </summary>
        public static T0 newProtocol<T0>(via.network.service.Session session_ptr) where T0 : via.network.Protocol
        {
            // Passes typeof(T0) so the native side knows which type to create. A null result also
            // fails the is check and returns null.
            via.network.Protocol _t0 = newProtocol(typeof(T0), session_ptr);
            #pragma warning disable 467
            // The "is" check guards the cast, so a mismatched native result yields null.
            return _t0 is T0 ? (T0)_t0 : null;
            #pragma warning restore 467
        }

        /// <summary>
        /// The ranking is bound to the given context; ranking_target selects where scores are kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Ranking newRanking(via.network.service.Context context_ptr, via.network.service.Ranking.Target ranking_target);

        /// <summary>
        /// Session creation takes a ServiceType like newContext, along with the Context.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern via.network.service.Session newSession( via.network.service.Context context_ptr, ServiceType service_type);

        /// <summary>
        /// uniq_id identifies the storage owner together with target and type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern via.network.service.Storage newStorage(via.network.service.Context context_ptr, via.network.service.Storage.Target storage_target, via.network.service.Storage.Type storage_type, UniqueId uniq_id);
    }
}
