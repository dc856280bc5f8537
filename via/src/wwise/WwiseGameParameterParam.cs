/*
 * Describes a game-parameter record whose fields are all implemented by the runtime host, and
 * gives it a list view over its joint entries. The JointParam property builds a new
 * WrappedArrayContainer_JointParam on every read. That wrapper holds only a back reference and
 * turns each IList call into calls to getJointParamCount, setJointParamCount, getJointParam and
 * setJointParam, so no items or counts are cached on the managed side. Every resize asks for the
 * new count first and then reads it back. If the count is unchanged, the resize is treated as
 * failed and raised as OutOfMemoryException, after any element moves have been undone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via.wwise
{
        /// <summary>
        /// The fields have no C# storage: reads and writes go through the host. The joint list is
        /// reached by index and count through the InternalCall methods at the end of the class.
        /// </summary>
        [via.attribute.NativeType()]
        public class WwiseGameParameterParam
        {
            /* field */
            public extern string Namespace { get; set; }
            public extern string Component { get; set; }
            public extern string Array { get; set; }
            public extern ulong Index { get; set; }
            public extern string Property { get; set; }
            public extern string GameParameterIdName { get; set; }
            public extern uint GameParameterId { get; set; }
            public extern bool Global { get; set; }
            public extern bool AllJoint { get; set; }
            public extern via.Component InstancePtr { get; set; }
            public extern float CurrentValue { get; set; }
            public extern bool Initialized { get; set; }
            public extern bool Released { get; set; }
            /// <summary>
            /// This list view keeps no buffer, so two wrappers over the same record see each
            /// other's changes at once. Each member reads the count again instead of remembering
            /// it.
            /// </summary>
            public class WrappedArrayContainer_JointParam : IList<via.wwise.WwiseJointParam>
            {
                /// <summary>
                /// This is the record whose joint list the view reads and writes; all list state
                /// lives there.
                /// </summary>
                WwiseGameParameterParam _object;

                public WrappedArrayContainer_JointParam(WwiseGameParameterParam v)
                {
                    _object = v;
                }

                public IEnumerator<via.wwise.WwiseJointParam> GetEnumerator()
                {
                    // The iterator body runs at the first MoveNext, so the count is read then and
                    // kept as the loop bound for the rest of the enumeration.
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
                    // The slot is reserved before the item is written. Example: a count of 3
                    // requests 4; if the count still reads 3, the call throws without writing
                    // anything, otherwise the item lands in slot 3.
                    int count_before = (int)_object.getJointParamCount();
                    _object.setJointParamCount((ulong)(count_before + 1));
                    if ((int)_object.getJointParamCount() == count_before)
                        throw new OutOfMemoryException();

                    _object.setJointParam((ulong)count_before, item);
                }

                public void Clear()
                {
                    // An empty list can't show a failed clear, because its count is 0 either way.
                    // The count_before != 0 guard keeps that case from throwing.
                    int count_before = (int)_object.getJointParamCount();
                    _object.setJointParamCount(0);
                    if (count_before != 0 && (int)_object.getJointParamCount() == count_before)
                        throw new OutOfMemoryException();

                }

                public bool Contains(via.wwise.WwiseJointParam item)
                {
                    // Uses the same == comparison and front-to-back scan as IndexOf.
                    return IndexOf(item) != -1;
                }

                public void CopyTo(via.wwise.WwiseJointParam[] dst, int arrayIndex)
                {
                    // dst must have room for Count items from arrayIndex onward. Otherwise the
                    // array write throws partway through, with the earlier slots already filled.
                    int dst_cnt = 0;
                    int this_cnt = (int)_object.getJointParamCount();
                    for (int i = 0; i < this_cnt; ++i, ++dst_cnt)
                    {
                        dst[arrayIndex + dst_cnt] = _object.getJointParam((ulong)i);
                    }
                }

                public bool Remove(via.wwise.WwiseJointParam item)
                {
                    // Only the first entry that matches with == is removed; later duplicates stay
                    // in the list.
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
                                // Each slot from i takes its right neighbour, and the last slot is
                                // set to null before shrinking. Example: for [A,B,C], removing B
                                // (i=1) sets slot1=C and slot2=null, then count 2 leaves [A,C].
                                _object.setJointParam((ulong)j, (j == (count - 1)) ? null : _object.getJointParam((ulong)(j + 1)));
                            }

                            // decrement insert
                            _object.setJointParamCount((ulong)(count - 1));

                            // An unchanged count means the shrink failed. The shift is then
                            // reversed from the end back to i, and the removed item goes back into
                            // slot i. Continuing the example, j=1 sets slot2=C, then slot1=B,
                            // giving [A,B,C] again before the throw.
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
                    // The host's ulong count is cast to int on every read.
                    get { return (int)_object.getJointParamCount(); }
                }

                public bool IsReadOnly
                {
                    get { return false; }
                }

                public int IndexOf(via.wwise.WwiseJointParam item)
                {
                    // Returns the first index whose entry matches with ==, or -1 when there is no
                    // match or the list is empty.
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
                    // The list grows before any element moves, so a failed resize throws with the
                    // contents unchanged.
                    int count_before = (int)_object.getJointParamCount();
                    _object.setJointParamCount((ulong)(count_before + 1));
                    if ((int)_object.getJointParamCount() == count_before)
                        throw new OutOfMemoryException();

                    // shift all the items after index in insert
                    for (int i = count_before - 1; i >= index; --i)
                    {
                        // The loop walks backwards so each item is copied before its slot is
                        // overwritten. Example: inserting X at 1 into [A,B,C] grows the count to
                        // 4, sets slot3=C and slot2=B, then slot1=X, giving [A,X,B,C]. An index
                        // equal to the old count skips the loop and acts like Add.
                        _object.setJointParam((ulong)(i + 1), _object.getJointParam((ulong)i));
                    }

                    _object.setJointParam((ulong)index, item);
                }

                public void RemoveAt(int index)
                {
                    // Valid indices run from 0 to count-1, so an empty list rejects every index.
                    int count = (int)_object.getJointParamCount();
                    if (index < 0 || index >= count)
                        throw new ArgumentOutOfRangeException();
                    // Removes the entry at index itself, even if an equal reference sits earlier.
                    var holding = _object.getJointParam((ulong)index);
                    // This is the same compaction as Remove, except it starts at the given index
                    // instead of at a searched match.
                    for (int j = index; j < count; ++j)
                    {
                        _object.setJointParam((ulong)j, (j == (count - 1)) ? null : _object.getJointParam((ulong)(j + 1)));
                    }
                    _object.setJointParamCount((ulong)(count - 1));
                    // On a failed shrink, this rolls back like Remove, but it restores the item
                    // read from the slot rather than an argument.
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
                        // Both accessors check the index against the current count. The setter can
                        // only replace an existing slot and never grows the list; use Add or
                        // Insert for that.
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
            /// Each read returns a fresh wrapper that shares nothing but this record. Keeping one
            /// wrapper behaves the same as reading the property again.
            /// </summary>
            public WrappedArrayContainer_JointParam JointParam
            {
                get {
                    return new WrappedArrayContainer_JointParam(this);
                }
            }

            /* native functions */
            [Obsolete("method via::wwise::WwiseGameParameterParam::getJointParam() is deprecated. use wrapped property via::wwise.WwiseGameParameterParam.JointParam instead.")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern via.wwise.WwiseJointParam getJointParam(ulong index);
            /// <summary>
            /// The wrapper reads this count before every operation; it is the only size information
            /// the wrapper uses.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern ulong getJointParamCount();
            [Obsolete("method via::wwise::WwiseGameParameterParam::setJointParam() is deprecated. use wrapped property via::wwise.WwiseGameParameterParam.JointParam instead.")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void setJointParam(ulong index, via.wwise.WwiseJointParam joint_param_ptr);
            /// <summary>
            /// The wrapper treats a call that leaves getJointParamCount unchanged as a failure. Its
            /// error checks therefore rely on a successful resize showing up in the count.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void setJointParamCount(ulong count);

        }
}
