/*
 * Exposes a host-implemented, indexed list of WwiseGlobalUserVariablesSetStateParam entries and
 * presents it as an IList. The host keeps the count as UInt64, while the wrapper works in int
 * throughout, casting the count down after each read and back up for each call. The wrapper holds
 * only its owner and reads the count and the slots through the host for each operation. Adding,
 * inserting, removing and clearing all set the count and then read it back. If it did not change,
 * the wrapper throws OutOfMemoryException, and removals first move the shifted entries back into
 * place.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseGlobalUserVariablesSetStateParamList
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseGlobalUserVariablesSetStateParamList::getGlobalUserVariablesSetStateParam() is deprecated. use wrapped property via::wwise.WwiseGlobalUserVariablesSetStateParamList.GlobalUserVariablesSetStateParam instead.")]
        public extern via.wwise.WwiseGlobalUserVariablesSetStateParam getGlobalUserVariablesSetStateParam(UInt64 index);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern UInt64 getGlobalUserVariablesSetStateParamCount();

        /// <summary>
        /// A new wrapper is made on every read. All wrappers work on this same list, so none of
        /// them holds stale entries.
        /// </summary>
        public WrappedArrayContainer_GlobalUserVariablesSetStateParam GlobalUserVariablesSetStateParam
        {
            get { return new WrappedArrayContainer_GlobalUserVariablesSetStateParam(this); }
        }

        public class WrappedArrayContainer_GlobalUserVariablesSetStateParam : IList<via.wwise .WwiseGlobalUserVariablesSetStateParam>
        {
            /// <summary>
            /// The owning list behind this view; it is assigned once in the constructor.
            /// </summary>
            private WwiseGlobalUserVariablesSetStateParamList _object;
            public WrappedArrayContainer_GlobalUserVariablesSetStateParam(WwiseGlobalUserVariablesSetStateParamList v)
            {
                this._object = v;
            }
            public IEnumerator<WwiseGlobalUserVariablesSetStateParam> GetEnumerator()
            {
                // Narrows the UInt64 count to int once, then reads each slot in turn.
                Int32 length = (int)_object.getGlobalUserVariablesSetStateParamCount();
                for(int i = 0; i < length; i++)
                {
                    yield return _object.getGlobalUserVariablesSetStateParam((UInt64)i);
                }
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(WwiseGlobalUserVariablesSetStateParam item)
            {
                // For a count of 2, the count is set to 3 and the item is written at index 2. The
                // count is grown before the slot is written.
                int bound = (int)_object.getGlobalUserVariablesSetStateParamCount();
                _object.setGlobalUserVariablesSetStateParamCount((UInt64)(bound + 0x01));

                // The read-back count is narrowed to int before it is compared with bound, the
                // same as at every other check in this class.
                if((int)_object.getGlobalUserVariablesSetStateParamCount() == bound)
                    throw new OutOfMemoryException();

                _object.setGlobalUserVariablesSetStateParam((UInt64)bound, item);
            }
            public void Clear()
            {
                int bound = (int)_object.getGlobalUserVariablesSetStateParamCount();
                // When the list is already empty the count stays 0, which equals bound; that case
                // is not a failure.
                _object.setGlobalUserVariablesSetStateParamCount(0x00);

                // A count still at its old nonzero value after being set to zero is reported as a
                // failure.
                if(bound != 0 && (int)_object.getGlobalUserVariablesSetStateParamCount() == bound)
                    throw new OutOfMemoryException();
            }
            public bool Contains(WwiseGlobalUserVariablesSetStateParam item)
            {
                return IndexOf(item) != -1;
            }
            public void CopyTo(WwiseGlobalUserVariablesSetStateParam[] dst, int arrayIndex)
            {
                int i = 0;
                // Fills dst from arrayIndex onward in list order. dst must have room for every
                // element from that point.
                int bound = (int)_object.getGlobalUserVariablesSetStateParamCount();
                for(int j = 0; j < bound; j++)
                {
                    dst[arrayIndex + i] = _object.getGlobalUserVariablesSetStateParam((UInt64)j);
                    i++;
                }
            }
            public bool Remove(WwiseGlobalUserVariablesSetStateParam item)
            {
                int bound = (int)_object.getGlobalUserVariablesSetStateParamCount();

                for(int i = 0; i < bound; i++)
                {
                    // Compares with == and removes only the first matching entry.
                    if(item == _object.getGlobalUserVariablesSetStateParam((UInt64)i))
                    {
                        WwiseGlobalUserVariablesSetStateParam backupItem = item;
                        // Moves later entries down one place and sets the last slot to null. For
                        // example, removing Y from [X,Y,Z] gives [X,Z,null] before the count
                        // becomes 2.
                        for(int j = i; j < bound; j++)
                        {
                            _object.setGlobalUserVariablesSetStateParam((UInt64)j, j == (bound - 1) ? null : _object.getGlobalUserVariablesSetStateParam((UInt64)(j + 0x01)));
                        }
                        _object.setGlobalUserVariablesSetStateParamCount((UInt64)(bound - 0x01));

                        // If the count stayed at bound, the loop below moves entries back up and
                        // restores the item at i, so [X,Z,null] is again [X,Y,Z] when the
                        // exception is raised.
                        if((int)_object.getGlobalUserVariablesSetStateParamCount() == bound)
                        {
                            for(int j = bound - 2; j >= i; j--)
                            {
                                _object.setGlobalUserVariablesSetStateParam((UInt64)j + 0x01, _object.getGlobalUserVariablesSetStateParam((UInt64)j));
                            }
                            _object.setGlobalUserVariablesSetStateParam((UInt64)i, backupItem);
                            throw new OutOfMemoryException();
                        }
                        return true;
                    }
                }

                // Not found.
                return false;
            }
            public int Count
            {
                get
                {
                    // Reads the UInt64 count from the host and narrows it to int on every call.
                    return (int)_object.getGlobalUserVariablesSetStateParamCount();

                }
            }
            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }
            public int IndexOf(WwiseGlobalUserVariablesSetStateParam item)
            {
                int bound = (int)_object.getGlobalUserVariablesSetStateParamCount();
                for(int i = 0; i < bound; i++)
                {
                    // Walks from index 0 and returns the first index whose entry compares equal.
                    if(item == _object.getGlobalUserVariablesSetStateParam((UInt64)i))
                    {
                        return i;
                    }
                }
                return -1;
            }
            public void Insert(int index, WwiseGlobalUserVariablesSetStateParam item)
            {
                int bound = (int)_object.getGlobalUserVariablesSetStateParamCount();
                // The count is raised before any entry moves, so the top entry has a slot to move
                // into.
                _object.setGlobalUserVariablesSetStateParamCount((UInt64)(bound + 0x01));

                if((int)_object.getGlobalUserVariablesSetStateParamCount() == bound)
                    throw new OutOfMemoryException();

                // Copies upward in descending order. Each slot takes the value of the one below it
                // before that one is overwritten.
                for(int i = bound - 1; i >= index; i--)
                {
                    // With [X,Y,Z] and index 1, the count becomes 4, Z moves to 3 and Y moves to
                    // 2, and the item fills slot 1. An index equal to the old count appends
                    // without moving anything.
                    _object.setGlobalUserVariablesSetStateParam((UInt64)(i + 0x01), _object.getGlobalUserVariablesSetStateParam((UInt64)i));
                }

                _object.setGlobalUserVariablesSetStateParam((UInt64)index, item);
            }
            public void RemoveAt(int index)
            {
                int bound = (int)_object.getGlobalUserVariablesSetStateParamCount();

                // Only an index from 0 to Count-1 is accepted; anything else throws before any
                // slot changes.
                if(index < 0 || index >= bound)
                    throw new ArgumentOutOfRangeException();

                // Removes the element at index itself, even when an equal one comes earlier.
                WwiseGlobalUserVariablesSetStateParam backupItem = _object.getGlobalUserVariablesSetStateParam((UInt64)index);
                for(int j = index; j < bound; j++)
                {
                    _object.setGlobalUserVariablesSetStateParam((UInt64)j, j == (bound - 1) ? null : _object.getGlobalUserVariablesSetStateParam((UInt64)(j + 0x01)));
                }
                _object.setGlobalUserVariablesSetStateParamCount((UInt64)(bound - 0x01));

                // The rollback shifts entries from bound-2 down to index back up one place, then
                // puts the saved entry back at index.
                if((int)_object.getGlobalUserVariablesSetStateParamCount() == bound)
                {
                    for(int j = bound - 2; j >= index; j--)
                    {
                        _object.setGlobalUserVariablesSetStateParam((UInt64)j + 0x01, _object.getGlobalUserVariablesSetStateParam((UInt64)j));
                    }
                    _object.setGlobalUserVariablesSetStateParam((UInt64)index, backupItem);
                    throw new OutOfMemoryException();
                }
            }
            public WwiseGlobalUserVariablesSetStateParam this[int index]
            {
                get
                {
                    int bound = (int)_object.getGlobalUserVariablesSetStateParamCount();

                    // The getter and the setter both check against the live count, so a slot past
                    // the end is never read or written.
                    if(index < 0 || index >= bound)
                        throw new ArgumentOutOfRangeException();

                    return _object.getGlobalUserVariablesSetStateParam((UInt64)index);
                }
                set
                {
                    int bound = (int)_object.getGlobalUserVariablesSetStateParamCount();

                    // Replacing an existing entry leaves the count unchanged and needs no
                    // rollback.
                    if(index < 0 || index >= bound)
                        throw new ArgumentOutOfRangeException();

                    _object.setGlobalUserVariablesSetStateParam((UInt64)index, value);
                }
            }
        }

        /// <summary>
        /// Writes one entry; the wrapper routes every move, add and restore through this call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseGlobalUserVariablesSetStateParamList::setGlobalUserVariablesSetStateParam() is deprecated. use wrapped property via::wwise.WwiseGlobalUserVariablesSetStateParamList.GlobalUserVariablesSetStateParam instead.")]
        public extern void setGlobalUserVariablesSetStateParam(UInt64 index, via.wwise.WwiseGlobalUserVariablesSetStateParam param_ptr);

        /// <summary>
        /// Sets the entry count as a UInt64. The wrapper reads it back to confirm that the change
        /// took effect.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern void setGlobalUserVariablesSetStateParamCount(UInt64 count);

    }
}
