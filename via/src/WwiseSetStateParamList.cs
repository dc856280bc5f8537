/*
 * Exposes the runtime's array of WwiseSetStateParam entries as an IList<WwiseSetStateParam>
 * through a nested wrapper built entirely on four InternalCall methods for element access and
 * element count. The wrapper stores only the owning list, so each operation works on the live data
 * and reads the count afresh. Insertions grow the count and then write or shift, while removals
 * shift left, null the last slot and then shrink. A count that does not change as asked raises
 * OutOfMemoryException, and removals first restore the entries they moved.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via {
    namespace wwise {
        [via.attribute.NativeType]
        public class WwiseSetStateParamList
        {
            [MethodImpl(MethodImplOptions.InternalCall), Obsolete("method via::wwise::WwiseSetStateParamList::getSetStateParam() is deprecated. use wrapped property via::wwise.WwiseSetStateParamList.SetStateParam instead.")]
            extern public WwiseSetStateParam getSetStateParam(ulong index);

            [MethodImpl(MethodImplOptions.InternalCall)]
            extern public uint getSetStateParamCount();

            [MethodImpl(MethodImplOptions.InternalCall), Obsolete("method via::wwise::WwiseSetStateParamList::setSetStateParam() is deprecated. use wrapped property via::wwise.WwiseSetStateParamList.SetStateParam instead.")]
            extern public void setSetStateParam(ulong index, WwiseSetStateParam data);

            /// <summary>
            /// Sets the number of slots; container methods read the count back afterwards to
            /// confirm the new size.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            extern public void setSetStateParamCount(uint count);

            ///<summary>
            /// Wrapped getter for <see cref="SetStateParam"/>.
            /// </summary>
            /// <returns>A container that wraps array.</returns>
            public WrappedArrayContainer_SetStateParam SetStateParam
            {
                get
                {
                    // Returns a new container every time, and each one reflects the same
                    // underlying list.
                    return new WrappedArrayContainer_SetStateParam(this);
                }
            }

            ///<summary>
            /// Internal container to wrap SetStateParam's getter and setter and implement IList&lt;WwiseSetStateParam&gt;.
            /// </summary>
            public class WrappedArrayContainer_SetStateParam : IList<WwiseSetStateParam>
            {
                /// <summary>
                /// The wrapped list, the container's only field.
                /// </summary>
                private WwiseSetStateParamList _object;
                public WrappedArrayContainer_SetStateParam(WwiseSetStateParamList v)
                {
                    this._object = v;
                }
                public IEnumerator<WwiseSetStateParam> GetEnumerator()
                {
                    // The count is taken once at the start, so the loop's range is fixed even if
                    // the list is resized while it runs.
                    for (uint i = 0, e = _object.getSetStateParamCount(); i < e; ++i)
                    {
                        yield return _object.getSetStateParam(i);
                    }
                }
                System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
                {
                    return GetEnumerator();
                }
                public void Add(WwiseSetStateParam item)
                {
                    uint old = _object.getSetStateParamCount();
                    // The new slot sits at index old; a count of 0 becomes 1 and the item is
                    // written at index 0.
                    _object.setSetStateParamCount(old + 1);
                    // If the count did not move, nothing is written and the method throws.
                    if (_object.getSetStateParamCount() == old) throw new OutOfMemoryException();
                    _object.setSetStateParam(old, item);
                }
                public void Clear()
                {
                    uint old = _object.getSetStateParamCount();
                    _object.setSetStateParamCount(0);
                    // Success is judged by the result: any count other than zero after the reset
                    // throws, whatever the count was before.
                    if (_object.getSetStateParamCount() != 0) throw new OutOfMemoryException();
                }
                public bool Contains(WwiseSetStateParam item)
                {
                    // Delegates to IndexOf, so it shares its == comparison and first-match scan.
                    return IndexOf(item) != -1;
                }
                public void CopyTo(WwiseSetStateParam[] dst, int arrayIndex)
                {
                    int i = 0;
                    int c = (int)_object.getSetStateParamCount();
                    // Copies the entries in order from dst[arrayIndex] onward. If dst runs out of
                    // room, the array indexer throws after the earlier entries were written.
                    for (int offset = 0; offset < c; ++offset, ++i)
                    {
                        dst[arrayIndex + i] = _object.getSetStateParam((uint)offset);
                    }
                }
                public bool Remove(WwiseSetStateParam item)
                {
                    uint end = _object.getSetStateParamCount();
                    for (uint i = 0; i < end; ++i)
                    {
                        // Removes only the first entry that compares == to item, so any later
                        // duplicates stay in the list.
                        if (item == _object.getSetStateParam(i))
                        {
                            // The argument is held so it can be written back into slot i on
                            // rollback.
                            WwiseSetStateParam saved = item;
                            for (uint offset_ = i; offset_ < end; ++offset_)
                            {
                                // Shifts each later entry left and nulls the last slot: removing
                                // S1 from [S0, S1, S2, S3] gives [S0, S2, S3, null].
                                _object.setSetStateParam(offset_, (offset_ != end - 1 ? _object.getSetStateParam(offset_ + 1) : null));
                            }
                            _object.setSetStateParamCount(end - 1);
                            // A count still equal to end means the shrink was refused, so the
                            // shift is reversed.
                            if (_object.getSetStateParamCount() == end)
                            {
                                // Walks down from end-1 to i+1 and copies each left neighbour
                                // right, turning [S0, S2, S3, null] into [S0, S2, S2, S3]. Writing
                                // the saved value into slot 1 then restores [S0, S1, S2, S3].
                                for (uint offset_ = end - 1; offset_ > i; --offset_)
                                {
                                    _object.setSetStateParam(offset_, _object.getSetStateParam(offset_ - 1));

                                }
                                _object.setSetStateParam(i, saved);
                                throw new OutOfMemoryException();
                            }
                            return true;
                        }
                    }
                    return false;
                }
                public int Count
                {
                    get
                    {
                        // Reads the live count each time.
                        return (int)_object.getSetStateParamCount();
                    }
                }
                public bool IsReadOnly
                {
                    get
                    {
                        // Always false; every mutator is supported through the setters.
                        return false;
                    }
                }
                /// <summary>
                /// Scans linearly and returns the first index whose entry is == item, or -1 when
                /// there is none, including when the list is empty.
                /// </summary>
                public int IndexOf(WwiseSetStateParam item)
                {
                    uint end = _object.getSetStateParamCount();
                    for (uint offset = 0; offset < end; ++offset)
                    {
                        if (item == _object.getSetStateParam(offset))
                        {
                            return (int)offset;
                        }
                    }
                    return -1;
                }
                public void Insert(int index, WwiseSetStateParam item)
                {
                    uint old = _object.getSetStateParamCount();
                    _object.setSetStateParamCount(old + 1);
                    // Grow first, so the shift below has a free slot at the end.
                    if (_object.getSetStateParamCount() == old) throw new OutOfMemoryException();
                    // Shifts right from index old down to index+1. Inserting at index old skips
                    // the loop, which makes it behave like Add.
                    for (uint offset = old; offset > (uint)index; --offset)
                    {
                        _object.setSetStateParam(offset, _object.getSetStateParam(offset - 1));
                    }
                    _object.setSetStateParam((uint)index, item);
                }
                /// <summary>
                /// Removes the entry at index itself; later entries move left one slot, as in Remove.
                /// </summary>
                public void RemoveAt(int index)
                {
                    uint count = _object.getSetStateParamCount();
                    // Because int is compared with uint in long, both the negative check and the
                    // upper bound test the real values.
                    if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                    uint i = (uint)index;
                    // Captured before the left shift overwrites it, so rollback can restore it.
                    WwiseSetStateParam saved = _object.getSetStateParam(i);
                    for (uint offset_ = i; offset_ < count; ++offset_)
                    {
                        _object.setSetStateParam(offset_, (offset_ != count - 1 ? _object.getSetStateParam(offset_ + 1) : null));
                    }
                    _object.setSetStateParamCount(count - 1);
                    if (_object.getSetStateParamCount() == count)
                    {
                        // Undoes the left shift when the count did not drop, then restores the
                        // saved entry at i before throwing.
                        for (uint offset_ = count - 1; offset_ > i; --offset_)
                        {
                            _object.setSetStateParam(offset_, _object.getSetStateParam(offset_ - 1));
                        }
                        _object.setSetStateParam(i, saved);
                        throw new OutOfMemoryException();
                    }
                }

                public WwiseSetStateParam this[int index]
                {
                    get
                    {
                        uint count = _object.getSetStateParamCount();
                        // The index is validated against the current count before it is cast to
                        // uint.
                        if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                        return _object.getSetStateParam((uint)index);
                    }

                    set
                    {
                        uint count = _object.getSetStateParamCount();
                        // Writes over an existing slot only; the count is unchanged, so index
                        // Count throws rather than appending.
                        if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                        _object.setSetStateParam((uint)index, value);
                    }
                }
            }

        }
    }
}
