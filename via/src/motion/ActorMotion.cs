/*
 * Extends SecondaryAnimation with a native array of ActorLayer entries, reached through extern
 * calls by index and count. The Layer property wraps that array in an IList view that holds only a
 * reference to the owner, so each call reads the live count and slots. Growing or shrinking goes
 * through setLayerCount. If the count is unchanged afterwards, the wrapper treats that as an
 * allocation failure and throws OutOfMemoryException. Remove and RemoveAt restore the old contents
 * before they throw.
 */
using via.attribute;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;

namespace via.motion
{
    [NativeType]
    public class ActorMotion : SecondaryAnimation
    {
        /// <summary>
        /// The wrapper's indexer range-checks before it calls this method, but direct callers get
        /// no managed bounds check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::motion::ActorMotion::getLayer() is deprecated. use wrapped property via::motion.ActorMotion.Layer instead.")]
        public extern ActorLayer getLayer(int idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern int /* via::uint */ getLayerCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::motion::ActorMotion::setLayer() is deprecated. use wrapped property via::motion.ActorMotion.Layer instead.")]
        public extern void setLayer(int idx, ActorLayer ptr);

        /// <summary>
        /// The wrapper reads the count back after each call, because an unchanged value is the only
        /// sign it uses to detect a failed resize.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setLayerCount(int /* via::uint */ size);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void update(ExpressionUpdate update);

        public class WrappedArrayContainer_Layer : IList<ActorLayer>
        {
            /// <summary>
            /// This is the only field, and the wrapper keeps no copy of the entries, so any two
            /// wrappers over one owner see the same data.
            /// </summary>
            private ActorMotion _object;
            public WrappedArrayContainer_Layer(ActorMotion v)
            {
                _object = v;
            }

            /// <summary>
            /// The count is read once before the loop, so entries added or removed during
            /// enumeration do not change how many indices are visited.
            /// </summary>
            public IEnumerator<ActorLayer> GetEnumerator()
            {
                int count = _object.getLayerCount(); for (int i = 0; i < count; i++) { yield return _object.getLayer(i); }
            }
            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// Grows the array first so that slot prev_count exists, then writes to it. For
            /// example, count 2 grows to 3 and the item lands at index 2. If the count is still 2,
            /// nothing is written and the method throws.
            /// </summary>
            public void Add(ActorLayer item)
            {
                int prev_count = _object.getLayerCount();
                _object.setLayerCount(prev_count + 1);
                if (_object.getLayerCount() == prev_count) { throw new System.OutOfMemoryException(); }
                _object.setLayer(prev_count, item);
            }

            public void Clear()
            {
                int prev_count = _object.getLayerCount();
                // When the list is already empty the count stays 0, which matches prev_count; that
                // is not a failure.
                _object.setLayerCount(0);
                if (prev_count != 0 && _object.getLayerCount() == prev_count)
                {
                    throw new System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Delegates to IndexOf, so a null item matches a null slot.
            /// </summary>
            public bool Contains(ActorLayer item)
            {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// Neither dst nor arrayIndex is checked. With count 3 and arrayIndex 2, dst must have
            /// length 5 or more; a shorter array throws partway through, after the earlier entries
            /// have already been copied.
            /// </summary>
            public void CopyTo(ActorLayer[] dst, int arrayIndex)
            {
                int il = 0;
                int count = _object.getLayerCount();
                for (int i = 0; i < count; i++)
                {
                    dst[arrayIndex + il] = _object.getLayer(i);
                    ++il;
                }
            }

            public bool Remove(ActorLayer item)
            {
                // Finds by reference equality, removes only the first match, and returns false
                // when no match was found.
                int count = _object.getLayerCount();
                for (int i = 0; i < count; i++)
                {
                    if (item == _object.getLayer(i))
                    {
                        ActorLayer temp = item;
                        // Moves each later entry down one slot and nulls the last slot before
                        // shrinking. For example, removing b from [a,b,c] gives [a,c,null], and
                        // then the count drops to 2.
                        for (int j = i; j < count; j++) { _object.setLayer(j, j == count - 1 ? null : _object.getLayer(j + 1)); }
                        _object.setLayerCount(count - 1);
                        if (_object.getLayerCount() == count)
                        {
                            // Copies entries back up from high to low and puts the removed item in
                            // slot i, so the list is exactly as before when the exception leaves.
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
            /// Scans from index 0 and compares with == on the reference type, so it returns the
            /// first matching position.
            /// </summary>
            public int IndexOf(ActorLayer item)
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

            public void Insert(int index, ActorLayer item)
            {
                int prev_count = _object.getLayerCount();
                _object.setLayerCount(prev_count + 1);
                if (_object.getLayerCount() == prev_count) { throw new System.OutOfMemoryException(); }
                // Copies run from the end down to index, so each entry is read before it is
                // overwritten. Example: [a,b,c] inserting x at 0 gives [x,a,b,c]. Index is unchecked.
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
                ActorLayer temp = _object.getLayer(index);
                // Uses the same shift as Remove: with index 0, [a,b,c] becomes [b,c,null] before
                // the count falls to 2.
                for (int j = index; j < count; j++) { _object.setLayer(j, j == count - 1 ? null : _object.getLayer(j + 1)); }
                _object.setLayerCount(count - 1);
                // If the shrink fails, the entries are shifted back and temp is restored at index
                // before the exception is thrown.
                if (_object.getLayerCount() == count)
                {
                    for (int j = count - 2; j >= index; j--) { _object.setLayer(j + 1, _object.getLayer(j)); }
                    _object.setLayer(index, temp);
                    throw new System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Both accessors check against the live count, so an index equal to Count throws
            /// ArgumentOutOfRangeException instead of reaching the native call.
            /// </summary>
            public ActorLayer this[int index]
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
        /// Returns a new wrapper on each access. The wrappers are interchangeable because all state
        /// stays with the owner.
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
