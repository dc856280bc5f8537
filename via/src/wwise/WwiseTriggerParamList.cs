/*
 * Lets managed code treat the native WwiseTriggerParam array of a WwiseTriggerParamList as an
 * IList. The list itself exposes only extern calls for the count and for single slots. The nested
 * wrapper combines them into Add, Insert, Remove and the rest, re-reading the native count on each
 * call. Each resize is confirmed by reading the count back, and an unchanged count raises
 * OutOfMemoryException. The removal paths undo their slot moves first, so the entries keep their
 * prior order.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System;

namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseTriggerParamList
    {
        [Obsolete("method via::wwise::WwiseTriggerParamList::getTriggerParam() is deprecated. use wrapped property via::wwise.WwiseTriggerParamList.TriggerParam instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.wwise.WwiseTriggerParam getTriggerParam(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getTriggerParamCount();

        [Obsolete("method via::wwise::WwiseTriggerParamList::setTriggerParam() is deprecated. use wrapped property via::wwise.WwiseTriggerParamList.TriggerParam instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setTriggerParam(ulong index, via.wwise.WwiseTriggerParam data);

        /// <summary>
        /// Void, so the wrapper checks every resize by calling getTriggerParamCount again.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setTriggerParamCount(uint count);

        public WrappedArrayContainer_TriggerParam TriggerParam
        {
            get
            {
                // Building a wrapper per access costs little: it holds only this reference, so
                // every wrapper reads the same native slots.
                return new WrappedArrayContainer_TriggerParam(this);
            }
        }

        public class WrappedArrayContainer_TriggerParam : IList<via.wwise.WwiseTriggerParam>
        {
            private WwiseTriggerParamList _object;

            public WrappedArrayContainer_TriggerParam(WwiseTriggerParamList v)
            {
                this._object = v;
            }

            // Provides an enumerator for IEnumerable.
            public IEnumerator<via.wwise.WwiseTriggerParam> GetEnumerator()
            {
                // Taken once when iteration begins; entries are then fetched one by one as the
                // loop advances.
                int count = (int)_object.getTriggerParamCount();
                for (int i = 0; i < count; i++)
                {
                    yield return _object.getTriggerParam((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(WwiseTriggerParam item)
            {
                var oldCount = (int)_object.getTriggerParamCount();
                // The new last slot exists only after this grow: from 1 entry the count becomes 2
                // and the item is written at index 1.
                _object.setTriggerParamCount((uint)(oldCount + 1));

                var newCount = (int)_object.getTriggerParamCount();
                // A count still at oldCount marks a refused grow, reported before any slot
                // changes.
                if (newCount == oldCount)
                {
                    throw new OutOfMemoryException();
                }

                _object.setTriggerParam((ulong)oldCount, item);
            }

            public void Clear()
            {
                var oldCount = (int)_object.getTriggerParamCount();
                _object.setTriggerParamCount(0);

                var newCount = (int)_object.getTriggerParamCount();
                // An empty list stays at 0 after clearing, which would match oldCount, so the
                // guard skips the throw in that case.
                if (oldCount != 0 && newCount == oldCount)
                {
                    throw new OutOfMemoryException();
                }
            }

            public bool Contains(WwiseTriggerParam item)
            {
                return IndexOf(item) != -1;
            }

            public void CopyTo(WwiseTriggerParam[] dst, int arrayIndex)
            {
                int j = 0;
                // dst is filled from arrayIndex through arrayIndex + Count - 1, so it must be at
                // least that long.
                var count = (int)_object.getTriggerParamCount();
                for (int i = 0; i < count; i++, j++)
                {
                    dst[arrayIndex + j] = _object.getTriggerParam((ulong)i);
                }
            }

            public bool Remove(WwiseTriggerParam item)
            {
                var count = (int)_object.getTriggerParamCount();
                for (int i = 0; i < count; i++)
                {
                    // The first slot that compares equal with == is taken out; any later equal
                    // slots remain.
                    if (item == _object.getTriggerParam((ulong)i))
                    {
                        // Remove the value and swap everything down before it.
                        var itemOld = item;
                        for (int j = i; j < count; j++)
                        {
                            _object.setTriggerParam((ulong)j, j == count - 1 ? null : _object.getTriggerParam((ulong)(j + 1)));
                        }
                        // Removing the only entry: the loop writes null to slot 0, then the count
                        // goes from 1 to 0.
                        _object.setTriggerParamCount((uint)(count - 1));

                        var newCount = (int)_object.getTriggerParamCount();
                        // A count that did not drop is rolled back: the moved entries go right
                        // again and slot i gets the item back, so the order is as it was before
                        // the call.
                        if (newCount == count)
                        {
                            // Undo the above; this moves all of the values to the right by 1.
                            for (int j = count - 2; j >= i; j--)
                                _object.setTriggerParam((ulong)(j + 1), _object.getTriggerParam((ulong)j));

                            // Reinsert the removed item.
                            _object.setTriggerParam((ulong)i, itemOld);
                            throw new OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public Int32 Count { get { return (int)_object.getTriggerParamCount(); } }

            public bool IsReadOnly { get { return false; } }

            public int IndexOf(WwiseTriggerParam item)
            {
                var count = (int)_object.getTriggerParamCount();
                for (int i = 0; i < count; i++)
                {
                    if (item == _object.getTriggerParam((ulong)i))
                    {
                        return i;
                    }
                }
                return -1;
            }

            public void Insert(Int32 index, WwiseTriggerParam item)
            {
                var oldCount = (int)_object.getTriggerParamCount();
                // Growing first frees a slot at the end for the shift: inserting X at 2 into
                // [A,B,C] copies C to slot 3, then writes X to slot 2, giving [A,B,X,C].
                _object.setTriggerParamCount((uint)(oldCount + 1));

                var newCount = (int)_object.getTriggerParamCount();
                if (newCount == oldCount)
                {
                    throw new OutOfMemoryException();
                }

                // Move all of the values down by one.
                for (int i = oldCount - 1; i >= index; i--)
                    _object.setTriggerParam((ulong)(i + 1), _object.getTriggerParam((ulong)i));

                // Set the value.
                _object.setTriggerParam((ulong)index, item);
            }

            public void RemoveAt(Int32 index)
            {
                var count = (int)_object.getTriggerParamCount();
                if (index < 0 || index >= count)
                {
                    throw new ArgumentOutOfRangeException();
                }

                // Later items move down one slot, the old last slot is nulled, and then the count
                // shrinks.
                var itemOld = _object.getTriggerParam((ulong)index);
                for (int j = index; j < count; j++)
                {
                    _object.setTriggerParam((ulong)j, j == count - 1 ? null : _object.getTriggerParam((ulong)(j + 1)));
                }
                // With [A,B,C] and index 0: slot 0 = B, slot 1 = C, slot 2 = null, then the count
                // is set to 2.
                _object.setTriggerParamCount((uint)(count - 1));

                // The count is read back inline; if it is still count, the loop walks j from count
                // - 1 down to index + 1, copying slot j - 1 into slot j, so [B,C,null] becomes
                // [B,B,C] and writing itemOld at 0 gives [A,B,C].
                if ((int)_object.getTriggerParamCount() == count)
                {
                    // Undo the above; this moves the values back to the right by 1.
                    for (int j = count - 1; j > index; j--)
                        _object.setTriggerParam((ulong)j, _object.getTriggerParam((ulong)(j - 1)));

                    // Reinsert the removed item.
                    _object.setTriggerParam((ulong)index, itemOld);
                    throw new OutOfMemoryException();
                }
            }

            public WwiseTriggerParam this[int index] 
            {
                get 
                {
                    // Indexer access rejects indices outside 0 to Count - 1 before any native
                    // call.
                    var count = (int)_object.getTriggerParamCount();
                    if (index < 0 || index >= count)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    return _object.getTriggerParam((ulong)index);
                }
                set 
                {
                    var count = (int)_object.getTriggerParamCount();
                    if (index < 0 || index >= count)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _object.setTriggerParam((ulong)index, value);
                }
            }
        }
    }
}
