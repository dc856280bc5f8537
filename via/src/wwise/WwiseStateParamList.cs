/*
 * Gives managed code list access to a native array of WwiseStateParam entries. The native side
 * offers only a count getter, a count setter and indexed get and set. The nested IList wrapper
 * builds every list operation from those four calls and keeps no copy, so each call sees the live
 * native state. Operations that change length set the new count, read it back and throw
 * OutOfMemoryException if it did not change. Remove and RemoveAt first put back the slots they
 * shifted.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System;

namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseStateParamList
    {
        [Obsolete("method via::wwise::WwiseStateParamList::getStateParam() is deprecated. use wrapped property via::wwise.WwiseStateParamList.StateParam instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.wwise.WwiseStateParam getStateParam(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getStateParamCount();

        [Obsolete("method via::wwise::WwiseStateParamList::setStateParam() is deprecated. use wrapped property via::wwise.WwiseStateParamList.StateParam instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setStateParam(ulong index, via.wwise.WwiseStateParam data);

        /// <summary>
        /// Every length change in the wrapper goes through this void call, so the wrapper re-reads
        /// the count afterward to learn whether the resize took effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setStateParamCount(uint count);

        public WrappedArrayContainer_StateParam StateParam
        {
            get
            {
                // A fresh wrapper is built on each read; it keeps only a reference back to this
                // object, so separate wrappers read and write the same native entries.
                return new WrappedArrayContainer_StateParam(this);
            }
        }

        public class WrappedArrayContainer_StateParam : IList<via.wwise.WwiseStateParam>
        {
            private WwiseStateParamList _object;

            public WrappedArrayContainer_StateParam(WwiseStateParamList v)
            {
                this._object = v;
            }

            // Provides an enumerator for IEnumerable.
            public IEnumerator<via.wwise.WwiseStateParam> GetEnumerator()
            {
                // The count is read once, at the first MoveNext, so entries added during the loop
                // are not visited; each entry is fetched from native code as the loop reaches it.
                int count = (int)_object.getStateParamCount();
                for (int i = 0; i < count; i++)
                {
                    yield return _object.getStateParam((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(WwiseStateParam item)
            {
                var oldCount = (int)_object.getStateParamCount();
                // Growing first makes slot oldCount exist before it is written: with 2 entries the
                // count becomes 3 and the item goes to index 2.
                _object.setStateParamCount((uint)(oldCount + 1));

                var newCount = (int)_object.getStateParamCount();
                // An unchanged count is taken as a refused resize; nothing has been written yet,
                // so the throw leaves the list as it was.
                if (newCount == oldCount)
                {
                    throw new OutOfMemoryException();
                }

                _object.setStateParam((ulong)oldCount, item);
            }

            public void Clear()
            {
                var oldCount = (int)_object.getStateParamCount();
                _object.setStateParamCount(0);

                var newCount = (int)_object.getStateParamCount();
                // The oldCount != 0 test keeps an empty list from throwing: clearing 0 entries
                // leaves the count at 0, equal to oldCount without any failure.
                if (oldCount != 0 && newCount == oldCount)
                {
                    throw new OutOfMemoryException();
                }
            }

            public bool Contains(WwiseStateParam item)
            {
                return IndexOf(item) != -1;
            }

            public void CopyTo(WwiseStateParam[] dst, int arrayIndex)
            {
                int j = 0;
                // dst needs room for Count entries from arrayIndex on; with 3 entries and
                // arrayIndex 1, dst[1], dst[2] and dst[3] receive them in list order.
                var count = (int)_object.getStateParamCount();
                for (int i = 0; i < count; i++, j++)
                {
                    dst[arrayIndex + j] = _object.getStateParam((ulong)i);
                }
            }

            public bool Remove(WwiseStateParam item)
            {
                var count = (int)_object.getStateParamCount();
                for (int i = 0; i < count; i++)
                {
                    // Entries are matched with the == operator, and only the first matching slot
                    // is removed.
                    if (item == _object.getStateParam((ulong)i))
                    {
                        // Remove the value and swap everything down before it.
                        var itemOld = item;
                        for (int j = i; j < count; j++)
                        {
                            _object.setStateParam((ulong)j, j == count - 1 ? null : _object.getStateParam((ulong)(j + 1)));
                        }
                        // The shrink comes after every later entry has moved down and the old last
                        // slot was nulled: removing B from [A,B,C] gives slot 1 = C, slot 2 =
                        // null, then a count of 2, so [A,C].
                        _object.setStateParamCount((uint)(count - 1));

                        var newCount = (int)_object.getStateParamCount();
                        // If the native count did not drop, the shifted entries are moved back and
                        // slot i refilled, turning [A,C,null] back into [A,B,C] before the
                        // exception.
                        if (newCount == count)
                        {
                            // Undo the above; this moves all of the values to the right by 1.
                            for (int j = count - 2; j >= i; j--)
                                _object.setStateParam((ulong)(j + 1), _object.getStateParam((ulong)j));

                            // Reinsert the removed item.
                            _object.setStateParam((ulong)i, itemOld);
                            throw new OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public Int32 Count { get { return (int)_object.getStateParamCount(); } }

            public bool IsReadOnly { get { return false; } }

            public int IndexOf(WwiseStateParam item)
            {
                var count = (int)_object.getStateParamCount();
                for (int i = 0; i < count; i++)
                {
                    if (item == _object.getStateParam((ulong)i))
                    {
                        return i;
                    }
                }
                return -1;
            }

            public void Insert(Int32 index, WwiseStateParam item)
            {
                var oldCount = (int)_object.getStateParamCount();
                // Growing before shifting gives the last entry a slot to move into: inserting X at
                // 1 into [A,B,C] makes the count 4, copies C to slot 3 and B to slot 2, then
                // writes X to slot 1; an index equal to oldCount skips the shift and appends.
                _object.setStateParamCount((uint)(oldCount + 1));

                var newCount = (int)_object.getStateParamCount();
                if (newCount == oldCount)
                {
                    throw new OutOfMemoryException();
                }

                // Move all of the values down by one.
                for (int i = oldCount - 1; i >= index; i--)
                    _object.setStateParam((ulong)(i + 1), _object.getStateParam((ulong)i));

                // Set the value.
                _object.setStateParam((ulong)index, item);
            }

            public void RemoveAt(Int32 index)
            {
                var count = (int)_object.getStateParamCount();
                if (index < 0 || index >= count)
                {
                    throw new ArgumentOutOfRangeException();
                }

                // This removes the slot at index itself, even when an earlier slot is equal to it
                // by ==.
                var itemOld = _object.getStateParam((ulong)index);
                for (int j = index; j < count; j++)
                {
                    _object.setStateParam((ulong)j, j == count - 1 ? null : _object.getStateParam((ulong)(j + 1)));
                }
                _object.setStateParamCount((uint)(count - 1));

                var newCount = (int)_object.getStateParamCount();
                // A count that stayed at count means the shrink was refused; the entries are moved
                // back and the saved item put at index, so the list is unchanged when the
                // exception leaves.
                if (newCount == count)
                {
                    // Undo the above; this moves all of the values to the right by 1.
                    for (int j = count - 2; j >= index; j--)
                        _object.setStateParam((ulong)(j + 1), _object.getStateParam((ulong)j));

                    // Reinsert the removed item.
                    _object.setStateParam((ulong)index, itemOld);
                    throw new OutOfMemoryException();
                }
            }

            public WwiseStateParam this[int index] 
            {
                get 
                {
                    var count = (int)_object.getStateParamCount();
                    // Both accessors check the index against the live count, which also keeps
                    // negative values away from the ulong cast.
                    if (index < 0 || index >= count)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    return _object.getStateParam((ulong)index);
                }
                set 
                {
                    var count = (int)_object.getStateParamCount();
                    if (index < 0 || index >= count)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _object.setStateParam((ulong)index, value);
                }
            }
        }
    }
}
