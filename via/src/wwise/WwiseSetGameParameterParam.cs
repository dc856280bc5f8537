/*
 * Describes a host-implemented record for setting a game parameter: an id and name, a global flag,
 * an all-joint flag, a value, and a list of joint entries. The JointParam property creates a new
 * WrappedArrayContainer_JointParam on every read. That wrapper forwards each IList operation to
 * getJointParamCount, setJointParamCount, getJointParam and setJointParam, and keeps no copy of
 * the items. Each resize is confirmed by reading the count back. An unchanged count is raised as
 * OutOfMemoryException, and Remove and RemoveAt first restore the element order they had shifted.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

namespace via.wwise
{
        /// <summary>
        /// Fields are extern and stored by the host; the joint list is reached only through the
        /// index-and-count methods at the end of the class.
        /// </summary>
        [via.attribute.NativeType()]
        public class WwiseSetGameParameterParam
        {
            /* field */
            public extern string GameParameterIdName { get; set; }
            public extern uint GameParameterId { get; set; }
            public extern bool Global { get; set; }
            public extern bool AllJoint { get; set; }
            public extern float Value { get; set; }
            /// <summary>
            /// A list view with no buffer of its own. Every call works directly on the record's
            /// host-side joint list.
            /// </summary>
            public class WrappedArrayContainer_JointParam : IList<via.wwise.WwiseJointParam>
            {
                /// <summary>
                /// This is the record being viewed; all list contents and the count live there.
                /// </summary>
                WwiseSetGameParameterParam _object;

                public WrappedArrayContainer_JointParam(WwiseSetGameParameterParam v)
                {
                    _object = v;
                }

                public IEnumerator<via.wwise.WwiseJointParam> GetEnumerator()
                {
                    // The bound is fixed when enumeration starts, at the first MoveNext. Entries
                    // added afterwards are not yielded.
                    int count = (int)_object.getJointParamCount();
                    for (int i = 0; i < count; i++)
                        yield return _object.getJointParam((ulong)i);
                }
                IEnumerator IEnumerable.GetEnumerator()
                {
                    return GetEnumerator();
                }

                public void Add(via.wwise.WwiseJointParam item)
                {
                    // The list grows first and is checked by reading the count back, so the item
                    // is written only once its slot exists. Example: a count of 0 becomes 1, and
                    // the item goes into slot 0.
                    int count_before = (int)_object.getJointParamCount();
                    _object.setJointParamCount((ulong)(count_before + 1));
                    if ((int)_object.getJointParamCount() == count_before)
                        throw new OutOfMemoryException();

                    _object.setJointParam((ulong)count_before, item);
                }

                public void Clear()
                {
                    // A list that was already empty keeps count 0, which would look like a
                    // failure. The nonzero guard keeps it from throwing.
                    int count_before = (int)_object.getJointParamCount();
                    _object.setJointParamCount(0);
                    if (count_before != 0 && (int)_object.getJointParamCount() == count_before)
                        throw new OutOfMemoryException();

                }

                /// <summary>
                /// Shares IndexOf's front-to-back == search.
                /// </summary>
                public bool Contains(via.wwise.WwiseJointParam item)
                {
                    return IndexOf(item) != -1;
                }

                /// <summary>
                /// Copies entries in order into dst from arrayIndex. The array must hold Count more
                /// items, or the write throws after partial output.
                /// </summary>
                public void CopyTo(via.wwise.WwiseJointParam[] dst, int arrayIndex)
                {
                    int dst_cnt = 0;
                    int this_cnt = (int)_object.getJointParamCount();
                    for (int i = 0; i < this_cnt; ++i, ++dst_cnt)
                    {
                        dst[arrayIndex + dst_cnt] = _object.getJointParam((ulong)i);
                    }
                }

                public bool Remove(via.wwise.WwiseJointParam item)
                {
                    // Stops at the first entry that matches with ==; any later duplicates remain.
                    int count = (int)_object.getJointParamCount();
                    for (int i = 0; i < count; ++i)
                    {
                        if (item == _object.getJointParam((ulong)i))
                        {
                            // save off pointer
                            var holding = item;

                            // shift all the items after item in insert
                            for (int j = i; j < count; ++j)
                            {
                                // Pulls each following entry one slot left and nulls the vacated
                                // last slot before shrinking. Example: for [A,B], removing A sets
                                // slot0=B and slot1=null, and count 1 leaves [B].
                                _object.setJointParam((ulong)j, (j == (count - 1)) ? null : _object.getJointParam((ulong)(j + 1)));
                            }

                            // decrement insert
                            _object.setJointParamCount((ulong)(count - 1));

                            // If the shrink failed, the shift is undone from the end back to i,
                            // and the matched item is restored at i. In the example, j=0 sets
                            // slot1=B, then slot0=A, giving [A,B] again.
                            if ((int)_object.getJointParamCount() == count)
                            {
                                // re-increment insert
                                for (int j = count - 2; j >= i; --j)
                                {
                                    _object.setJointParam((ulong)(j + 1), _object.getJointParam((ulong)j));
                                }

                                // restore element
                                _object.setJointParam((ulong)i, holding);

                                throw new OutOfMemoryException();
                            }

                            return true;// has changed at index i
                        }
                    }
                    return false;//unchanged
                }

                public int Count
                {
                    // Reads the host count each time and casts it to int.
                    get { return (int)_object.getJointParamCount(); }
                }

                public bool IsReadOnly
                {
                    get { return false; }
                }

                public int IndexOf(via.wwise.WwiseJointParam item)
                {
                    // Returns the first matching index, or -1 when there is none, including when
                    // the list is empty.
                    int count = (int)_object.getJointParamCount();
                    for (int i = 0; i < count; ++i)
                    {
                        if (item == _object.getJointParam((ulong)i))
                            return i;
                    }
                    return -1;
                }

                public void Insert(int index, via.wwise.WwiseJointParam item)
                {
                    // Because the count is raised before any element moves, a failed growth leaves
                    // the list untouched.
                    int count_before = (int)_object.getJointParamCount();
                    _object.setJointParamCount((ulong)(count_before + 1));
                    if ((int)_object.getJointParamCount() == count_before)
                        throw new OutOfMemoryException();

                    // shift all the items after index in insert
                    for (int i = count_before - 1; i >= index; --i)
                    {
                        // Walks backwards so no entry is overwritten before it is copied. Example:
                        // inserting X at 2 into [A,B,C] gives count 4 and slot3=C, then slot2=X,
                        // for [A,B,X,C].
                        _object.setJointParam((ulong)(i + 1), _object.getJointParam((ulong)i));
                    }

                    _object.setJointParam((ulong)index, item);
                }

                public void RemoveAt(int index)
                {
                    // Only 0 to count-1 is accepted. The check comes before any write, so a bad
                    // index changes nothing.
                    int count = (int)_object.getJointParamCount();
                    if (index < 0 || index >= count)
                        throw new ArgumentOutOfRangeException();
                    // Removes the entry at index itself, even with an earlier duplicate.
                    var holding = _object.getJointParam((ulong)index);
                    // The same left shift as Remove, starting at the given index.
                    for (int j = index; j < count; ++j)
                    {
                        _object.setJointParam((ulong)j, (j == (count - 1)) ? null : _object.getJointParam((ulong)(j + 1)));
                    }
                    _object.setJointParamCount((ulong)(count - 1));
                    // The rollback matches Remove's and restores the entry taken from the slot.
                    if ((int)_object.getJointParamCount() == count)
                    {
                        for (int j = count - 2; j >= index; --j)
                        {
                            _object.setJointParam((ulong)(j + 1), _object.getJointParam((ulong)j));
                        }
                        _object.setJointParam((ulong)index, holding);
                        throw new OutOfMemoryException();
                    }
                }

                public via.wwise.WwiseJointParam this[int index]
                {
                    get
                    {
                        // Reads and writes are allowed only inside the current count. The setter
                        // replaces an entry and never grows the list.
                        int count = (int)_object.getJointParamCount();
                        if (index < 0 || index >= count)
                            throw new ArgumentOutOfRangeException();
                        return _object.getJointParam((ulong)index);
                    }
                    set
                    {
                        int count = (int)_object.getJointParamCount();
                        if (index < 0 || index >= count)
                            throw new ArgumentOutOfRangeException();
                        _object.setJointParam((ulong)index, value);
                    }
                }
            }
            /// <summary>
            /// Returns a new wrapper on each read; the wrappers share nothing except this record.
            /// </summary>
            public WrappedArrayContainer_JointParam JointParam
            {
                get {
                    return new WrappedArrayContainer_JointParam(this);
                }
            }

            /* native functions */
            [Obsolete("method via::wwise::WwiseSetGameParameterParam::getJointParam() is deprecated. use wrapped property via::wwise.WwiseSetGameParameterParam.JointParam instead.")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern via.wwise.WwiseJointParam getJointParam(ulong index);
            /// <summary>
            /// The wrapper's only source for the list size, read at the start of every operation.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern ulong getJointParamCount();
            [Obsolete("method via::wwise::WwiseSetGameParameterParam::setJointParam() is deprecated. use wrapped property via::wwise.WwiseSetGameParameterParam.JointParam instead.")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void setJointParam(ulong index, via.wwise.WwiseJointParam joint_param_ptr);
            /// <summary>
            /// The wrapper treats a resize as failed exactly when this call leaves
            /// getJointParamCount unchanged.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void setJointParamCount(ulong count);

        }
}
