/*
 * Extends Animation with a native array of RigLayer entries, reached through extern count and
 * index calls. The RigLayer property wraps the array in an IList view that keeps only the owner
 * reference, so each member reads the live count and slots. Resizing goes through
 * setRigLayerCount, and a count unchanged by that call is raised as OutOfMemoryException. Remove
 * and RemoveAt restore the earlier contents before throwing.
 */
using via.attribute;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;

namespace via.motion
{
    [NativeType]
    public class RigTest : Animation
    {
        /// <summary>
        /// The wrapper's indexer range-checks before it calls this method, but a direct call is
        /// passed through unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::motion::RigTest::getRigLayer() is deprecated. use wrapped property via::motion.RigTest.RigLayer instead.")]
        public extern RigLayer getRigLayer(int idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern int /* via::uint */ getRigLayerCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::motion::RigTest::setRigLayer() is deprecated. use wrapped property via::motion.RigTest.RigLayer instead.")]
        public extern void setRigLayer(int idx, RigLayer ptr);

        /// <summary>
        /// The wrapper re-reads the count after each resize, and an unchanged value means the
        /// resize failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setRigLayerCount(int /* via::uint */ size);


        public class WrappedArrayContainer_RigLayer : IList<RigLayer>
        {
            /// <summary>
            /// The view's only field, so views over the same RigTest always agree.
            /// </summary>
            private RigTest _object;
            public WrappedArrayContainer_RigLayer(RigTest v)
            {
                _object = v;
            }

            public IEnumerator<RigLayer> GetEnumerator()
            {
                // The loop bound is taken once, so entries changed mid-iteration do not affect how
                // many indices are visited.
                int count = _object.getRigLayerCount(); for (int i = 0; i < count; i++) { yield return _object.getRigLayer(i); }
            }
            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(RigLayer item)
            {
                // Grows the array first so that slot prev_count exists. For example, count 3
                // becomes 4 and the item is written at index 3. If the count stays 3, the method
                // throws before writing.
                int prev_count = _object.getRigLayerCount();
                _object.setRigLayerCount(prev_count + 1);
                if (_object.getRigLayerCount() == prev_count) { throw new System.OutOfMemoryException(); }
                _object.setRigLayer(prev_count, item);
            }

            public void Clear()
            {
                int prev_count = _object.getRigLayerCount();
                // An already empty list does not throw, though 0 equals the previous count.
                _object.setRigLayerCount(0);
                if (prev_count != 0 && _object.getRigLayerCount() == prev_count)
                {
                    throw new System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Uses IndexOf, so null matches the first null slot.
            /// </summary>
            public bool Contains(RigLayer item)
            {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// dst and arrayIndex are not validated. Three layers at arrayIndex 0 need a length of
            /// 3, and a shorter array throws after the first entries have already been copied.
            /// </summary>
            public void CopyTo(RigLayer[] dst, int arrayIndex)
            {
                int il = 0;
                int count = _object.getRigLayerCount();
                for (int i = 0; i < count; i++)
                {
                    dst[arrayIndex + il] = _object.getRigLayer(i);
                    ++il;
                }
            }

            public bool Remove(RigLayer item)
            {
                // Matches by reference, removes only the first hit, and reports false with no
                // hit.
                int count = _object.getRigLayerCount();
                for (int i = 0; i < count; i++)
                {
                    if (item == _object.getRigLayer(i))
                    {
                        RigLayer temp = item;
                        // Shifts the later layers down and nulls the final slot before shrinking.
                        // For example, removing a from [a,b,c] gives [b,c,null], and the count
                        // then becomes 2.
                        for (int j = i; j < count; j++) { _object.setRigLayer(j, j == count - 1 ? null : _object.getRigLayer(j + 1)); }
                        _object.setRigLayerCount(count - 1);
                        if (_object.getRigLayerCount() == count)
                        {
                            // Moves the layers back up from the top and restores the matched layer
                            // at i, so nothing has changed when the exception leaves.
                            for (int j = count - 2; j >= i; j--) { _object.setRigLayer(j + 1, _object.getRigLayer(j)); }
                            _object.setRigLayer(i, temp);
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
                    return _object.getRigLayerCount();
                }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            /// <summary>
            /// Returns the first index holding the same reference as item, or -1 if none does.
            /// </summary>
            public int IndexOf(RigLayer item)
            {
                int count = _object.getRigLayerCount();
                for (int i = 0; i < count; i++)
                {
                    if (item == _object.getRigLayer(i))
                    {
                        return i;
                    }
                }
                return -1;
            }

            public void Insert(int index, RigLayer item)
            {
                int prev_count = _object.getRigLayerCount();
                // Grows the array before any shift, so a failed grow throws with the layers
                // untouched.
                _object.setRigLayerCount(prev_count + 1);
                if (_object.getRigLayerCount() == prev_count) { throw new System.OutOfMemoryException(); }
                // The high-to-low shift keeps the tail in order. Example: [a,b] inserting x at 0
                // gives [x,a,b]. Index is unchecked.
                for (int i = prev_count - 1; i >= index; i--)
                {
                    _object.setRigLayer(i + 1, _object.getRigLayer(i));
                }
                _object.setRigLayer(index, item);
            }

            public void RemoveAt(int index)
            {
                int count = _object.getRigLayerCount();
                if (index < 0 || index >= count)
                {
                    throw new System.ArgumentOutOfRangeException();
                }
                // Removes the entry at index itself, even when an equal entry comes earlier.
                RigLayer temp = _object.getRigLayer(index);
                // Uses the same downward shift as Remove, starting at index.
                for (int j = index; j < count; j++) { _object.setRigLayer(j, j == count - 1 ? null : _object.getRigLayer(j + 1)); }
                _object.setRigLayerCount(count - 1);
                // If the shrink fails, the layers are shifted back and temp is reinstated at index
                // before the exception is thrown.
                if (_object.getRigLayerCount() == count)
                {
                    for (int j = count - 2; j >= index; j--) { _object.setRigLayer(j + 1, _object.getRigLayer(j)); }
                    _object.setRigLayer(index, temp);
                    throw new System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Both accessors check the index against the live count, so negative values and values
            /// at or above Count throw ArgumentOutOfRangeException.
            /// </summary>
            public RigLayer this[int index]
            {
                get
                {
                    int count = _object.getRigLayerCount();
                    if (index < 0 || index >= count)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    return _object.getRigLayer(index);
                }
                set
                {
                    int count = _object.getRigLayerCount();
                    if (index < 0 || index >= count)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    _object.setRigLayer(index, value);
                }
            }
        }
        /// <summary>
        /// Returns a new view on each access. The views are interchangeable because every entry
        /// lives on the owner.
        /// </summary>
        public WrappedArrayContainer_RigLayer RigLayer
        {
            get
            {
                return new WrappedArrayContainer_RigLayer(this);
            }
        }
    }
}
