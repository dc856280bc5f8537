/*
 * Presents the native WwiseSwitchParam array held by WwiseSwitchParamList as a mutable IList.
 * Every wrapper call turns into native count and slot calls on the owning list, read fresh each
 * time, so nothing is cached between calls. Growing and shrinking take two steps: set the count,
 * then read it back and treat no change as a failed allocation. Removal moves later entries down
 * before shrinking and restores them if the shrink is refused.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System;

namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseSwitchParamList
    {
        [Obsolete("method via::wwise::WwiseSwitchParamList::getSwitchParam() is deprecated. use wrapped property via::wwise.WwiseSwitchParamList.SwitchParam instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.wwise.WwiseSwitchParam getSwitchParam(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getSwitchParamCount();

        [Obsolete("method via::wwise::WwiseSwitchParamList::setSwitchParam() is deprecated. use wrapped property via::wwise.WwiseSwitchParamList.SwitchParam instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setSwitchParam(ulong index, via.wwise.WwiseSwitchParam data);

        /// <summary>
        /// The resizing wrapper members pass the wanted count here and judge success only by what
        /// getSwitchParamCount returns afterward.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setSwitchParamCount(uint count);

        public WrappedArrayContainer_SwitchParam SwitchParam
        {
            get
            {
                // A new wrapper per read is enough because it stores nothing but this reference.
                return new WrappedArrayContainer_SwitchParam(this);
            }
        }

        /// <summary>
        /// Entries shift one slot per native get and set pair, so Insert, Remove and RemoveAt cost
        /// time proportional to the number of entries after the position.
        /// </summary>
        public class WrappedArrayContainer_SwitchParam : IList<via.wwise.WwiseSwitchParam>
        {
            private WwiseSwitchParamList _object;

            public WrappedArrayContainer_SwitchParam(WwiseSwitchParamList v)
            {
                this._object = v;
            }

            // Provides an enumerator for IEnumerable.
            public IEnumerator<via.wwise.WwiseSwitchParam> GetEnumerator()
            {
                // Only the count is taken up front, at the first MoveNext; each entry is fetched
                // live as the loop reaches it.
                int count = (int)_object.getSwitchParamCount();
                for (int i = 0; i < count; i++)
                {
                    yield return _object.getSwitchParam((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(WwiseSwitchParam item)
            {
                var oldCount = (int)_object.getSwitchParamCount();
                // Growth must precede the write because slot oldCount is outside the old range;
                // for an empty list the count goes from 0 to 1 and the item lands at 0.
                _object.setSwitchParamCount((uint)(oldCount + 1));

                var newCount = (int)_object.getSwitchParamCount();
                // No slot has been touched yet, so a refused grow leaves the list exactly as
                // before.
                if (newCount == oldCount)
                {
                    throw new OutOfMemoryException();
                }

                _object.setSwitchParam((ulong)oldCount, item);
            }

            public void Clear()
            {
                var oldCount = (int)_object.getSwitchParamCount();
                _object.setSwitchParamCount(0);

                var newCount = (int)_object.getSwitchParamCount();
                // Clearing an empty list leaves the count at 0, so a failure is only reported when
                // there were entries to drop.
                if (oldCount != 0 && newCount == oldCount)
                {
                    throw new OutOfMemoryException();
                }
            }

            public bool Contains(WwiseSwitchParam item)
            {
                return IndexOf(item) != -1;
            }

            public void CopyTo(WwiseSwitchParam[] dst, int arrayIndex)
            {
                int j = 0;
                // Writes Count entries into dst from arrayIndex in list order; dst must be long
                // enough for all of them.
                var count = (int)_object.getSwitchParamCount();
                for (int i = 0; i < count; i++, j++)
                {
                    dst[arrayIndex + j] = _object.getSwitchParam((ulong)i);
                }
            }

            public bool Remove(WwiseSwitchParam item)
            {
                var count = (int)_object.getSwitchParamCount();
                for (int i = 0; i < count; i++)
                {
                    // Uses == and stops at the first match, so of two equal entries only the
                    // earlier one is removed.
                    if (item == _object.getSwitchParam((ulong)i))
                    {
                        // Remove the value and swap everything down before it.
                        var itemOld = item;
                        for (int j = i; j < count; j++)
                        {
                            _object.setSwitchParam((ulong)j, j == count - 1 ? null : _object.getSwitchParam((ulong)(j + 1)));
                        }
                        // Example with [A,B,C,D] removing C: slot 2 = D, slot 3 = null, then the
                        // count is set to 3, leaving [A,B,D].
                        _object.setSwitchParamCount((uint)(count - 1));

                        var newCount = (int)_object.getSwitchParamCount();
                        // When the count held, the rollback moves D back to slot 3 and puts C at
                        // slot 2, restoring [A,B,C,D] before throwing.
                        if (newCount == count)
                        {
                            // Undo the above; this moves all of the values to the right by 1.
                            for (int j = count - 2; j >= i; j--)
                                _object.setSwitchParam((ulong)(j + 1), _object.getSwitchParam((ulong)j));

                            // Reinsert the removed item.
                            _object.setSwitchParam((ulong)i, itemOld);
                            throw new OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public Int32 Count { get { return (int)_object.getSwitchParamCount(); } }

            public bool IsReadOnly { get { return false; } }

            public int IndexOf(WwiseSwitchParam item)
            {
                var count = (int)_object.getSwitchParamCount();
                for (int i = 0; i < count; i++)
                {
                    if (item == _object.getSwitchParam((ulong)i))
                    {
                        return i;
                    }
                }
                return -1;
            }

            public void Insert(Int32 index, WwiseSwitchParam item)
            {
                var oldCount = (int)_object.getSwitchParamCount();
                // Insert(Count, item) appends: the shift loop starts at oldCount - 1, which is
                // below index, so it runs zero times.
                _object.setSwitchParamCount((uint)(oldCount + 1));

                var newCount = (int)_object.getSwitchParamCount();
                if (newCount == oldCount)
                {
                    throw new OutOfMemoryException();
                }

                // Move all of the values down by one.
                for (int i = oldCount - 1; i >= index; i--)
                    _object.setSwitchParam((ulong)(i + 1), _object.getSwitchParam((ulong)i));

                // Set the value.
                _object.setSwitchParam((ulong)index, item);
            }

            public void RemoveAt(Int32 index)
            {
                var count = (int)_object.getSwitchParamCount();
                if (index < 0 || index >= count)
                {
                    throw new ArgumentOutOfRangeException();
                }

                // This removes the slot at index itself, even when an earlier slot is equal.
                var itemOld = _object.getSwitchParam((ulong)index);
                for (int j = index; j < count; j++)
                {
                    _object.setSwitchParam((ulong)j, j == count - 1 ? null : _object.getSwitchParam((ulong)(j + 1)));
                }
                // The count drops only after the move loop, so every entry the native side keeps
                // is already in its final slot.
                _object.setSwitchParamCount((uint)(count - 1));

                var newCount = (int)_object.getSwitchParamCount();
                // On a refused shrink, entries are moved back right to left and itemOld is
                // restored at index before the exception.
                if (newCount == count)
                {
                    // Undo the above; this moves all of the values to the right by 1.
                    for (int j = count - 2; j >= index; j--)
                        _object.setSwitchParam((ulong)(j + 1), _object.getSwitchParam((ulong)j));

                    // Reinsert the removed item.
                    _object.setSwitchParam((ulong)index, itemOld);
                    throw new OutOfMemoryException();
                }
            }

            public WwiseSwitchParam this[int index] 
            {
                get 
                {
                    // The check against the live count rejects negative and past-the-end indices
                    // before the ulong cast and the native call.
                    var count = (int)_object.getSwitchParamCount();
                    if (index < 0 || index >= count)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    return _object.getSwitchParam((ulong)index);
                }
                set 
                {
                    var count = (int)_object.getSwitchParamCount();
                    if (index < 0 || index >= count)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _object.setSwitchParam((ulong)index, value);
                }
            }
        }
    }
}
