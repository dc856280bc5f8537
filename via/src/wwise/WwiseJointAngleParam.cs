/*
 * Declares three host-implemented record types: a trigger entry, a set of per-axis flags, and a
 * joint-angle record that holds a list of trigger entries. Each read of WwiseJointAngleParam's
 * TriggerParam property returns a new WrappedArrayContainer_TriggerParam. That wrapper keeps no
 * state of its own and maps every IList call to getTriggerParamCount, setTriggerParamCount,
 * getTriggerParam and setTriggerParam. Size changes are requested first and confirmed by reading
 * the count back. An unchanged count becomes an OutOfMemoryException, after any element moves have
 * been reversed. The host call sort is declared alongside, but the wrapper never uses it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via.wwise
{
        /// <summary>
        /// All fields are extern, so their values live in host storage, not in C# fields.
        /// </summary>
        [via.attribute.NativeType()]
        public class WwiseJointAngleTriggerParam
        {
            /* field */
            public extern float Threshold { get; set; }
            public extern string TriggerIdName { get; set; }
            public extern uint TriggerId { get; set; }
            public extern via.GameObject GameObjectPtr { get; set; }
        }

        /// <summary>
        /// The three flags are independent, and nothing here checks them, so any combination can be
        /// set, including none or all three.
        /// </summary>
        [via.attribute.NativeType()]
        public class JointAxis
        {
            /* field */
            public extern bool X { get; set; }
            public extern bool Y { get; set; }
            public extern bool Z { get; set; }
        }

        /// <summary>
        /// The trigger entries are not held in a managed field. The host owns them and exposes them
        /// only by count and index through the methods at the end of the class.
        /// </summary>
        [via.attribute.NativeType()]
        public class WwiseJointAngleParam
        {
            /// <summary>
            /// Each member reads the trigger count again, so wrappers over the same record always
            /// agree and see each other's edits immediately.
            /// </summary>
            public class WrappedArrayContainer_TriggerParam : IList<via.wwise.WwiseJointAngleTriggerParam>
            {
                WwiseJointAngleParam _object;

                public WrappedArrayContainer_TriggerParam(WwiseJointAngleParam v)
                {
                    _object = v;
                }

                public IEnumerator<via.wwise.WwiseJointAngleTriggerParam> GetEnumerator()
                {
                    // The count is read once, when enumeration starts at the first MoveNext. Later
                    // changes to the list do not move the loop bound.
                    int count = (int)_object.getTriggerParamCount();
                    for (int i = 0; i < count; i++)
                        yield return _object.getTriggerParam((ulong)i);
                }
                IEnumerator IEnumerable.GetEnumerator()
                {
                    return GetEnumerator();
                }

                public void Add(via.wwise.WwiseJointAngleTriggerParam item)
                {
                    // The count is grown first and checked by reading it back. Only after that is
                    // the trigger written into the old last index. Example: 2 triggers become 3,
                    // and the new one goes into slot 2.
                    int count_before = (int)_object.getTriggerParamCount();
                    _object.setTriggerParamCount((ulong)(count_before + 1));
                    if ((int)_object.getTriggerParamCount() == count_before)
                        throw new OutOfMemoryException();

                    _object.setTriggerParam((ulong)count_before, item);
                }

                public void Clear()
                {
                    // When the list was already empty, an unchanged count of 0 is correct, so the
                    // failure check is skipped.
                    int count_before = (int)_object.getTriggerParamCount();
                    _object.setTriggerParamCount(0);
                    if (count_before != 0 && (int)_object.getTriggerParamCount() == count_before)
                        throw new OutOfMemoryException();

                }

                public bool Contains(via.wwise.WwiseJointAngleTriggerParam item)
                {
                    return IndexOf(item) != -1;
                }

                /// <summary>
                /// Copies in list order, with dst_cnt moving in step with i. dst must have Count
                /// free slots from arrayIndex; otherwise the write throws after some slots are
                /// already filled.
                /// </summary>
                public void CopyTo(via.wwise.WwiseJointAngleTriggerParam[] dst, int arrayIndex)
                {
                    int dst_cnt = 0;
                    int this_cnt = (int)_object.getTriggerParamCount();
                    for (int i = 0; i < this_cnt; ++i, ++dst_cnt)
                    {
                        dst[arrayIndex + dst_cnt] = _object.getTriggerParam((ulong)i);
                    }
                }

                public bool Remove(via.wwise.WwiseJointAngleTriggerParam item)
                {
                    // Scans from the front and removes only the first trigger that matches with
                    // ==.
                    int count = (int)_object.getTriggerParamCount();
                    for (int i = 0; i < count; ++i)
                    {
                        if (item == _object.getTriggerParam((ulong)i))
                        {
                            // save off pointer
                            var holding = item;

                            // shift all the items after item in insert
                            for (int j = i; j < count; ++j)
                            {
                                // Closes the gap by shifting each later trigger one slot left and
                                // nulling the last slot. Example: for [T0,T1,T2,T3], removing T0
                                // gives [T1,T2,T3,null] before the count drops to 3.
                                _object.setTriggerParam((ulong)j, (j == (count - 1)) ? null : _object.getTriggerParam((ulong)(j + 1)));
                            }

                            // decrement insert
                            _object.setTriggerParamCount((ulong)(count - 1));

                            // If the count did not drop, the shift is undone from count-2 down to
                            // i, and the matched trigger is put back at i. This restores the
                            // original order before the throw. In the example, slots 3, 2 and 1
                            // get T3, T2 and T1 back, then slot 0 gets T0.
                            if ((int)_object.getTriggerParamCount() == count)
                            {
                                // re-increment insert
                                for (int j = count - 2; j >= i; --j)
                                {
                                    _object.setTriggerParam((ulong)(j + 1), _object.getTriggerParam((ulong)j));
                                }

                                // restore element
                                _object.setTriggerParam((ulong)i, holding);

                                throw new OutOfMemoryException();
                            }

                            return true;// has changed at index i
                        }
                    }
                    return false;//unchanged
                }

                public int Count
                {
                    // Recomputed from the host count on each read, cast from ulong to int.
                    get { return (int)_object.getTriggerParamCount(); }
                }

                public bool IsReadOnly
                {
                    get { return false; }
                }

                public int IndexOf(via.wwise.WwiseJointAngleTriggerParam item)
                {
                    // This linear search is shared by Contains. It returns -1 both for a missing
                    // trigger and for an empty list.
                    int count = (int)_object.getTriggerParamCount();
                    for (int i = 0; i < count; ++i)
                    {
                        if (item == _object.getTriggerParam((ulong)i))
                            return i;
                    }
                    return -1;
                }

                public void Insert(int index, via.wwise.WwiseJointAngleTriggerParam item)
                {
                    // The size is reserved before anything moves, so a failed resize throws with
                    // the list exactly as it was.
                    int count_before = (int)_object.getTriggerParamCount();
                    _object.setTriggerParamCount((ulong)(count_before + 1));
                    if ((int)_object.getTriggerParamCount() == count_before)
                        throw new OutOfMemoryException();

                    // shift all the items after index in insert
                    for (int i = count_before - 1; i >= index; --i)
                    {
                        // Shifts from the old end back to index, each trigger moving one slot
                        // right. Example: inserting T at 0 into [A,B] grows the count to 3, sets
                        // slot2=B and slot1=A, then slot0=T.
                        _object.setTriggerParam((ulong)(i + 1), _object.getTriggerParam((ulong)i));
                    }

                    _object.setTriggerParam((ulong)index, item);
                }

                public void RemoveAt(int index)
                {
                    // The range check runs before any write, so an out-of-range index changes
                    // nothing; an empty list rejects all indices.
                    int count = (int)_object.getTriggerParamCount();
                    if (index < 0 || index >= count)
                        throw new ArgumentOutOfRangeException();
                    // Removes the trigger at index itself, even if the same trigger appears earlier.
                    var holding = _object.getTriggerParam((ulong)index);
                    // Compacts from the given index, the same way Remove does from its match.
                    for (int j = index; j < count; ++j)
                    {
                        _object.setTriggerParam((ulong)j, (j == (count - 1)) ? null : _object.getTriggerParam((ulong)(j + 1)));
                    }
                    _object.setTriggerParamCount((ulong)(count - 1));
                    // A failed shrink is undone the same way as in Remove, restoring the trigger
                    // that was read from the slot.
                    if ((int)_object.getTriggerParamCount() == count)
                    {
                        for (int j = count - 2; j >= index; --j)
                        {
                            _object.setTriggerParam((ulong)(j + 1), _object.getTriggerParam((ulong)j));
                        }
                        _object.setTriggerParam((ulong)index, holding);
                        throw new OutOfMemoryException();
                    }
                }

                public via.wwise.WwiseJointAngleTriggerParam this[int index]
                {
                    get
                    {
                        // Both accessors are limited to the current count. Writing past the end
                        // throws instead of growing the list.
                        int count = (int)_object.getTriggerParamCount();
                        if (index < 0 || index >= count)
                            throw new ArgumentOutOfRangeException();
                        return _object.getTriggerParam((ulong)index);
                    }
                    set
                    {
                        int count = (int)_object.getTriggerParamCount();
                        if (index < 0 || index >= count)
                            throw new ArgumentOutOfRangeException();
                        _object.setTriggerParam((ulong)index, value);
                    }
                }
            }
            /// <summary>
            /// Builds a new wrapper on every access. Nothing is cached, so any wrapper reflects the
            /// record's current triggers.
            /// </summary>
            public WrappedArrayContainer_TriggerParam TriggerParam
            {
                get {
                    return new WrappedArrayContainer_TriggerParam(this);
                }
            }

            /* field */
            public extern string JointCenterName { get; set; }
            public extern uint JointCenterHash { get; set; }
            public extern string JointAName { get; set; }
            public extern uint JointAHash { get; set; }
            public extern string JointBName { get; set; }
            public extern uint JointBHash { get; set; }
            public extern JointAxis JointAxis { get; set; }
            public extern float AntiRepeatingTimer { get; set; }
            public extern bool WholeTrigger { get; set; }
            public extern bool Absolute { get; set; }
            public extern float Angle { get; set; }
            public extern float AngleVelocity { get; set; }
            public extern bool IsValid { get; set; }
            public extern bool IsEnable { get; set; }
            public extern via.vec3 VectorA { get; set; }
            public extern via.vec3 VectorB { get; set; }
            public extern bool Posted { get; set; }
            public extern float ElapsedTime { get; set; }

            /* native functions */
            [Obsolete("method via::wwise::WwiseJointAngleParam::getTriggerParam() is deprecated. use wrapped property via::wwise.WwiseJointAngleParam.TriggerParam instead.")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern via.wwise.WwiseJointAngleTriggerParam getTriggerParam(ulong index);
            /// <summary>
            /// This count is the only size information the wrapper relies on, and it reads it at
            /// the start of each operation.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern ulong getTriggerParamCount();
            [Obsolete("method via::wwise::WwiseJointAngleParam::setTriggerParam() is deprecated. use wrapped property via::wwise.WwiseJointAngleParam.TriggerParam instead.")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void setTriggerParam(ulong index, via.wwise.WwiseJointAngleTriggerParam trigger_ptr);
            /// <summary>
            /// Resize failures are detected only by this call leaving getTriggerParamCount
            /// unchanged.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void setTriggerParamCount(ulong count);
            /// <summary>
            /// The wrapper never calls this. Positions set through TriggerParam stay as Add, Insert
            /// and the removals leave them.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void sort();
        }
}
