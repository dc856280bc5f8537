/*
 * Gives IList access to the runtime-held array of WwiseSpaceDeterminationFeatureParam entries. The
 * four InternalCall methods get and set one element by index and get and set the element count.
 * The nested container implements every list operation with those calls, keeps only a reference to
 * the owning list and reads the count live on each call. Any count change is verified by reading
 * the count back, and an unchanged count raises OutOfMemoryException. Removals undo their left
 * shift before throwing, so the list is left as it was. Element get and set are marked obsolete in
 * favour of the container, while the two count methods are not.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via {
    namespace wwise {
        [via.attribute.NativeType]
        public class WwiseSpaceDeterminationFeatureParamList
        {
            /// <summary>
            /// Direct element read by index. The container's indexer checks the index against the
            /// count before calling this, while direct calls do no such check in the code shown
            /// here.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall), Obsolete("method via::wwise::WwiseSpaceDeterminationFeatureParamList::getSpaceDeterminationFeatureParam() is deprecated. use wrapped property via::wwise.WwiseSpaceDeterminationFeatureParamList.SpaceDeterminationFeatureParam instead.")]
            extern public WwiseSpaceDeterminationFeatureParam getSpaceDeterminationFeatureParam(ulong index);

            [MethodImpl(MethodImplOptions.InternalCall)]
            extern public uint getSpaceDeterminationFeatureParamCount();

            [MethodImpl(MethodImplOptions.InternalCall), Obsolete("method via::wwise::WwiseSpaceDeterminationFeatureParamList::setSpaceDeterminationFeatureParam() is deprecated. use wrapped property via::wwise.WwiseSpaceDeterminationFeatureParamList.SpaceDeterminationFeatureParam instead.")]
            extern public void setSpaceDeterminationFeatureParam(ulong index, WwiseSpaceDeterminationFeatureParam data);

            /// <summary>
            /// Resizes the array. Add, Insert, Clear, Remove and RemoveAt all read the count back
            /// after this call to see whether the resize took effect.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            extern public void setSpaceDeterminationFeatureParamCount(uint count);

            ///<summary>
            /// Wrapped getter for <see cref="SpaceDeterminationFeatureParam"/>.
            /// </summary>
            /// <returns>A container that wraps array.</returns>
            public WrappedArrayContainer_SpaceDeterminationFeatureParam SpaceDeterminationFeatureParam
            {
                get
                {
                    // A new container is created on each access; because it holds only a reference
                    // to this list, every container observes the same live entries.
                    return new WrappedArrayContainer_SpaceDeterminationFeatureParam(this);
                }
            }

            ///<summary>
            /// Internal container to wrap SpaceDeterminationFeatureParam's getter and setter and implement IList&lt;WwiseSpaceDeterminationFeatureParam&gt;.
            /// </summary>
            public class WrappedArrayContainer_SpaceDeterminationFeatureParam : IList<WwiseSpaceDeterminationFeatureParam>
            {
                /// <summary>
                /// The container's single field; nothing about the list is copied or cached.
                /// </summary>
                private WwiseSpaceDeterminationFeatureParamList _object;
                public WrappedArrayContainer_SpaceDeterminationFeatureParam(WwiseSpaceDeterminationFeatureParamList v)
                {
                    this._object = v;
                }
                public IEnumerator<WwiseSpaceDeterminationFeatureParam> GetEnumerator()
                {
                    // The count is sampled once at the start of enumeration, so entries appended
                    // during the loop are not reached, and after a removal the loop still requests
                    // indexes up to the original count.
                    for (uint i = 0, e = _object.getSpaceDeterminationFeatureParamCount(); i < e; ++i)
                    {
                        yield return _object.getSpaceDeterminationFeatureParam(i);
                    }
                }
                /// <summary>
                /// The non-generic enumerator simply returns the generic one.
                /// </summary>
                System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
                {
                    return GetEnumerator();
                }
                public void Add(WwiseSpaceDeterminationFeatureParam item)
                {
                    uint old = _object.getSpaceDeterminationFeatureParamCount();
                    // Asks for one more slot; the new slot's index equals the old count, for
                    // example 2 becomes 3 and the item is stored at index 2.
                    _object.setSpaceDeterminationFeatureParamCount(old + 1);
                    // An unchanged count means no slot was added, so the method throws before
                    // writing anything.
                    if (_object.getSpaceDeterminationFeatureParamCount() == old) throw new OutOfMemoryException();
                    _object.setSpaceDeterminationFeatureParam(old, item);
                }
                public void Clear()
                {
                    uint old = _object.getSpaceDeterminationFeatureParamCount();
                    _object.setSpaceDeterminationFeatureParamCount(0);
                    // An empty list clears without error; for a non-empty list, a count still
                    // equal to the old value means the reset to zero did not happen.
                    if (old != 0 && _object.getSpaceDeterminationFeatureParamCount() == old) throw new OutOfMemoryException();
                }
                public bool Contains(WwiseSpaceDeterminationFeatureParam item)
                {
                    // Returns true when IndexOf finds a match, so the same == test and first-match
                    // scan apply.
                    return IndexOf(item) != -1;
                }
                public void CopyTo(WwiseSpaceDeterminationFeatureParam[] dst, int arrayIndex)
                {
                    int i = 0;
                    int c = (int)_object.getSpaceDeterminationFeatureParamCount();
                    // Copies each entry in order into dst starting at arrayIndex. If the
                    // destination is too small, the array bounds check throws midway, leaving the
                    // entries already copied in place.
                    for (int offset = 0; offset < c; ++offset, ++i)
                    {
                        dst[arrayIndex + i] = _object.getSpaceDeterminationFeatureParam((uint)offset);
                    }
                }
                public bool Remove(WwiseSpaceDeterminationFeatureParam item)
                {
                    uint end = _object.getSpaceDeterminationFeatureParamCount();
                    for (uint i = 0; i < end; ++i)
                    {
                        // The first entry that is == item is the one removed; any later duplicates
                        // are left alone.
                        if (item == _object.getSpaceDeterminationFeatureParam(i))
                        {
                            // Stores the argument so it can be written back into slot i if
                            // shrinking fails.
                            WwiseSpaceDeterminationFeatureParam saved = item;
                            for (uint offset_ = i; offset_ < end; ++offset_)
                            {
                                // Shifts every later entry one slot left and writes null into the
                                // last slot. With [F0, F1, F2] and a match at 0, the result is
                                // [F1, F2, null], and the count is then set to 2.
                                _object.setSpaceDeterminationFeatureParam(offset_, (offset_ != end - 1 ? _object.getSpaceDeterminationFeatureParam(offset_ + 1) : null));
                            }
                            _object.setSpaceDeterminationFeatureParamCount(end - 1);
                            // The count still reading end means the shrink failed, so the shift is
                            // undone before the exception.
                            if (_object.getSpaceDeterminationFeatureParamCount() == end)
                            {
                                // Copies entries back right, from slot end-1 down to i+1: [F1, F2,
                                // null] becomes [F1, F1, F2]. Slot 0 then receives the saved
                                // value, restoring [F0, F1, F2].
                                for (uint offset_ = end - 1; offset_ > i; --offset_)
                                {
                                    _object.setSpaceDeterminationFeatureParam(offset_, _object.getSpaceDeterminationFeatureParam(offset_ - 1));

                                }
                                _object.setSpaceDeterminationFeatureParam(i, saved);
                                throw new OutOfMemoryException();
                            }
                            // True only after the shrink succeeds, which leaves the remaining
                            // entries packed with no gap.
                            return true;
                        }
                    }
                    return false;
                }
                public int Count
                {
                    get
                    {
                        // Read from the runtime on each call rather than cached.
                        return (int)_object.getSpaceDeterminationFeatureParamCount();
                    }
                }
                public bool IsReadOnly
                {
                    get
                    {
                        // Always false, because every IList mutator is backed by the element and
                        // count setters.
                        return false;
                    }
                }
                /// <summary>
                /// Scans linearly from the start and returns the first index whose entry is ==
                /// item, or -1 when nothing matches, including on an empty list.
                /// </summary>
                public int IndexOf(WwiseSpaceDeterminationFeatureParam item)
                {
                    uint end = _object.getSpaceDeterminationFeatureParamCount();
                    for (uint offset = 0; offset < end; ++offset)
                    {
                        if (item == _object.getSpaceDeterminationFeatureParam(offset))
                        {
                            return (int)offset;
                        }
                    }
                    return -1;
                }
                public void Insert(int index, WwiseSpaceDeterminationFeatureParam item)
                {
                    uint old = _object.getSpaceDeterminationFeatureParamCount();
                    // Growing comes first, so the rightward shift below has a slot at index old to
                    // move into.
                    _object.setSpaceDeterminationFeatureParamCount(old + 1);
                    if (_object.getSpaceDeterminationFeatureParamCount() == old) throw new OutOfMemoryException();
                    // Moves entries right, from the new last slot down to index+1. Inserting Y at
                    // 1 into [F0, F1] gives [F0, F1, F1] after the loop and [F0, Y, F1] after the
                    // write.
                    for (uint offset = old; offset > (uint)index; --offset)
                    {
                        _object.setSpaceDeterminationFeatureParam(offset, _object.getSpaceDeterminationFeatureParam(offset - 1));
                    }
                    _object.setSpaceDeterminationFeatureParam((uint)index, item);
                }
                /// <summary>
                /// Takes out the entry at index itself; later entries shift left, as in Remove.
                /// </summary>
                public void RemoveAt(int index)
                {
                    uint count = _object.getSpaceDeterminationFeatureParamCount();
                    // The int index and uint count are compared as long, so a negative index is
                    // rejected rather than being wrapped into a large unsigned value.
                    if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                    uint i = (uint)index;
                    // Read before the left shift overwrites it, so a failed shrink can restore it.
                    WwiseSpaceDeterminationFeatureParam saved = _object.getSpaceDeterminationFeatureParam(i);
                    for (uint offset_ = i; offset_ < count; ++offset_)
                    {
                        _object.setSpaceDeterminationFeatureParam(offset_, (offset_ != count - 1 ? _object.getSpaceDeterminationFeatureParam(offset_ + 1) : null));
                    }
                    _object.setSpaceDeterminationFeatureParamCount(count - 1);
                    // If the count did not drop, the shift is reversed entry by entry and the
                    // saved value goes back into slot i before the throw.
                    if (_object.getSpaceDeterminationFeatureParamCount() == count)
                    {
                        for (uint offset_ = count - 1; offset_ > i; --offset_)
                        {
                            _object.setSpaceDeterminationFeatureParam(offset_, _object.getSpaceDeterminationFeatureParam(offset_ - 1));
                        }
                        _object.setSpaceDeterminationFeatureParam(i, saved);
                        throw new OutOfMemoryException();
                    }
                }

                public WwiseSpaceDeterminationFeatureParam this[int index]
                {
                    get
                    {
                        uint count = _object.getSpaceDeterminationFeatureParamCount();
                        // Validates the index against the current count before the cast to uint,
                        // so out-of-range indexes throw ArgumentOutOfRangeException.
                        if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                        return _object.getSpaceDeterminationFeatureParam((uint)index);
                    }

                    set
                    {
                        uint count = _object.getSpaceDeterminationFeatureParamCount();
                        // Replaces an existing entry only; the count is not changed, so an index
                        // equal to Count throws instead of growing the list.
                        if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                        _object.setSpaceDeterminationFeatureParam((uint)index, value);
                    }
                }
            }

        }
    }
}
