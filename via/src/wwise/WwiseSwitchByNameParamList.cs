/*
 * Wraps a native array of WwiseSwitchByNameParam entries in a standard IList so callers can use
 * list syntax instead of the index-based get and set calls. The nested container keeps nothing but
 * a reference to the owner. It builds each list operation from four extern calls: read count, set
 * count, read slot and write slot. Length changes set the native count, then read it back; if it
 * has not moved, the container throws OutOfMemoryException. The removal paths put shifted slots
 * back before they throw.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System;

namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseSwitchByNameParamList
    {
        [Obsolete("method via::wwise::WwiseSwitchByNameParamList::getSwitchByNameParam() is deprecated. use wrapped property via::wwise.WwiseSwitchByNameParamList.SwitchByNameParam instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.wwise.WwiseSwitchByNameParam getSwitchByNameParam(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getSwitchByNameParamCount();

        [Obsolete("method via::wwise::WwiseSwitchByNameParamList::setSwitchByNameParam() is deprecated. use wrapped property via::wwise.WwiseSwitchByNameParamList.SwitchByNameParam instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setSwitchByNameParam(ulong index, via.wwise.WwiseSwitchByNameParam data);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setSwitchByNameParamCount(uint count);

        public WrappedArrayContainer_SwitchByNameParam SwitchByNameParam
        {
            get
            {
                // Each access creates a new container; since it only points back at this list,
                // containers created at different times see the same native data.
                return new WrappedArrayContainer_SwitchByNameParam(this);
            }
        }

        public class WrappedArrayContainer_SwitchByNameParam : IList<via.wwise.WwiseSwitchByNameParam>
        {
            private WwiseSwitchByNameParamList _object;

            public WrappedArrayContainer_SwitchByNameParam(WwiseSwitchByNameParamList v)
            {
                this._object = v;
            }

            // Provides an enumerator for IEnumerable.
            public IEnumerator<via.wwise.WwiseSwitchByNameParam> GetEnumerator()
            {
                // The count is captured when iteration starts, so a list that grows mid-loop
                // yields only the first count entries, each fetched as it is reached.
                int count = (int)_object.getSwitchByNameParamCount();
                for (int i = 0; i < count; i++)
                {
                    yield return _object.getSwitchByNameParam((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(WwiseSwitchByNameParam item)
            {
                var oldCount = (int)_object.getSwitchByNameParamCount();
                // Slot oldCount does not exist until the count grows, so the resize must come
                // before the write: from 4 entries the count becomes 5 and the item lands at index
                // 4.
                _object.setSwitchByNameParamCount((uint)(oldCount + 1));

                var newCount = (int)_object.getSwitchByNameParamCount();
                // A count that did not move means the native side refused to grow; the throw
                // happens before any slot was written.
                if (newCount == oldCount)
                {
                    throw new OutOfMemoryException();
                }

                _object.setSwitchByNameParam((ulong)oldCount, item);
            }

            public void Clear()
            {
                var oldCount = (int)_object.getSwitchByNameParamCount();
                _object.setSwitchByNameParamCount(0);

                var newCount = (int)_object.getSwitchByNameParamCount();
                // Without the oldCount != 0 guard, clearing an already empty list would look like
                // a failure, since 0 equals 0.
                if (oldCount != 0 && newCount == oldCount)
                {
                    throw new OutOfMemoryException();
                }
            }

            public bool Contains(WwiseSwitchByNameParam item)
            {
                return IndexOf(item) != -1;
            }

            public void CopyTo(WwiseSwitchByNameParam[] dst, int arrayIndex)
            {
                int j = 0;
                // Entries land at dst[arrayIndex] onward in list order, so dst must have at least
                // arrayIndex plus Count slots.
                var count = (int)_object.getSwitchByNameParamCount();
                for (int i = 0; i < count; i++, j++)
                {
                    dst[arrayIndex + j] = _object.getSwitchByNameParam((ulong)i);
                }
            }

            public bool Remove(WwiseSwitchByNameParam item)
            {
                var count = (int)_object.getSwitchByNameParamCount();
                for (int i = 0; i < count; i++)
                {
                    // The first slot equal to item under == is the one removed; later equal slots
                    // stay.
                    if (item == _object.getSwitchByNameParam((ulong)i))
                    {
                        // Remove the value and swap everything down before it.
                        var itemOld = item;
                        for (int j = i; j < count; j++)
                        {
                            _object.setSwitchByNameParam((ulong)j, j == count - 1 ? null : _object.getSwitchByNameParam((ulong)(j + 1)));
                        }
                        // Shrinking only after the move keeps every survivor in range: removing A
                        // from [A,B] writes B to slot 0 and null to slot 1, then sets the count to
                        // 1.
                        _object.setSwitchByNameParamCount((uint)(count - 1));

                        var newCount = (int)_object.getSwitchByNameParamCount();
                        // A refused shrink is rolled back by moving entries right again and
                        // restoring slot i, so the caller sees the original order with the
                        // exception.
                        if (newCount == count)
                        {
                            // Undo the above; this moves all of the values to the right by 1.
                            for (int j = count - 2; j >= i; j--)
                                _object.setSwitchByNameParam((ulong)(j + 1), _object.getSwitchByNameParam((ulong)j));

                            // Reinsert the removed item.
                            _object.setSwitchByNameParam((ulong)i, itemOld);
                            throw new OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public Int32 Count { get { return (int)_object.getSwitchByNameParamCount(); } }

            public bool IsReadOnly { get { return false; } }

            public int IndexOf(WwiseSwitchByNameParam item)
            {
                var count = (int)_object.getSwitchByNameParamCount();
                for (int i = 0; i < count; i++)
                {
                    if (item == _object.getSwitchByNameParam((ulong)i))
                    {
                        return i;
                    }
                }
                return -1;
            }

            public void Insert(Int32 index, WwiseSwitchByNameParam item)
            {
                var oldCount = (int)_object.getSwitchByNameParamCount();
                // The grow comes first so the shift below has a free last slot; inserting at index
                // 0 into [A,B] moves B to slot 2 and A to slot 1, then writes the item to slot 0.
                _object.setSwitchByNameParamCount((uint)(oldCount + 1));

                var newCount = (int)_object.getSwitchByNameParamCount();
                if (newCount == oldCount)
                {
                    throw new OutOfMemoryException();
                }

                // Move all of the values down by one.
                for (int i = oldCount - 1; i >= index; i--)
                    _object.setSwitchByNameParam((ulong)(i + 1), _object.getSwitchByNameParam((ulong)i));

                // Set the value.
                _object.setSwitchByNameParam((ulong)index, item);
            }

            public void RemoveAt(Int32 index)
            {
                var count = (int)_object.getSwitchByNameParamCount();
                if (index < 0 || index >= count)
                {
                    throw new ArgumentOutOfRangeException();
                }

                // This removes the slot at index itself, even when items repeat earlier.
                var itemOld = _object.getSwitchByNameParam((ulong)index);
                for (int j = index; j < count; j++)
                {
                    _object.setSwitchByNameParam((ulong)j, j == count - 1 ? null : _object.getSwitchByNameParam((ulong)(j + 1)));
                }
                // The count shrinks only after every later entry has moved down and the old last
                // slot holds null.
                _object.setSwitchByNameParamCount((uint)(count - 1));

                var newCount = (int)_object.getSwitchByNameParamCount();
                // If the native count kept its old value, the entries are moved back and itemOld
                // is written to index, so the list is unchanged when the exception propagates.
                if (newCount == count)
                {
                    // Undo the above; this moves all of the values to the right by 1.
                    for (int j = count - 2; j >= index; j--)
                        _object.setSwitchByNameParam((ulong)(j + 1), _object.getSwitchByNameParam((ulong)j));

                    // Reinsert the removed item.
                    _object.setSwitchByNameParam((ulong)index, itemOld);
                    throw new OutOfMemoryException();
                }
            }

            public WwiseSwitchByNameParam this[int index] 
            {
                get 
                {
                    // Reading or writing by index checks the live count first, so index Count
                    // throws ArgumentOutOfRangeException rather than reaching native code.
                    var count = (int)_object.getSwitchByNameParamCount();
                    if (index < 0 || index >= count)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    return _object.getSwitchByNameParam((ulong)index);
                }
                set 
                {
                    var count = (int)_object.getSwitchByNameParamCount();
                    if (index < 0 || index >= count)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _object.setSwitchByNameParam((ulong)index, value);
                }
            }
        }
    }
}
