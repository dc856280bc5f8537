/*
 * Exposes a host-implemented, indexed list of WwiseFreeAreaParam records and presents it as an
 * IList through a lightweight wrapper. The wrapper holds only a reference to the owning list and,
 * on every operation, reads the count and slots through the host calls, so no state is cached
 * between calls. Structural changes first set the count and then check it again. A count that did
 * not move becomes an OutOfMemoryException, and for removals the shifted slots are restored first,
 * so the list reads as before the call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseFreeAreaParamList
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseFreeAreaParamList::getFreeAreaParam() is deprecated. use wrapped property via::wwise.WwiseFreeAreaParamList.FreeAreaParam instead.")]
        public extern WwiseFreeAreaParam getFreeAreaParam(UInt64 index);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern UInt32 getFreeAreaParamCount();

        /// <summary>
        /// Returns a fresh view on each access. All views share this list's storage, so they all
        /// see the same data.
        /// </summary>
        public WrappedArrayContainer_FreeAreaParam FreeAreaParam
        {
            get { return new WrappedArrayContainer_FreeAreaParam(this); }
        }

        public class WrappedArrayContainer_FreeAreaParam : IList<WwiseFreeAreaParam>
        {
            /// <summary>
            /// The list that every wrapper member reads from and writes to.
            /// </summary>
            private WwiseFreeAreaParamList _object;
            public WrappedArrayContainer_FreeAreaParam(WwiseFreeAreaParamList v)
            {
                this._object = v;
            }
            public IEnumerator<WwiseFreeAreaParam> GetEnumerator()
            {
                // The length is captured up front, so a change to the count during enumeration
                // does not change how many slots are read.
                Int32 length = (int)_object.getFreeAreaParamCount();
                for(int i = 0; i < length; i++)
                {
                    yield return _object.getFreeAreaParam((UInt64)i);
                }
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(WwiseFreeAreaParam item)
            {
                // The new count is requested before the item is stored. For example, a count of 5
                // becomes 6 and the item lands at index 5.
                int bound = (int)_object.getFreeAreaParamCount();
                _object.setFreeAreaParamCount((UInt32)(bound + 0x01));

                // No slot has been touched yet, so this failure needs no cleanup.
                if(_object.getFreeAreaParamCount() == bound)
                    throw new OutOfMemoryException();

                _object.setFreeAreaParam((UInt64)bound, item);
            }
            public void Clear()
            {
                int bound = (int)_object.getFreeAreaParamCount();
                // An empty list also leaves the count at its old value of zero, so this check
                // skips an already empty list.
                _object.setFreeAreaParamCount(0x00);

                // Clear only sets the count and writes no slots itself. A nonzero count that
                // survives the call is reported as a failure.
                if(bound != 0 && _object.getFreeAreaParamCount() == bound)
                    throw new OutOfMemoryException();
            }
            public bool Contains(WwiseFreeAreaParam item)
            {
                return IndexOf(item) != -1;
            }
            public void CopyTo(WwiseFreeAreaParam[] dst, int arrayIndex)
            {
                int i = 0;
                // Writes Count elements into dst from arrayIndex onward, in list order.
                int bound = (int)_object.getFreeAreaParamCount();
                for(int j = 0; j < bound; j++)
                {
                    dst[arrayIndex + i] = _object.getFreeAreaParam((UInt64)j);
                    i++;
                }
            }
            public bool Remove(WwiseFreeAreaParam item)
            {
                int bound = (int)_object.getFreeAreaParamCount();

                for(int i = 0; i < bound; i++)
                {
                    // Uses == on WwiseFreeAreaParam, and the loop stops at the first match.
                    if(item == _object.getFreeAreaParam((UInt64)i))
                    {
                        WwiseFreeAreaParam backupItem = item;
                        // Moves each later slot down by one and nulls the final slot. For example,
                        // removing Q from [P,Q,R] leaves [P,R,null] before the count is lowered to
                        // 2.
                        for(int j = i; j < bound; j++)
                        {
                            _object.setFreeAreaParam((UInt64)j, j == (bound - 1) ? null : _object.getFreeAreaParam((UInt64)(j + 0x01)));
                        }
                        _object.setFreeAreaParamCount((UInt32)(bound - 0x01));

                        // On a failed shrink, slots are moved back up from bound-2 to i and the
                        // item is restored at i, so [P,R,null] becomes [P,Q,R] again.
                        if(_object.getFreeAreaParamCount() == bound)
                        {
                            for(int j = bound - 2; j >= i; j--)
                            {
                                _object.setFreeAreaParam((UInt64)j + 0x01, _object.getFreeAreaParam((UInt64)j));
                            }
                            _object.setFreeAreaParam((UInt64)i, backupItem);
                            throw new OutOfMemoryException();
                        }
                        return true;
                    }
                }

                // False is returned when no element matched, so the result tells a caller
                // whether anything was removed.
                return false;
            }
            public int Count
            {
                get
                {
                    // Reads the host count each time, so the value reflects changes made through
                    // any view.
                    return (int)_object.getFreeAreaParamCount();

                }
            }
            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }
            public int IndexOf(WwiseFreeAreaParam item)
            {
                int bound = (int)_object.getFreeAreaParamCount();
                for(int i = 0; i < bound; i++)
                {
                    // Search runs from the front, and -1 means no slot matched.
                    if(item == _object.getFreeAreaParam((UInt64)i))
                    {
                        return i;
                    }
                }
                return -1;
            }
            public void Insert(int index, WwiseFreeAreaParam item)
            {
                int bound = (int)_object.getFreeAreaParamCount();
                // Growing comes first, so the move of the top element into the new slot has a
                // place to go.
                _object.setFreeAreaParamCount((UInt32)(bound + 0x01));

                if(_object.getFreeAreaParamCount() == bound)
                    throw new OutOfMemoryException();

                // For [P,Q,R] and index 0, the count becomes 4 and the slots shift to [P,P,Q,R];
                // the item then overwrites slot 0. With index equal to the old count, nothing
                // shifts.
                for(int i = bound - 1; i >= index; i--)
                {
                    _object.setFreeAreaParam((UInt64)(i + 0x01), _object.getFreeAreaParam((UInt64)i));
                }

                _object.setFreeAreaParam((UInt64)index, item);
            }
            public void RemoveAt(int index)
            {
                int bound = (int)_object.getFreeAreaParamCount();

                // The range check runs before the element is saved or any slot moves.
                if(index < 0 || index >= bound)
                    throw new ArgumentOutOfRangeException();

                // Removes the element at index itself, even when an equal element sits earlier.
                WwiseFreeAreaParam backupItem = _object.getFreeAreaParam((UInt64)index);
                for(int j = index; j < bound; j++)
                {
                    _object.setFreeAreaParam((UInt64)j, j == (bound - 1) ? null : _object.getFreeAreaParam((UInt64)(j + 0x01)));
                }
                _object.setFreeAreaParamCount((UInt32)(bound - 0x01));

                // The same rollback as Remove: slots return to their places and the saved element
                // goes back to index.
                if(_object.getFreeAreaParamCount() == bound)
                {
                    for(int j = bound - 2; j >= index; j--)
                    {
                        _object.setFreeAreaParam((UInt64)j + 0x01, _object.getFreeAreaParam((UInt64)j));
                    }
                    _object.setFreeAreaParam((UInt64)index, backupItem);
                    throw new OutOfMemoryException();
                }
            }
            public WwiseFreeAreaParam this[int index]
            {
                get
                {
                    // Reads outside 0 to Count-1 throw ArgumentOutOfRangeException instead of
                    // reaching the host.
                    int bound = (int)_object.getFreeAreaParamCount();

                    if(index < 0 || index >= bound)
                        throw new ArgumentOutOfRangeException();

                    return _object.getFreeAreaParam((UInt64)index);
                }
                set
                {
                    int bound = (int)_object.getFreeAreaParamCount();

                    // Setting an existing slot leaves the count unchanged, so this path needs no
                    // failure check.
                    if(index < 0 || index >= bound)
                        throw new ArgumentOutOfRangeException();

                    _object.setFreeAreaParam((UInt64)index, value);
                }
            }
        }

        /// <summary>
        /// Stores one slot. Every move, add and restore in the wrapper goes through this call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseFreeAreaParamList::setFreeAreaParam() is deprecated. use wrapped property via::wwise.WwiseFreeAreaParamList.FreeAreaParam instead.")]
        public extern void setFreeAreaParam(UInt64 index, WwiseFreeAreaParam data);

        /// <summary>
        /// Changes the slot count. The wrapper checks the result by reading the count again.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern void setFreeAreaParamCount(UInt32 count);

    }
}
