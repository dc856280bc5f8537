/*
 * Wraps a natively implemented parameter: a Matched flag plus an indexed list of values, all
 * reached through runtime internal calls. The Value property hands out an IList adapter that turns
 * list operations into calls to getValueCount, getValue, setValue and setValueCount. Each resize
 * sets a new count and then reads the count back. An unchanged count is taken as a failed resize
 * and raises OutOfMemoryException; Remove and RemoveAt first shift their elements back into place.
 * The adapter caches nothing but its owner, so every call sees the current native count.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via.wwise
{
    /// <summary>
    /// Native set-state param holding a Matched flag and a list of variable values.
    /// </summary>
    [via.attribute.NativeType]
    public class WwiseGlobalUserVariablesSetStateParam
    {
        /// <summary>
        /// Implemented by the runtime; the managed class holds no field for it.
        /// </summary>
        public extern bool Matched { get; set; }

        /// <summary>
        /// The adapter's indexer checks the index before calling this, but direct callers get no
        /// managed range check.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseGlobalUserVariablesSetStateParam::getValue() is deprecated. use wrapped property via::wwise.WwiseGlobalUserVariablesSetStateParam.Value instead.")]
        public extern via.wwise.WwiseGlobalUserVariablesValue getValue(UInt64 index);

        /// <summary>
        /// Every adapter member narrows this count to int before using it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern UInt64 getValueCount();

        /// <summary>
        /// Fresh wrapper per read over this param's value list.
        /// </summary>
        public WrappedArrayContainer_Value Value
        {
            // Each wrapper holds only a reference to this object, so any number of wrappers share
            // one native list and none goes stale.
            get { return new WrappedArrayContainer_Value(this); }
        }

        /// <summary>
        /// Forwards each IList operation to the owner's native accessors and rereads the count on
        /// every call instead of storing it.
        /// </summary>
        public class WrappedArrayContainer_Value : IList<via.wwise.WwiseGlobalUserVariablesValue>
        {
            private WwiseGlobalUserVariablesSetStateParam _object;
            public WrappedArrayContainer_Value(WwiseGlobalUserVariablesSetStateParam v)
            {
                this._object = v;
            }
            /// <summary>
            /// Values are fetched one at a time as the loop advances, not copied up front.
            /// </summary>
            public IEnumerator<WwiseGlobalUserVariablesValue> GetEnumerator()
            {
                // The length is read once at the start of the loop.
                Int32 length = (int)_object.getValueCount();
                for(int i = 0; i < length; i++)
                {
                    yield return _object.getValue((UInt64)i);
                }
            }
            /// <summary>
            /// The non-generic path reuses the generic iterator so both enumerate identically.
            /// </summary>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// Expands the count by one, checks that the count changed, then fills the new last
            /// slot.
            /// </summary>
            public void Add(via.wwise.WwiseGlobalUserVariablesValue item)
            {
                // Example: a count of 3 is set to 4; if the reread still gives 3, nothing is
                // written and it throws, otherwise the item goes into slot 3.
                int bound = (int)_object.getValueCount();
                _object.setValueCount((UInt64)(bound + 0x01));

                if((int)_object.getValueCount() == bound)
                    throw new OutOfMemoryException();

                _object.setValue((UInt64)bound, item);
            }
            public void Clear()
            {
                int bound = (int)_object.getValueCount();
                // An already empty list is left as it is.
                _object.setValueCount(0x00);

                // For an empty list the reread count is 0, equal to the old count, so bound != 0
                // keeps that case from being taken as a failure.
                if(bound != 0 && (int)_object.getValueCount() == bound)
                    throw new OutOfMemoryException();
            }
            /// <summary>
            /// Uses the same == comparison as IndexOf, so it matches what Remove would find.
            /// </summary>
            public bool Contains(via.wwise.WwiseGlobalUserVariablesValue item)
            {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// Writes Count entries starting at arrayIndex without checking the array length.
            /// </summary>
            public void CopyTo(via.wwise.WwiseGlobalUserVariablesValue[] dst, int arrayIndex)
            {
                // i and j advance together, so slot j lands at dst[arrayIndex + j]; with
                // arrayIndex 2 and a count of 3, dst[2] to dst[4] are filled.
                int i = 0;
                int bound = (int)_object.getValueCount();
                for(int j = 0; j < bound; j++)
                {
                    dst[arrayIndex + i] = _object.getValue((UInt64)j);
                    i++;
                }
            }
            /// <summary>
            /// Finds the first equal value, shifts the rest down, and shrinks. On a failed shrink
            /// the shift is reversed and the item restored, then it throws.
            /// </summary>
            public bool Remove(via.wwise.WwiseGlobalUserVariablesValue item)
            {
                int bound = (int)_object.getValueCount();

                for(int i = 0; i < bound; i++)
                {
                    // Only the first match is removed; later equal values stay.
                    if(item == _object.getValue((UInt64)i))
                    {
                        via.wwise.WwiseGlobalUserVariablesValue backupItem = item;
                        for(int j = i; j < bound; j++)
                        {
                            // The trailing slot is nulled before the count shrinks.
                            _object.setValue((UInt64)j, j == (bound - 1) ? null : _object.getValue((UInt64)(j + 0x01)));
                        }
                        _object.setValueCount((UInt64)(bound - 0x01));

                        // Example: count 4, match at 1, so slots 1 and 2 took the old slots 2 and
                        // 3 and slot 3 became null. If the count is still 4, the loop copies slot
                        // 2 to 3 and slot 1 to 2, then slot 1 gets backupItem back.
                        if((int)_object.getValueCount() == bound)
                        {
                            for(int j = bound - 2; j >= i; j--)
                            {
                                _object.setValue((UInt64)j + 0x01, _object.getValue((UInt64)j));
                            }
                            _object.setValue((UInt64)i, backupItem);
                            throw new OutOfMemoryException();
                        }
                        return true;
                    }
                }

                // The result is false when nothing matched.
                return false;
            }
            /// <summary>
            /// Read from the native side on every access.
            /// </summary>
            public int Count
            {
                get
                {
                    return (int)_object.getValueCount();

                }
            }
            /// <summary>
            /// Add, Insert and both removals resize the native list.
            /// </summary>
            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }
            /// <summary>
            /// A linear scan using ==; returns -1 both for no match and for an empty list.
            /// </summary>
            public int IndexOf(via.wwise.WwiseGlobalUserVariablesValue item)
            {
                int bound = (int)_object.getValueCount();
                for(int i = 0; i < bound; i++)
                {
                    if(item == _object.getValue((UInt64)i))
                    {
                        return i;
                    }
                }
                return -1;
            }
            /// <summary>
            /// index is unchecked. The later elements are copied upward after the count grows.
            /// </summary>
            public void Insert(int index, via.wwise.WwiseGlobalUserVariablesValue item)
            {
                int bound = (int)_object.getValueCount();
                _object.setValueCount((UInt64)(bound + 0x01));

                // The count grows before any element moves, so a failed resize leaves the list
                // untouched.
                if((int)_object.getValueCount() == bound)
                    throw new OutOfMemoryException();

                // Copying from the top down moves each slot before it is overwritten. Example:
                // count 3, index 1: slot 3 gets the old slot 2, slot 2 gets the old slot 1, then
                // slot 1 gets item. With index equal to the count the loop does not run and item
                // is appended.
                for(int i = bound - 1; i >= index; i--)
                {
                    _object.setValue((UInt64)(i + 0x01), _object.getValue((UInt64)i));
                }

                _object.setValue((UInt64)index, item);
            }
            /// <summary>
            /// index is validated, then the element at index itself is removed, even with
            /// duplicates.
            /// </summary>
            public void RemoveAt(int index)
            {
                int bound = (int)_object.getValueCount();

                if(index < 0 || index >= bound)
                    throw new ArgumentOutOfRangeException();

                // The backup is read from the slot itself, so a rollback restores the exact
                // element removed.
                via.wwise.WwiseGlobalUserVariablesValue backupItem = _object.getValue((UInt64)index);
                for(int j = index; j < bound; j++)
                {
                    _object.setValue((UInt64)j, j == (bound - 1) ? null : _object.getValue((UInt64)(j + 0x01)));
                }
                _object.setValueCount((UInt64)(bound - 0x01));

                // Same rollback as Remove: the shift is undone and the element restored before
                // throwing.
                if((int)_object.getValueCount() == bound)
                {
                    for(int j = bound - 2; j >= index; j--)
                    {
                        _object.setValue((UInt64)j + 0x01, _object.getValue((UInt64)j));
                    }
                    _object.setValue((UInt64)index, backupItem);
                    throw new OutOfMemoryException();
                }
            }
            /// <summary>
            /// Both accessors check the index against the current count, so the setter can only
            /// replace an element, never grow the list.
            /// </summary>
            public via.wwise.WwiseGlobalUserVariablesValue this[int index]
            {
                get
                {
                    int bound = (int)_object.getValueCount();

                    if(index < 0 || index >= bound)
                        throw new ArgumentOutOfRangeException();

                    return _object.getValue((UInt64)index);
                }
                set
                {
                    int bound = (int)_object.getValueCount();

                    if(index < 0 || index >= bound)
                        throw new ArgumentOutOfRangeException();

                    _object.setValue((UInt64)index, value);
                }
            }
        }

        /// <summary>
        /// The adapter writes null into the trailing slot before shrinking the count.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseGlobalUserVariablesSetStateParam::setValue() is deprecated. use wrapped property via::wwise.WwiseGlobalUserVariablesSetStateParam.Value instead.")]
        public extern void setValue(UInt64 index, via.wwise.WwiseGlobalUserVariablesValue param_ptr);

        /// <summary>
        /// The adapter never trusts this call alone; it rereads getValueCount and treats an
        /// unchanged count as failure.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern void setValueCount(UInt64 count);

    }
}
