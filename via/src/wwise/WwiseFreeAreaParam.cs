/*
 * Exposes a host-implemented record with a name, a number and an indexed sequence of
 * WwiseFreeAreaElement values, and wraps that sequence as an IList. The wrapper keeps only a
 * reference to its owner and asks the owner for the count and the elements on every call, so it
 * holds no copy and sees changes made through the owner at once. To grow or shrink, it calls
 * setFreeAreaElementCount first and then reads the count back. An unchanged count is raised as
 * OutOfMemoryException, and where a removal had already shifted elements, they are moved back
 * before the throw.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseFreeAreaParam {
        public extern string FreeAreaName { get; set; }
        public extern UInt32 FreeAreaNo { get; set; }

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseFreeAreaParam::getFreeAreaElement() is deprecated. use wrapped property via::wwise.WwiseFreeAreaParam.FreeAreaElement instead.")]
        public extern WwiseFreeAreaElement getFreeAreaElement(UInt64 index);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern UInt32 getFreeAreaElementCount();

        /// <summary>
        /// Each read builds a new view over this same object, so holding on to one view costs
        /// nothing and shows later changes.
        /// </summary>
        public WrappedArrayContainer_FreeAreaElement FreeAreaElement
        {
            get { return new WrappedArrayContainer_FreeAreaElement(this); }
        }

        public class WrappedArrayContainer_FreeAreaElement : IList<WwiseFreeAreaElement>
        {
            /// <summary>
            /// The owner that every wrapper member queries; it is set once by the constructor.
            /// </summary>
            private WwiseFreeAreaParam _object;
            public WrappedArrayContainer_FreeAreaElement(WwiseFreeAreaParam v)
            {
                this._object = v;
            }
            public IEnumerator<WwiseFreeAreaElement> GetEnumerator()
            {
                // The count is read once before the loop, so the loop runs over the length seen at
                // that moment.
                Int32 length = (int)_object.getFreeAreaElementCount();
                for(int i = 0; i < length; i++)
                {
                    yield return _object.getFreeAreaElement((UInt64)i);
                }
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(WwiseFreeAreaElement item)
            {
                // Grows the count before writing, so slot bound exists when it is filled; for
                // example, a count of 3 becomes 4 and the item goes to index 3.
                int bound = (int)_object.getFreeAreaElementCount();
                _object.setFreeAreaElementCount((UInt32)(bound + 0x01));

                // A count that did not change means the host did not grow the array. Nothing has
                // been written yet, so throwing leaves the list as it was.
                if(_object.getFreeAreaElementCount() == bound)
                    throw new OutOfMemoryException();

                _object.setFreeAreaElement((UInt64)bound, item);
            }
            public void Clear()
            {
                int bound = (int)_object.getFreeAreaElementCount();
                // Clearing a list that is already empty leaves the count equal to bound, which is
                // not a failure.
                _object.setFreeAreaElementCount(0x00);

                if(bound != 0 && _object.getFreeAreaElementCount() == bound)
                    throw new OutOfMemoryException();
            }
            public bool Contains(WwiseFreeAreaElement item)
            {
                return IndexOf(item) != -1;
            }
            public void CopyTo(WwiseFreeAreaElement[] dst, int arrayIndex)
            {
                // Copies elements in order starting at dst[arrayIndex]. dst must have room for
                // Count elements from there, because writing past its end throws
                // IndexOutOfRangeException.
                int i = 0;
                int bound = (int)_object.getFreeAreaElementCount();
                for(int j = 0; j < bound; j++)
                {
                    dst[arrayIndex + i] = _object.getFreeAreaElement((UInt64)j);
                    i++;
                }
            }
            public bool Remove(WwiseFreeAreaElement item)
            {
                int bound = (int)_object.getFreeAreaElementCount();

                for(int i = 0; i < bound; i++)
                {
                    // Matches with the == operator on WwiseFreeAreaElement, and only the first
                    // match is removed.
                    if(item == _object.getFreeAreaElement((UInt64)i))
                    {
                        WwiseFreeAreaElement backupItem = item;
                        // Moves each later element down one slot and clears the last. For example,
                        // removing B from [A,B,C] gives [A,C,null] before the count drops to 2.
                        for(int j = i; j < bound; j++)
                        {
                            _object.setFreeAreaElement((UInt64)j, j == (bound - 1) ? null : _object.getFreeAreaElement((UInt64)(j + 0x01)));
                        }
                        _object.setFreeAreaElementCount((UInt32)(bound - 0x01));

                        // If the count did not shrink, the shift is undone from the top down and
                        // the item goes back into slot i, so [A,C,null] returns to [A,B,C] before
                        // the exception.
                        if(_object.getFreeAreaElementCount() == bound)
                        {
                            for(int j = bound - 2; j >= i; j--)
                            {
                                _object.setFreeAreaElement((UInt64)j + 0x01, _object.getFreeAreaElement((UInt64)j));
                            }
                            _object.setFreeAreaElement((UInt64)i, backupItem);
                            throw new OutOfMemoryException();
                        }
                        return true;
                    }
                }

                // Returns false when the item was not found.
                return false;
            }
            public int Count
            {
                get
                {
                    // The host's UInt32 count is narrowed to int here and in every other member.
                    return (int)_object.getFreeAreaElementCount();

                }
            }
            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }
            public int IndexOf(WwiseFreeAreaElement item)
            {
                int bound = (int)_object.getFreeAreaElementCount();
                for(int i = 0; i < bound; i++)
                {
                    // Searches from index 0 and returns the first match, so a later duplicate is
                    // never reported.
                    if(item == _object.getFreeAreaElement((UInt64)i))
                    {
                        return i;
                    }
                }
                return -1;
            }
            public void Insert(int index, WwiseFreeAreaElement item)
            {
                int bound = (int)_object.getFreeAreaElementCount();
                // The count is grown before any shifting, so the new top slot is writable when the
                // last element moves into it.
                _object.setFreeAreaElementCount((UInt32)(bound + 0x01));

                if(_object.getFreeAreaElementCount() == bound)
                    throw new OutOfMemoryException();

                // With [A,B,C] and index 1, the count becomes 4, C moves to 3, B moves to 2, and
                // the item fills slot 1 to give [A,X,B,C]. An index equal to the old count skips
                // the loop, and the item is appended.
                for(int i = bound - 1; i >= index; i--)
                {
                    _object.setFreeAreaElement((UInt64)(i + 0x01), _object.getFreeAreaElement((UInt64)i));
                }

                _object.setFreeAreaElement((UInt64)index, item);
            }
            public void RemoveAt(int index)
            {
                int bound = (int)_object.getFreeAreaElementCount();

                // Rejects a negative index or one at or past the count before anything is written.
                if(index < 0 || index >= bound)
                    throw new ArgumentOutOfRangeException();

                // Removes the element at index itself, even when an equal element comes earlier.
                WwiseFreeAreaElement backupItem = _object.getFreeAreaElement((UInt64)index);
                for(int j = index; j < bound; j++)
                {
                    _object.setFreeAreaElement((UInt64)j, j == (bound - 1) ? null : _object.getFreeAreaElement((UInt64)(j + 0x01)));
                }
                _object.setFreeAreaElementCount((UInt32)(bound - 0x01));

                // The rollback matches Remove: it shifts back from bound-2 down to index and
                // restores the saved element.
                if(_object.getFreeAreaElementCount() == bound)
                {
                    for(int j = bound - 2; j >= index; j--)
                    {
                        _object.setFreeAreaElement((UInt64)j + 0x01, _object.getFreeAreaElement((UInt64)j));
                    }
                    _object.setFreeAreaElement((UInt64)index, backupItem);
                    throw new OutOfMemoryException();
                }
            }
            public WwiseFreeAreaElement this[int index]
            {
                get
                {
                    int bound = (int)_object.getFreeAreaElementCount();

                    // Both accessors check the index against the live count before they call the
                    // host.
                    if(index < 0 || index >= bound)
                        throw new ArgumentOutOfRangeException();

                    return _object.getFreeAreaElement((UInt64)index);
                }
                set
                {
                    int bound = (int)_object.getFreeAreaElementCount();

                    if(index < 0 || index >= bound)
                        throw new ArgumentOutOfRangeException();

                    _object.setFreeAreaElement((UInt64)index, value);
                }
            }
        }

        /// <summary>
        /// Writes one slot; the wrapper calls this for each element it moves, adds or restores.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseFreeAreaParam::setFreeAreaElement() is deprecated. use wrapped property via::wwise.WwiseFreeAreaParam.FreeAreaElement instead.")]
        public extern void setFreeAreaElement(UInt64 index, WwiseFreeAreaElement data);

        /// <summary>
        /// Sets the slot count. The wrapper reads the count back after each call to tell whether
        /// the change took effect.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern void setFreeAreaElementCount(UInt32 count);

    }
}
