/*
 * Extends Constraint with a native array of ConstraintTargetJoint entries and a native
 * GameObjectName string. The ConstraintJoint property returns an IList view over that array. The
 * view keeps only the owner reference, so every member reads the live count and slots. Resizing
 * goes through setConstraintJointCount, and the view treats an unchanged count afterwards as
 * allocation failure, throwing OutOfMemoryException. Remove and RemoveAt restore the previous
 * contents first.
 */
using via.attribute;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;

namespace via.motion
{
    [NativeType]
    public class ConstraintJoints : Constraint
    {
        /// <summary>
        /// The wrapper's indexer checks the range before it calls this method; a direct call has no
        /// managed check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::motion::ConstraintJoints::getConstraintJoint() is deprecated. use wrapped property via::motion.ConstraintJoints.ConstraintJoint instead.")]
        public extern ConstraintTargetJoint getConstraintJoint(int idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern int /* via::uint */ getConstraintJointCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::motion::ConstraintJoints::setConstraintJoint() is deprecated. use wrapped property via::motion.ConstraintJoints.ConstraintJoint instead.")]
        public extern void setConstraintJoint(int idx, ConstraintTargetJoint ptr);

        /// <summary>
        /// Each wrapper operation that resizes reads the count back afterwards, because an
        /// unchanged value is how a failed resize is detected.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setConstraintJointCount(int /* via::uint */ count);

        /// <summary>
        /// A native-backed string with no managed link to the joint array.
        /// </summary>
        public extern string GameObjectName { get; set; }


        public class WrappedArrayContainer_ConstraintJoint : IList<ConstraintTargetJoint>
        {
            /// <summary>
            /// Holds only the owner, so several wrappers over one ConstraintJoints object always
            /// agree.
            /// </summary>
            private ConstraintJoints _object;
            public WrappedArrayContainer_ConstraintJoint(ConstraintJoints v)
            {
                _object = v;
            }

            public IEnumerator<ConstraintTargetJoint> GetEnumerator()
            {
                // The bound is captured once, so changes made while iterating do not alter how
                // many indices are visited.
                int count = _object.getConstraintJointCount(); for (int i = 0; i < count; i++) { yield return _object.getConstraintJoint(i); }
            }
            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(ConstraintTargetJoint item)
            {
                // Grows the array before writing so that slot prev_count exists. For example, a
                // count of 1 becomes 2 and the item goes to index 1. If the count stays 1, nothing
                // is written and the method throws.
                int prev_count = _object.getConstraintJointCount();
                _object.setConstraintJointCount(prev_count + 1);
                if (_object.getConstraintJointCount() == prev_count) { throw new System.OutOfMemoryException(); }
                _object.setConstraintJoint(prev_count, item);
            }

            public void Clear()
            {
                int prev_count = _object.getConstraintJointCount();
                // Clearing a list that is already empty leaves the count at 0 == prev_count, which
                // is not a failure.
                _object.setConstraintJointCount(0);
                if (prev_count != 0 && _object.getConstraintJointCount() == prev_count)
                {
                    throw new System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Goes through IndexOf, so passing null finds the first null slot.
            /// </summary>
            public bool Contains(ConstraintTargetJoint item)
            {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// Neither dst nor arrayIndex is validated. Four entries at arrayIndex 1 need
            /// dst.Length of at least 5; a shorter array throws partway through, with the earlier
            /// entries already written.
            /// </summary>
            public void CopyTo(ConstraintTargetJoint[] dst, int arrayIndex)
            {
                int il = 0;
                int count = _object.getConstraintJointCount();
                for (int i = 0; i < count; i++)
                {
                    dst[arrayIndex + il] = _object.getConstraintJoint(i);
                    ++il;
                }
            }

            public bool Remove(ConstraintTargetJoint item)
            {
                // Compares by reference, so only the first matching entry is removed. The method
                // returns false when nothing matched.
                int count = _object.getConstraintJointCount();
                for (int i = 0; i < count; i++)
                {
                    if (item == _object.getConstraintJoint(i))
                    {
                        ConstraintTargetJoint temp = item;
                        // Shifts every later entry down one slot and nulls the last one before the
                        // shrink. For example, removing a from [a,b] gives [b,null], and then the
                        // count becomes 1.
                        for (int j = i; j < count; j++) { _object.setConstraintJoint(j, j == count - 1 ? null : _object.getConstraintJoint(j + 1)); }
                        _object.setConstraintJointCount(count - 1);
                        if (_object.getConstraintJointCount() == count)
                        {
                            // Reverses the shift from the top down and puts the matched item back
                            // at i, so the array is unchanged when the exception propagates.
                            for (int j = count - 2; j >= i; j--) { _object.setConstraintJoint(j + 1, _object.getConstraintJoint(j)); }
                            _object.setConstraintJoint(i, temp);
                            throw new System.OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Reads the owner on each access; nothing is cached.
            /// </summary>
            public int Count
            {
                get
                {
                    return _object.getConstraintJointCount();
                }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            /// <summary>
            /// Returns the lowest index whose slot is the same reference as item, or -1 if there is
            /// none.
            /// </summary>
            public int IndexOf(ConstraintTargetJoint item)
            {
                int count = _object.getConstraintJointCount();
                for (int i = 0; i < count; i++)
                {
                    if (item == _object.getConstraintJoint(i))
                    {
                        return i;
                    }
                }
                return -1;
            }

            /// <summary>
            /// Grows first so slot prev_count exists, then shifts entries up from index. The loop
            /// runs high to low, so each copy reads a slot before it is overwritten. Example:
            /// [a,b,c] inserting x at 1 gives [a,x,b,c]. Index is not range-checked.
            /// </summary>
            public void Insert(int index, ConstraintTargetJoint item)
            {
                int prev_count = _object.getConstraintJointCount();
                _object.setConstraintJointCount(prev_count + 1);
                if (_object.getConstraintJointCount() == prev_count) { throw new System.OutOfMemoryException(); }
                for (int i = prev_count - 1; i >= index; i--)
                {
                    _object.setConstraintJoint(i + 1, _object.getConstraintJoint(i));
                }
                _object.setConstraintJoint(index, item);
            }

            public void RemoveAt(int index)
            {
                int count = _object.getConstraintJointCount();
                if (index < 0 || index >= count)
                {
                    throw new System.ArgumentOutOfRangeException();
                }
                // Removes the entry at index itself, even when the same joint appears earlier.
                ConstraintTargetJoint temp = _object.getConstraintJoint(index);
                // Uses the same downward shift as Remove, starting at the given index.
                for (int j = index; j < count; j++) { _object.setConstraintJoint(j, j == count - 1 ? null : _object.getConstraintJoint(j + 1)); }
                _object.setConstraintJointCount(count - 1);
                // If the count did not drop, the entries are moved back and temp is returned to
                // index before the exception is thrown.
                if (_object.getConstraintJointCount() == count)
                {
                    for (int j = count - 2; j >= index; j--) { _object.setConstraintJoint(j + 1, _object.getConstraintJoint(j)); }
                    _object.setConstraintJoint(index, temp);
                    throw new System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Both accessors validate against the current count, so any index from Count upward,
            /// or any negative index, throws ArgumentOutOfRangeException.
            /// </summary>
            public ConstraintTargetJoint this[int index]
            {
                get
                {
                    int count = _object.getConstraintJointCount();
                    if (index < 0 || index >= count)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    return _object.getConstraintJoint(index);
                }
                set
                {
                    int count = _object.getConstraintJointCount();
                    if (index < 0 || index >= count)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    _object.setConstraintJoint(index, value);
                }
            }
        }
        /// <summary>
        /// Each access returns a fresh wrapper. Because all state stays with the owner, a stored
        /// wrapper and a new one behave the same.
        /// </summary>
        public WrappedArrayContainer_ConstraintJoint ConstraintJoint
        {
            get
            {
                return new WrappedArrayContainer_ConstraintJoint(this);
            }
        }
    }
}
