/*
 * Wraps the runtime-held array of WwiseMotionSwitchParam entries behind IList by routing every
 * list operation through four InternalCall accessors: element get, element set, count get and
 * count set. The nested container holds just a reference to the owning list and reads the count
 * live on each call, so all containers over one list share the same data. Add and Insert grow the
 * count first and write afterwards, while Remove and RemoveAt shift entries left first and shrink
 * afterwards. After each resize the count is read back, and an unchanged value leads to
 * OutOfMemoryException, with any left shift rolled back beforehand.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via {
    namespace wwise {
        [via.attribute.NativeType]
        public class WwiseMotionSwitchParamList
        {
            [MethodImpl(MethodImplOptions.InternalCall), Obsolete("method via::wwise::WwiseMotionSwitchParamList::getMotionSwitchParam() is deprecated. use wrapped property via::wwise.WwiseMotionSwitchParamList.MotionSwitchParam instead.")]
            extern public WwiseMotionSwitchParam getMotionSwitchParam(ulong index);

            [MethodImpl(MethodImplOptions.InternalCall)]
            extern public uint getMotionSwitchParamCount();

            [MethodImpl(MethodImplOptions.InternalCall), Obsolete("method via::wwise::WwiseMotionSwitchParamList::setMotionSwitchParam() is deprecated. use wrapped property via::wwise.WwiseMotionSwitchParamList.MotionSwitchParam instead.")]
            extern public void setMotionSwitchParam(ulong index, WwiseMotionSwitchParam data);

            /// <summary>
            /// Changes the number of slots. The container detects a resize that had no effect by
            /// reading the count back and comparing it with the value from before the call.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            extern public void setMotionSwitchParamCount(uint count);

            ///<summary>
            /// Wrapped getter for <see cref="MotionSwitchParam"/>.
            /// </summary>
            /// <returns>A container that wraps array.</returns>
            public WrappedArrayContainer_MotionSwitchParam MotionSwitchParam
            {
                get
                {
                    // A new, stateless container is returned on every access, so keeping one
                    // container or asking for a new one gives the same view of the live list.
                    return new WrappedArrayContainer_MotionSwitchParam(this);
                }
            }

            ///<summary>
            /// Internal container to wrap MotionSwitchParam's getter and setter and implement IList&lt;WwiseMotionSwitchParam&gt;.
            /// </summary>
            public class WrappedArrayContainer_MotionSwitchParam : IList<WwiseMotionSwitchParam>
            {
                /// <summary>
                /// This reference is the only state the container has.
                /// </summary>
                private WwiseMotionSwitchParamList _object;
                public WrappedArrayContainer_MotionSwitchParam(WwiseMotionSwitchParamList v)
                {
                    this._object = v;
                }
                public IEnumerator<WwiseMotionSwitchParam> GetEnumerator()
                {
                    // The upper bound e is fixed at the start, so changes made to the count while
                    // the loop runs do not move it.
                    for (uint i = 0, e = _object.getMotionSwitchParamCount(); i < e; ++i)
                    {
                        yield return _object.getMotionSwitchParam(i);
                    }
                }
                System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
                {
                    return GetEnumerator();
                }
                public void Add(WwiseMotionSwitchParam item)
                {
                    uint old = _object.getMotionSwitchParamCount();
                    // Adds one slot at the end; with 5 entries the count becomes 6 and the item is
                    // written to index 5.
                    _object.setMotionSwitchParamCount(old + 1);
                    // If the count read back is still the old one, the growth failed and the
                    // method throws before writing anything.
                    if (_object.getMotionSwitchParamCount() == old) throw new OutOfMemoryException();
                    _object.setMotionSwitchParam(old, item);
                }
                public void Clear()
                {
                    uint old = _object.getMotionSwitchParamCount();
                    _object.setMotionSwitchParamCount(0);
                    // An empty list is never treated as a failure; for a non-empty list, an
                    // unchanged count after setting 0 means the clear did not happen.
                    if (old != 0 && _object.getMotionSwitchParamCount() == old) throw new OutOfMemoryException();
                }
                public bool Contains(WwiseMotionSwitchParam item)
                {
                    // True exactly when IndexOf finds an entry that compares == to item.
                    return IndexOf(item) != -1;
                }
                public void CopyTo(WwiseMotionSwitchParam[] dst, int arrayIndex)
                {
                    int i = 0;
                    int c = (int)_object.getMotionSwitchParamCount();
                    // Writes the entries in order into dst starting at arrayIndex. A dst that is
                    // too short makes the array access throw after the earlier entries were
                    // already copied.
                    for (int offset = 0; offset < c; ++offset, ++i)
                    {
                        dst[arrayIndex + i] = _object.getMotionSwitchParam((uint)offset);
                    }
                }
                public bool Remove(WwiseMotionSwitchParam item)
                {
                    uint end = _object.getMotionSwitchParamCount();
                    for (uint i = 0; i < end; ++i)
                    {
                        // The scan stops at the first entry that is == item, so only that one
                        // occurrence is removed.
                        if (item == _object.getMotionSwitchParam(i))
                        {
                            // The argument is kept to refill slot i if shrinking fails.
                            WwiseMotionSwitchParam saved = item;
                            for (uint offset_ = i; offset_ < end; ++offset_)
                            {
                                // Each later entry moves one slot left and the last slot is set to
                                // null. Removing entry 0 from [P, Q] gives [Q, null], and the
                                // count then drops to 1.
                                _object.setMotionSwitchParam(offset_, (offset_ != end - 1 ? _object.getMotionSwitchParam(offset_ + 1) : null));
                            }
                            _object.setMotionSwitchParamCount(end - 1);
                            // A count still equal to end shows that the shrink failed, so the
                            // earlier shift is reversed.
                            if (_object.getMotionSwitchParamCount() == end)
                            {
                                // Walks from the last slot down to i+1, copying each entry from
                                // its left neighbour. In the [P, Q] example, [Q, null] becomes [Q,
                                // Q], then slot 0 gets P back, so the list reads [P, Q] again
                                // before the throw.
                                for (uint offset_ = end - 1; offset_ > i; --offset_)
                                {
                                    _object.setMotionSwitchParam(offset_, _object.getMotionSwitchParam(offset_ - 1));

                                }
                                _object.setMotionSwitchParam(i, saved);
                                throw new OutOfMemoryException();
                            }
                            // The shrink succeeded, so the entry is gone and the remaining entries
                            // are packed with no gap.
                            return true;
                        }
                    }
                    return false;
                }
                public int Count
                {
                    get
                    {
                        // The count is read from the runtime each time rather than stored.
                        return (int)_object.getMotionSwitchParamCount();
                    }
                }
                public bool IsReadOnly
                {
                    get
                    {
                        // Reports the list as writable, since every mutator is supported through
                        // the setters.
                        return false;
                    }
                }
                /// <summary>
                /// Scans linearly from index 0 and returns the first matching position, or -1 if
                /// nothing matches, including on an empty list.
                /// </summary>
                public int IndexOf(WwiseMotionSwitchParam item)
                {
                    uint end = _object.getMotionSwitchParamCount();
                    for (uint offset = 0; offset < end; ++offset)
                    {
                        if (item == _object.getMotionSwitchParam(offset))
                        {
                            return (int)offset;
                        }
                    }
                    return -1;
                }
                public void Insert(int index, WwiseMotionSwitchParam item)
                {
                    uint old = _object.getMotionSwitchParamCount();
                    // The list grows before any shifting, so the slot at the old count exists to
                    // receive the last entry.
                    _object.setMotionSwitchParamCount(old + 1);
                    if (_object.getMotionSwitchParamCount() == old) throw new OutOfMemoryException();
                    // Shifts entries right, from the new last slot down to index+1, so slot index
                    // becomes free. For [A, B, C], inserting X at 0 gives [A, A, B, C] after the
                    // loop and [X, A, B, C] after the write.
                    for (uint offset = old; offset > (uint)index; --offset)
                    {
                        _object.setMotionSwitchParam(offset, _object.getMotionSwitchParam(offset - 1));
                    }
                    _object.setMotionSwitchParam((uint)index, item);
                }
                /// <summary>
                /// Removes the entry at index itself; following entries move left, as in Remove.
                /// </summary>
                public void RemoveAt(int index)
                {
                    uint count = _object.getMotionSwitchParamCount();
                    // The int/uint comparison is done in long, so a negative index cannot slip
                    // through as a large unsigned number.
                    if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                    uint i = (uint)index;
                    // The value at index is captured before the shift overwrites it, so it can be
                    // restored if the shrink fails.
                    WwiseMotionSwitchParam saved = _object.getMotionSwitchParam(i);
                    for (uint offset_ = i; offset_ < count; ++offset_)
                    {
                        // The same left shift as in Remove: the last slot ends up null and every
                        // later entry moves down by one.
                        _object.setMotionSwitchParam(offset_, (offset_ != count - 1 ? _object.getMotionSwitchParam(offset_ + 1) : null));
                    }
                    _object.setMotionSwitchParamCount(count - 1);
                    if (_object.getMotionSwitchParamCount() == count)
                    {
                        // Rebuilds the original order by moving entries right again, then puts the
                        // saved value back at i before throwing.
                        for (uint offset_ = count - 1; offset_ > i; --offset_)
                        {
                            _object.setMotionSwitchParam(offset_, _object.getMotionSwitchParam(offset_ - 1));
                        }
                        _object.setMotionSwitchParam(i, saved);
                        throw new OutOfMemoryException();
                    }
                }

                public WwiseMotionSwitchParam this[int index]
                {
                    get
                    {
                        uint count = _object.getMotionSwitchParamCount();
                        // Rejects negative and too-large indexes before the cast to uint, and
                        // reads the count fresh on every access.
                        if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                        return _object.getMotionSwitchParam((uint)index);
                    }

                    set
                    {
                        uint count = _object.getMotionSwitchParamCount();
                        // Only an existing slot can be overwritten; the count stays the same, so
                        // index Count throws instead of growing the list.
                        if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                        _object.setMotionSwitchParam((uint)index, value);
                    }
                }
            }

        }
    }
}
