/*
 * Adapts the native WwiseTwistAngleParam array behind WwiseTwistAngleParamList to IList, for
 * callers that prefer list operations to the obsolete indexed calls. The nested container forwards
 * each operation to four extern members on its owner. The native array is therefore the single
 * store, and every call works on its current contents. Length changes set the count, then read it
 * back, and an unchanged value becomes OutOfMemoryException. Removals reverse their shifts before
 * throwing, so the entry order survives a failure.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System;

namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseTwistAngleParamList
    {
        [Obsolete("method via::wwise::WwiseTwistAngleParamList::getTwistAngleParam() is deprecated. use wrapped property via::wwise.WwiseTwistAngleParamList.TwistAngleParam instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.wwise.WwiseTwistAngleParam getTwistAngleParam(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getTwistAngleParamCount();

        [Obsolete("method via::wwise::WwiseTwistAngleParamList::setTwistAngleParam() is deprecated. use wrapped property via::wwise.WwiseTwistAngleParamList.TwistAngleParam instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setTwistAngleParam(ulong index, via.wwise.WwiseTwistAngleParam data);

        /// <summary>
        /// The resizing container members call this and then read the count back, because this call
        /// reports no result itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setTwistAngleParamCount(uint count);

        public WrappedArrayContainer_TwistAngleParam TwistAngleParam
        {
            get
            {
                // A container costs one allocation and holds only this reference, so every
                // container made here shares the same native entries.
                return new WrappedArrayContainer_TwistAngleParam(this);
            }
        }

        public class WrappedArrayContainer_TwistAngleParam : IList<via.wwise.WwiseTwistAngleParam>
        {
            private WwiseTwistAngleParamList _object;

            public WrappedArrayContainer_TwistAngleParam(WwiseTwistAngleParamList v)
            {
                this._object = v;
            }

            // Provides an enumerator for IEnumerable.
            public IEnumerator<via.wwise.WwiseTwistAngleParam> GetEnumerator()
            {
                // Read once when enumeration starts; each entry is then requested from native code
                // in its turn.
                int count = (int)_object.getTwistAngleParamCount();
                for (int i = 0; i < count; i++)
                {
                    yield return _object.getTwistAngleParam((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(WwiseTwistAngleParam item)
            {
                var oldCount = (int)_object.getTwistAngleParamCount();
                // The write must follow the grow because index oldCount lies past the old end;
                // with 3 entries the count becomes 4 and the item goes to index 3.
                _object.setTwistAngleParamCount((uint)(oldCount + 1));

                var newCount = (int)_object.getTwistAngleParamCount();
                if (newCount == oldCount)
                {
                    throw new OutOfMemoryException();
                }

                _object.setTwistAngleParam((ulong)oldCount, item);
            }

            public void Clear()
            {
                var oldCount = (int)_object.getTwistAngleParamCount();
                _object.setTwistAngleParamCount(0);

                var newCount = (int)_object.getTwistAngleParamCount();
                // Guarded by oldCount != 0 because an empty list reads back 0, which would
                // otherwise equal oldCount and throw.
                if (oldCount != 0 && newCount == oldCount)
                {
                    throw new OutOfMemoryException();
                }
            }

            public bool Contains(WwiseTwistAngleParam item)
            {
                return IndexOf(item) != -1;
            }

            public void CopyTo(WwiseTwistAngleParam[] dst, int arrayIndex)
            {
                int j = 0;
                // Copies entries in list order to dst[arrayIndex] onward; dst must fit Count of
                // them after arrayIndex.
                var count = (int)_object.getTwistAngleParamCount();
                for (int i = 0; i < count; i++, j++)
                {
                    dst[arrayIndex + j] = _object.getTwistAngleParam((ulong)i);
                }
            }

            public bool Remove(WwiseTwistAngleParam item)
            {
                var count = (int)_object.getTwistAngleParamCount();
                for (int i = 0; i < count; i++)
                {
                    // Finds the earliest slot equal to item by ==; only that slot is removed.
                    if (item == _object.getTwistAngleParam((ulong)i))
                    {
                        // Remove the value and swap everything down before it.
                        var itemOld = item;
                        for (int j = i; j < count; j++)
                        {
                            _object.setTwistAngleParam((ulong)j, j == count - 1 ? null : _object.getTwistAngleParam((ulong)(j + 1)));
                        }
                        // Every later entry has already moved down and the old last slot holds
                        // null when the count shrinks; removing the last entry of [A,B] just nulls
                        // slot 1 and sets the count to 1.
                        _object.setTwistAngleParamCount((uint)(count - 1));

                        var newCount = (int)_object.getTwistAngleParamCount();
                        // If the count stayed the same, the rollback moves entries right from
                        // count - 2 down to i and puts the item back at i, so the caller sees the
                        // original list along with the exception.
                        if (newCount == count)
                        {
                            // Undo the above; this moves all of the values to the right by 1.
                            for (int j = count - 2; j >= i; j--)
                                _object.setTwistAngleParam((ulong)(j + 1), _object.getTwistAngleParam((ulong)j));

                            // Reinsert the removed item.
                            _object.setTwistAngleParam((ulong)i, itemOld);
                            throw new OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public Int32 Count { get { return (int)_object.getTwistAngleParamCount(); } }

            public bool IsReadOnly { get { return false; } }

            public int IndexOf(WwiseTwistAngleParam item)
            {
                var count = (int)_object.getTwistAngleParamCount();
                for (int i = 0; i < count; i++)
                {
                    if (item == _object.getTwistAngleParam((ulong)i))
                    {
                        return i;
                    }
                }
                return -1;
            }

            public void Insert(Int32 index, WwiseTwistAngleParam item)
            {
                var oldCount = (int)_object.getTwistAngleParamCount();
                // Growing first leaves the end slot free for the shift: inserting X at 0 into [A]
                // copies A to slot 1 and then writes X to slot 0, giving [X,A].
                _object.setTwistAngleParamCount((uint)(oldCount + 1));

                var newCount = (int)_object.getTwistAngleParamCount();
                if (newCount == oldCount)
                {
                    throw new OutOfMemoryException();
                }

                // Move all of the values down by one.
                for (int i = oldCount - 1; i >= index; i--)
                    _object.setTwistAngleParam((ulong)(i + 1), _object.getTwistAngleParam((ulong)i));

                // Set the value.
                _object.setTwistAngleParam((ulong)index, item);
            }

            public void RemoveAt(Int32 index)
            {
                var count = (int)_object.getTwistAngleParamCount();
                // Checked against the live count; an index equal to Count is rejected here, while
                // Insert with that index appends.
                if (index < 0 || index >= count)
                {
                    throw new ArgumentOutOfRangeException();
                }

                // Removes the slot at index itself, even when an equal slot comes before it.
                var itemOld = _object.getTwistAngleParam((ulong)index);
                for (int j = index; j < count; j++)
                {
                    _object.setTwistAngleParam((ulong)j, j == count - 1 ? null : _object.getTwistAngleParam((ulong)(j + 1)));
                }
                // Shrinking follows the shift: with [A,B,C,D] and index 1 the slots become A, C,
                // D, null before the count is set to 3.
                _object.setTwistAngleParamCount((uint)(count - 1));

                var newCount = (int)_object.getTwistAngleParamCount();
                // A refused shrink is undone right to left and itemOld goes back to index,
                // restoring [A,B,C,D] before the exception.
                if (newCount == count)
                {
                    // Undo the above; this moves all of the values to the right by 1.
                    for (int j = count - 2; j >= index; j--)
                        _object.setTwistAngleParam((ulong)(j + 1), _object.getTwistAngleParam((ulong)j));

                    // Reinsert the removed item.
                    _object.setTwistAngleParam((ulong)index, itemOld);
                    throw new OutOfMemoryException();
                }
            }

            public WwiseTwistAngleParam this[int index] 
            {
                get 
                {
                    // Both accessors test the index against the live count, so out-of-range
                    // values, negative ones included, throw before the ulong cast reaches native
                    // code.
                    var count = (int)_object.getTwistAngleParamCount();
                    if (index < 0 || index >= count)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    return _object.getTwistAngleParam((ulong)index);
                }
                set 
                {
                    var count = (int)_object.getTwistAngleParamCount();
                    if (index < 0 || index >= count)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _object.setTwistAngleParam((ulong)index, value);
                }
            }
        }
    }
}
