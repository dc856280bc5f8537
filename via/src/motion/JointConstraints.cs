/*
 * Declares JointConstraintsLayer, which has no managed members, and JointConstraints, a Constraint
 * holding a native array of those layers plus a write-back-to-parent flag. The Layer property
 * returns an IList view that keeps only the owner reference and reads the live count on every
 * call. The view resizes through setLayerCount and throws OutOfMemoryException when the count does
 * not change. On that failure, Remove and RemoveAt first restore the array.
 */
using via.attribute;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;

namespace via.motion
{
    [NativeType]
    public class JointConstraintsLayer
    {
    }

    [NativeType]
    public class JointConstraints : Constraint
    {
        /// <summary>
        /// The wrapper's indexer range-checks before it calls this method, but a direct call does
        /// not.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::motion::JointConstraints::getLayer() is deprecated. use wrapped property via::motion.JointConstraints.Layer instead.")]
        public extern JointConstraintsLayer getLayer(int idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern int /* via::uint */ getLayerCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::motion::JointConstraints::setLayer() is deprecated. use wrapped property via::motion.JointConstraints.Layer instead.")]
        public extern void setLayer(int idx, JointConstraintsLayer ptr);

        /// <summary>
        /// The wrapper confirms each resize by reading getLayerCount again afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setLayerCount(int /* via::uint */ size);

        /// <summary>親への書き戻し</summary>
        public extern bool EnabledWriteBackToParent { get; set; }


        public class WrappedArrayContainer_Layer : IList<JointConstraintsLayer>
        {
            /// <summary>
            /// This is the view's only state, so all wrappers for one owner share the same entries.
            /// </summary>
            private JointConstraints _object;
            public WrappedArrayContainer_Layer(JointConstraints v)
            {
                _object = v;
            }

            public IEnumerator<JointConstraintsLayer> GetEnumerator()
            {
                // The count is read once up front, so additions or removals during iteration do
                // not change the number of indices visited.
                int count = _object.getLayerCount(); for (int i = 0; i < count; i++) { yield return _object.getLayer(i); }
            }
            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(JointConstraintsLayer item)
            {
                // Grows the array first, then fills the new last slot. For example, count 0
                // becomes 1 and the item goes to index 0. If the count stays 0, the method throws
                // without writing.
                int prev_count = _object.getLayerCount();
                _object.setLayerCount(prev_count + 1);
                if (_object.getLayerCount() == prev_count) { throw new System.OutOfMemoryException(); }
                _object.setLayer(prev_count, item);
            }

            public void Clear()
            {
                int prev_count = _object.getLayerCount();
                // Calling this on an empty list does not throw, though the count stays at 0 and
                // equals prev_count.
                _object.setLayerCount(0);
                if (prev_count != 0 && _object.getLayerCount() == prev_count)
                {
                    throw new System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Relies on IndexOf, so a null item is found in a null slot.
            /// </summary>
            public bool Contains(JointConstraintsLayer item)
            {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// dst and arrayIndex are not checked. Two entries at arrayIndex 3 need a length of 5,
            /// and a shorter array fails after the first entry is already written.
            /// </summary>
            public void CopyTo(JointConstraintsLayer[] dst, int arrayIndex)
            {
                int il = 0;
                int count = _object.getLayerCount();
                for (int i = 0; i < count; i++)
                {
                    dst[arrayIndex + il] = _object.getLayer(i);
                    ++il;
                }
            }

            public bool Remove(JointConstraintsLayer item)
            {
                // Uses reference comparison, stops after the first match, and returns false with no match.
                int count = _object.getLayerCount();
                for (int i = 0; i < count; i++)
                {
                    if (item == _object.getLayer(i))
                    {
                        JointConstraintsLayer temp = item;
                        // Moves each later layer down one slot and nulls the final slot before
                        // shrinking. For example, removing c from [a,b,c] gives [a,b,null], and
                        // the count then becomes 2.
                        for (int j = i; j < count; j++) { _object.setLayer(j, j == count - 1 ? null : _object.getLayer(j + 1)); }
                        _object.setLayerCount(count - 1);
                        if (_object.getLayerCount() == count)
                        {
                            // Moves the entries back up from the top and restores the matched
                            // layer at i, leaving the array as it was before the exception.
                            for (int j = count - 2; j >= i; j--) { _object.setLayer(j + 1, _object.getLayer(j)); }
                            _object.setLayer(i, temp);
                            throw new System.OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public int Count
            {
                get
                {
                    return _object.getLayerCount();
                }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            /// <summary>
            /// Returns the first position holding the same reference as item, or -1 if none does.
            /// </summary>
            public int IndexOf(JointConstraintsLayer item)
            {
                int count = _object.getLayerCount();
                for (int i = 0; i < count; i++)
                {
                    if (item == _object.getLayer(i))
                    {
                        return i;
                    }
                }
                return -1;
            }

            public void Insert(int index, JointConstraintsLayer item)
            {
                // Grows the array before shifting so that slot prev_count exists. If the grow
                // fails, nothing has moved yet. For example, inserting x at 1 in [a,b,c] gives
                // [a,x,b,c].
                int prev_count = _object.getLayerCount();
                _object.setLayerCount(prev_count + 1);
                if (_object.getLayerCount() == prev_count) { throw new System.OutOfMemoryException(); }
                // Descending copies keep the order of the later entries; index is not validated.
                for (int i = prev_count - 1; i >= index; i--)
                {
                    _object.setLayer(i + 1, _object.getLayer(i));
                }
                _object.setLayer(index, item);
            }

            public void RemoveAt(int index)
            {
                int count = _object.getLayerCount();
                if (index < 0 || index >= count)
                {
                    throw new System.ArgumentOutOfRangeException();
                }
                // Removes the entry at index itself, even when an equal entry comes earlier.
                JointConstraintsLayer temp = _object.getLayer(index);
                // Uses the same downward shift as Remove, beginning at index.
                for (int j = index; j < count; j++) { _object.setLayer(j, j == count - 1 ? null : _object.getLayer(j + 1)); }
                _object.setLayerCount(count - 1);
                // If the shrink fails, the original order and the removed layer are put back
                // before the exception is thrown.
                if (_object.getLayerCount() == count)
                {
                    for (int j = count - 2; j >= index; j--) { _object.setLayer(j + 1, _object.getLayer(j)); }
                    _object.setLayer(index, temp);
                    throw new System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Both accessors check the index against the live count and reject negative values or
            /// values at or above Count.
            /// </summary>
            public JointConstraintsLayer this[int index]
            {
                get
                {
                    int count = _object.getLayerCount();
                    if (index < 0 || index >= count)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    return _object.getLayer(index);
                }
                set
                {
                    int count = _object.getLayerCount();
                    if (index < 0 || index >= count)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    _object.setLayer(index, value);
                }
            }
        }
        /// <summary>
        /// Creates a new view on each access. This is cheap, and any two views behave the same
        /// because the owner holds all the data.
        /// </summary>
        public WrappedArrayContainer_Layer Layer
        {
            get
            {
                return new WrappedArrayContainer_Layer(this);
            }
        }
    }
}
