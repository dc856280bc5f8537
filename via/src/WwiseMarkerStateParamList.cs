/*
 * Presents a runtime-held array of WwiseMarkerStateParam entries as a standard IList through a
 * nested wrapper that keeps no state of its own. The four InternalCall methods read and write
 * single elements and the element count. Every list operation in the container is built from those
 * four calls and reads the count afresh each time. Growing and shrinking go through
 * setMarkerStateParamCount, and the container then reads the count back to see whether the change
 * took effect, throwing OutOfMemoryException when it did not. Removal shifts later entries left
 * before shrinking and shifts them back if the shrink fails, so the list is left as it was.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via {
    namespace wwise {
        [via.attribute.NativeType]
        public class WwiseMarkerStateParamList
        {
            [MethodImpl(MethodImplOptions.InternalCall), Obsolete("method via::wwise::WwiseMarkerStateParamList::getMarkerStateParam() is deprecated. use wrapped property via::wwise.WwiseMarkerStateParamList.MarkerStateParam instead.")]
            extern public WwiseMarkerStateParam getMarkerStateParam(ulong index);

            [MethodImpl(MethodImplOptions.InternalCall)]
            extern public uint getMarkerStateParamCount();

            [MethodImpl(MethodImplOptions.InternalCall), Obsolete("method via::wwise::WwiseMarkerStateParamList::setMarkerStateParam() is deprecated. use wrapped property via::wwise.WwiseMarkerStateParamList.MarkerStateParam instead.")]
            extern public void setMarkerStateParam(ulong index, WwiseMarkerStateParam data);

            /// <summary>
            /// Resizes the array. Container methods compare the count read back after this call
            /// with the old count to find out whether the resize happened.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            extern public void setMarkerStateParamCount(uint count);

            ///<summary>
            /// Wrapped getter for <see cref="MarkerStateParam"/>.
            /// </summary>
            /// <returns>A container that wraps array.</returns>
            public WrappedArrayContainer_MarkerStateParam MarkerStateParam
            {
                get
                {
                    // Each access builds a new container that holds only a reference to this list,
                    // so two containers over one list see each other's changes and nothing is
                    // cached.
                    return new WrappedArrayContainer_MarkerStateParam(this);
                }
            }

            ///<summary>
            /// Internal container to wrap MarkerStateParam's getter and setter and implement IList&lt;WwiseMarkerStateParam&gt;.
            /// </summary>
            public class WrappedArrayContainer_MarkerStateParam : IList<WwiseMarkerStateParam>
            {
                /// <summary>
                /// This is the container's only state; every operation reads and writes through it.
                /// </summary>
                private WwiseMarkerStateParamList _object;
                public WrappedArrayContainer_MarkerStateParam(WwiseMarkerStateParamList v)
                {
                    this._object = v;
                }
                public IEnumerator<WwiseMarkerStateParam> GetEnumerator()
                {
                    // The count is read once when enumeration starts, so entries added during the
                    // loop are not visited, and after a removal the loop still asks for indexes up
                    // to the old count.
                    for (uint i = 0, e = _object.getMarkerStateParamCount(); i < e; ++i)
                    {
                        yield return _object.getMarkerStateParam(i);
                    }
                }
                System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
                {
                    return GetEnumerator();
                }
                public void Add(WwiseMarkerStateParam item)
                {
                    uint old = _object.getMarkerStateParamCount();
                    // Grows the list by one slot, and the new slot's index is the old count: a
                    // count of 3 becomes 4 and the item lands at index 3.
                    _object.setMarkerStateParamCount(old + 1);
                    // An unchanged count means the growth did not take effect, so the item is
                    // never written and the list stays as it was.
                    if (_object.getMarkerStateParamCount() == old) throw new OutOfMemoryException();
                    _object.setMarkerStateParam(old, item);
                }
                public void Clear()
                {
                    uint old = _object.getMarkerStateParamCount();
                    _object.setMarkerStateParamCount(0);
                    // Clearing an already empty list never throws; otherwise a count still equal
                    // to the old one means the shrink failed.
                    if (old != 0 && _object.getMarkerStateParamCount() == old) throw new OutOfMemoryException();
                }
                public bool Contains(WwiseMarkerStateParam item)
                {
                    // Uses the same == test as IndexOf, so it is true exactly when IndexOf finds a
                    // match.
                    return IndexOf(item) != -1;
                }
                public void CopyTo(WwiseMarkerStateParam[] dst, int arrayIndex)
                {
                    int i = 0;
                    int c = (int)_object.getMarkerStateParamCount();
                    // Copies the entries in order into dst from arrayIndex on. If dst is too
                    // short, the array's own bounds check throws partway through, after the
                    // earlier entries have already been written.
                    for (int offset = 0; offset < c; ++offset, ++i)
                    {
                        dst[arrayIndex + i] = _object.getMarkerStateParam((uint)offset);
                    }
                }
                public bool Remove(WwiseMarkerStateParam item)
                {
                    uint end = _object.getMarkerStateParamCount();
                    for (uint i = 0; i < end; ++i)
                    {
                        // Only the first entry that compares equal with == is removed; later
                        // duplicates stay.
                        if (item == _object.getMarkerStateParam(i))
                        {
                            // Keeps the argument, which compared equal to the stored entry, so
                            // slot i can be refilled if the shrink fails.
                            WwiseMarkerStateParam saved = item;
                            // Moves each later entry one slot left and writes null into the last
                            // slot. For example, removing B from [A, B, C] gives [A, C, null]
                            // before the count is cut to 2.
                            for (uint offset_ = i; offset_ < end; ++offset_)
                            {
                                _object.setMarkerStateParam(offset_, (offset_ != end - 1 ? _object.getMarkerStateParam(offset_ + 1) : null));
                            }
                            _object.setMarkerStateParamCount(end - 1);
                            // If the count still equals end, the shrink did not happen and the
                            // left shift must be undone before throwing.
                            if (_object.getMarkerStateParamCount() == end)
                            {
                                // Moves entries back right, from the last slot down to i+1,
                                // turning [A, C, null] into [A, C, C]. Slot i then gets the saved
                                // value, which restores [A, B, C].
                                for (uint offset_ = end - 1; offset_ > i; --offset_)
                                {
                                    _object.setMarkerStateParam(offset_, _object.getMarkerStateParam(offset_ - 1));

                                }
                                _object.setMarkerStateParam(i, saved);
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
                        // Reads the live count on each access.
                        return (int)_object.getMarkerStateParamCount();
                    }
                }
                public bool IsReadOnly
                {
                    get
                    {
                        // Always false, because every IList mutator is backed by the count and
                        // element setters.
                        return false;
                    }
                }
                /// <summary>
                /// Scans linearly from index 0 and returns the first position whose entry is ==
                /// item, or -1 when none is, which includes the empty list.
                /// </summary>
                public int IndexOf(WwiseMarkerStateParam item)
                {
                    uint end = _object.getMarkerStateParamCount();
                    for (uint offset = 0; offset < end; ++offset)
                    {
                        if (item == _object.getMarkerStateParam(offset))
                        {
                            return (int)offset;
                        }
                    }
                    return -1;
                }
                public void Insert(int index, WwiseMarkerStateParam item)
                {
                    // When index equals the old count, the shift loop does not run and the item
                    // goes into the new last slot, just as Add does.
                    uint old = _object.getMarkerStateParamCount();
                    _object.setMarkerStateParamCount(old + 1);
                    if (_object.getMarkerStateParamCount() == old) throw new OutOfMemoryException();
                    // Shifts entries right, from the new last slot down to index+1, opening a gap
                    // at index. Inserting X at 1 into [A, B]: after growth slot 2 gets B, then
                    // slot 1 gets X, giving [A, X, B].
                    for (uint offset = old; offset > (uint)index; --offset)
                    {
                        _object.setMarkerStateParam(offset, _object.getMarkerStateParam(offset - 1));
                    }
                    _object.setMarkerStateParam((uint)index, item);
                }
                /// <summary>
                /// Takes out the entry at index itself, even with duplicates; the rest shift left.
                /// </summary>
                public void RemoveAt(int index)
                {
                    uint count = _object.getMarkerStateParamCount();
                    // Comparing the int index with the uint count promotes both to long, so the
                    // upper bound is exact and a negative index fails the first test.
                    if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                    uint i = (uint)index;
                    // Read before the left shift overwrites it, so a failed shrink can put it
                    // back.
                    WwiseMarkerStateParam saved = _object.getMarkerStateParam(i);
                    for (uint offset_ = i; offset_ < count; ++offset_)
                    {
                        _object.setMarkerStateParam(offset_, (offset_ != count - 1 ? _object.getMarkerStateParam(offset_ + 1) : null));
                    }
                    _object.setMarkerStateParamCount(count - 1);
                    if (_object.getMarkerStateParamCount() == count)
                    {
                        // Undoes the left shift after a failed shrink, so the list keeps its
                        // original order before the exception.
                        for (uint offset_ = count - 1; offset_ > i; --offset_)
                        {
                            _object.setMarkerStateParam(offset_, _object.getMarkerStateParam(offset_ - 1));
                        }
                        _object.setMarkerStateParam(i, saved);
                        throw new OutOfMemoryException();
                    }
                }

                public WwiseMarkerStateParam this[int index]
                {
                    get
                    {
                        uint count = _object.getMarkerStateParamCount();
                        // Bounds are checked against the live count before the cast to uint, so a
                        // negative index fails here instead of wrapping to a large unsigned value.
                        if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                        return _object.getMarkerStateParam((uint)index);
                    }

                    set
                    {
                        uint count = _object.getMarkerStateParamCount();
                        // The count does not change on a set, so an index equal to Count is
                        // rejected rather than appended.
                        if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                        _object.setMarkerStateParam((uint)index, value);
                    }
                }
            }

        }
    }
}
