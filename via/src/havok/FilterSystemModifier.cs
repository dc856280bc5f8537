/*
 * Exposes a native physics modifier's filter-system name and two native int arrays, the sub-system
 * ids and the not-collide-with ids, as extern calls, then wraps each array in an IList<int> view.
 * A view holds only the modifier reference. Every list operation rereads the native count and goes
 * element by element through the index getters and setters, so nothing is cached and changes made
 * through another view show at once. A resize sets the count and reads it back: an unchanged count
 * is treated as an allocation failure and raised as OutOfMemoryException, after the view undoes
 * any shifts it made. Writes past the old end are valid only after the count has been raised.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.havok {
    /// <summary>
    /// Modifier that sets a named filter system on its target bodies, with sub-system ids and the
    /// ids they must not collide with.
    /// </summary>
    [NativeType]
    public class FilterSystemModifier : PhysicsBodyModifier {
        /// <summary>
        /// Reads entry idx of the not-collide-with array; the NotCollideWith view passes its int
        /// indexes cast to uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [global::System.Obsolete("method via::havok::FilterSystemModifier::getNotCollideWith() is deprecated. use wrapped property via::havok.FilterSystemModifier.NotCollideWith instead.")]
        extern public int getNotCollideWith(uint idx);

        /// <summary>
        /// The views read this count at the start of each operation, and read it again after a
        /// resize to detect failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public uint getNotCollideWithCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [global::System.Obsolete("method via::havok::FilterSystemModifier::getSubSystemId() is deprecated. use wrapped property via::havok.FilterSystemModifier.SubSystemId instead.")]
        extern public int getSubSystemId(uint idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public uint getSubSystemIdCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [global::System.Obsolete("method via::havok::FilterSystemModifier::setNotCollideWith() is deprecated. use wrapped property via::havok.FilterSystemModifier.NotCollideWith instead.")]
        extern public void setNotCollideWith(uint idx, int id);

        /// <summary>
        /// Resizes the native array; the views do not expect an exception here and judge success by
        /// reading the count back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setNotCollideWithCount(uint size);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [global::System.Obsolete("method via::havok::FilterSystemModifier::setSubSystemId() is deprecated. use wrapped property via::havok.FilterSystemModifier.SubSystemId instead.")]
        extern public void setSubSystemId(uint idx, int id);

        /// <summary>
        /// Used both to grow and to shrink; Clear passes 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setSubSystemIdCount(uint size);

        /// <summary>
        /// Filter system name, read and written straight through the native side.
        /// </summary>
        extern public string SystemName { get; set; }

        /// <summary>
        /// Each read returns a new live view over the native sub-system id array.
        /// </summary>
        public WrappedArrayContainer_SubSystemId SubSystemId { get { return new WrappedArrayContainer_SubSystemId(this); } }

        /// <summary>
        /// List view over the sub-system ids. It grows, shrinks and shifts entries through the
        /// native count and element calls, and checks each resize by reading the count back.
        /// </summary>
        public class WrappedArrayContainer_SubSystemId : global::System.Collections.Generic.IList<int> {
            /// <summary>
            /// The view's only state; any number of views over one modifier share the same native
            /// array.
            /// </summary>
            FilterSystemModifier _object;

            public WrappedArrayContainer_SubSystemId(FilterSystemModifier v) {
                _object = v;
            }

            /// <summary>
            /// Being an iterator, it reads the count on the first MoveNext rather than when
            /// GetEnumerator is called, and reads it only once, so later growth is not yielded.
            /// </summary>
            public global::System.Collections.Generic.IEnumerator<int> GetEnumerator() {
                int length = (int)_object.getSubSystemIdCount();
                for (int i = 0; i < length; ++i)
                    yield return _object.getSubSystemId((uint)i);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

            public void Add(int item) {
                // Example: with 3 ids the count is set to 4 and item is written at index 3.
                var count = (int)_object.getSubSystemIdCount();
                _object.setSubSystemIdCount((uint)(count + 1));
                // An unchanged count after the resize is taken as an allocation failure, and the
                // new slot is not written.
                if ((int)_object.getSubSystemIdCount() == count)
                    throw new global::System.OutOfMemoryException();
                // Slot count exists only because the grow above succeeded.
                _object.setSubSystemId((uint)count, item);
            }

            public void Clear() {
                var count = (int)_object.getSubSystemIdCount();
                _object.setSubSystemIdCount(0);
                // Clearing a list that is already empty does not throw, although the count stays at zero.
                if (count != 0 && (int)_object.getSubSystemIdCount() == count)
                    throw new global::System.OutOfMemoryException();
            }

            /// <summary>
            /// Plain int equality through a linear scan; an empty list gives false.
            /// </summary>
            public bool Contains(int item) {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// dst and arrayIndex are not checked: a null dst or too little room raises the array's
            /// own exception partway through, after earlier entries have been written.
            /// </summary>
            public void CopyTo(int[] dst, int arrayIndex) {
                var j = 0;
                var srcLength = (int)_object.getSubSystemIdCount();
                // j is the offset into dst and always equals i.
                for (var i = 0; i < srcLength; i++, j++)
                    dst[arrayIndex + j] = _object.getSubSystemId((uint)i);
            }

            /// <summary>
            /// Only the first match is removed. On a failed shrink, the shifted entries and the
            /// removed id are put back before the throw; a value that is not present returns
            /// false.
            /// </summary>
            public bool Remove(int item) {
                // Example: ids [5,7,9], Remove(7) matches at i = 1, writes 9 to slot 1 and 0 to
                // slot 2, then shrinks to [5,9].
                var count = (int)_object.getSubSystemIdCount();
                for (var i = 0; i < count; i++) {
                    if (item == _object.getSubSystemId((uint)i)) {
                        var saved = item;
                        {
                            // The last slot is reset to 0 before the shrink.
                            for (var j = i; j < count; j++)
                                _object.setSubSystemId((uint)j, j == count - 1 ? default : _object.getSubSystemId((uint)(j + 1)));
                        }
                        // The shrink comes after the shift so the slot dropped is the zeroed last
                        // one.
                        _object.setSubSystemIdCount((uint)(count - 1));
                        // Any change in the count is taken as success, not only a drop to count -
                        // 1.
                        if ((int)_object.getSubSystemIdCount() != count)
                            return true;
                        {
                            // Undoes the down-shift from the back: with [5,9,0] and i = 1, slot 2
                            // gets 9 again, then slot 1 gets the saved 7, giving [5,7,9].
                            for (var j = count - 2; j >= i; j--)
                                _object.setSubSystemId((uint)j + 1, _object.getSubSystemId((uint)j));
                        }
                        _object.setSubSystemId((uint)i, saved);
                        throw new global::System.OutOfMemoryException();
                    }
                }
                return false;
            }

            public int Count { get { return (int)_object.getSubSystemIdCount(); } }

            /// <summary>
            /// All IList mutators are supported, each going through the native setters.
            /// </summary>
            public bool IsReadOnly { get { return false; } }

            /// <summary>
            /// Returns the first matching position; an empty list or a missing value gives -1.
            /// </summary>
            public int IndexOf(int item) {
                var length = (int)_object.getSubSystemIdCount();
                for (var i = 0; i < length; i++)
                    if (item == _object.getSubSystemId((uint)i))
                        return i;
                return -1;
            }

            /// <summary>
            /// No range check on index; growth is checked before any entry is shifted.
            /// </summary>
            public void Insert(int index, int item) {
                // Example: [5,9] with Insert(1, 7) grows to 3, copies 9 into slot 2, then writes 7
                // into slot 1, giving [5,7,9]. With index equal to the count the loop does not
                // run, and it acts like Add.
                var count = (int)_object.getSubSystemIdCount();
                _object.setSubSystemIdCount((uint)(count + 1));
                if ((int)_object.getSubSystemIdCount() == count)
                    throw new global::System.OutOfMemoryException();
                // Copies back to front so each value is read before its slot is overwritten.
                for (var i = count - 1; i >= index; i--)
                    _object.setSubSystemId((uint)i + 1, _object.getSubSystemId((uint)i));
                _object.setSubSystemId((uint)index, item);
            }

            /// <summary>
            /// Same shift-then-shrink as Remove, but addressed by position, and the range is
            /// checked first, so index equal to Count is rejected.
            /// </summary>
            public void RemoveAt(int index) {
                var count = (int)_object.getSubSystemIdCount();
                if (index < 0 || index >= count)
                    throw new global::System.ArgumentOutOfRangeException();
                // Kept so that it can be put back at index if the shrink fails.
                var removed = _object.getSubSystemId((uint)(index));
                for (int j = index; j < count; j++)
                    _object.setSubSystemId((uint)(j), j == count - 1 ? 0 : _object.getSubSystemId((uint)(j + 1)));
                _object.setSubSystemIdCount((uint)(count - 1));
                // On failure the tail is shifted back up and the removed id restored, so the list
                // is as it was before the throw.
                if ((int)_object.getSubSystemIdCount() == count) {
                    for (int j = count - 2; j >= index; j--)
                        _object.setSubSystemId((uint)(j + 1), _object.getSubSystemId((uint)(j)));
                    _object.setSubSystemId((uint)(index), removed);
                    throw new global::System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Both accessors check against the live native count, so valid indexes are 0 to Count
            /// - 1; this indexer never resizes.
            /// </summary>
            public int this[int index] {
                get {
                    var count = (int)_object.getSubSystemIdCount();
                    if (index < 0 || index >= count)
                        throw new global::System.ArgumentOutOfRangeException();
                    return _object.getSubSystemId((uint)index);
                }
                set {
                    var count = (int)_object.getSubSystemIdCount();
                    if (index < 0 || index >= count)
                        throw new global::System.ArgumentOutOfRangeException();
                    _object.setSubSystemId((uint)index, value);
                }
            }
        }

        /// <summary>
        /// Each read returns a new live view over the native not-collide-with id array.
        /// </summary>
        public WrappedArrayContainer_NotCollideWith NotCollideWith { get { return new WrappedArrayContainer_NotCollideWith(this); } }

        /// <summary>
        /// List view over the not-collide-with ids, with the same resize-and-verify rules as
        /// SubSystemId.
        /// </summary>
        public class WrappedArrayContainer_NotCollideWith : global::System.Collections.Generic.IList<int> {
            /// <summary>
            /// Holds only the modifier, so every NotCollideWith view over it sees the same native
            /// array.
            /// </summary>
            FilterSystemModifier _object;

            public WrappedArrayContainer_NotCollideWith(FilterSystemModifier v) {
                _object = v;
            }

            /// <summary>
            /// Lazy like the SubSystemId enumerator: the count is read once, on the first MoveNext.
            /// </summary>
            public global::System.Collections.Generic.IEnumerator<int> GetEnumerator() {
                int length = (int)_object.getNotCollideWithCount();
                for (int i = 0; i < length; ++i)
                    yield return _object.getNotCollideWith((uint)i);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

            /// <summary>
            /// Grows by one, checks that the count changed, then writes item into the old last
            /// index.
            /// </summary>
            public void Add(int item) {
                var count = (int)_object.getNotCollideWithCount();
                _object.setNotCollideWithCount((uint)(count + 1));
                if ((int)_object.getNotCollideWithCount() == count)
                    throw new global::System.OutOfMemoryException();
                _object.setNotCollideWith((uint)count, item);
            }

            public void Clear() {
                var count = (int)_object.getNotCollideWithCount();
                _object.setNotCollideWithCount(0);
                // Clearing an empty list does not throw, although the count cannot change.
                if (count != 0 && (int)_object.getNotCollideWithCount() == count)
                    throw new global::System.OutOfMemoryException();
            }

            public bool Contains(int item) {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// Makes no check of dst or arrayIndex; a short or null array fails partway through
            /// with its own exception.
            /// </summary>
            public void CopyTo(int[] dst, int arrayIndex) {
                var j = 0;
                var srcLength = (int)_object.getNotCollideWithCount();
                for (var i = 0; i < srcLength; i++, j++)
                    dst[arrayIndex + j] = _object.getNotCollideWith((uint)i);
            }

            /// <summary>
            /// Removes the first equal id, or restores the list and throws if the count did not
            /// drop; a value that is not present returns false.
            /// </summary>
            public bool Remove(int item) {
                // Scans for the first equal id; ids are ints, so the comparison is by value.
                var count = (int)_object.getNotCollideWithCount();
                for (var i = 0; i < count; i++) {
                    if (item == _object.getNotCollideWith((uint)i)) {
                        var saved = item;
                        {
                            // Shifts the tail down one slot and sets the last slot to 0.
                            for (var j = i; j < count; j++)
                                _object.setNotCollideWith((uint)j, j == count - 1 ? default : _object.getNotCollideWith((uint)(j + 1)));
                        }
                        // Shrinks only after the shift, so the slot dropped holds the 0.
                        _object.setNotCollideWithCount((uint)(count - 1));
                        if ((int)_object.getNotCollideWithCount() != count)
                            return true;
                        {
                            // Rollback copies from the back, undoing the down-shift before the
                            // saved id goes back at i.
                            for (var j = count - 2; j >= i; j--)
                                _object.setNotCollideWith((uint)j + 1, _object.getNotCollideWith((uint)j));
                        }
                        _object.setNotCollideWith((uint)i, saved);
                        throw new global::System.OutOfMemoryException();
                    }
                }
                return false;
            }

            /// <summary>
            /// Native count cast to int; read fresh on each access.
            /// </summary>
            public int Count { get { return (int)_object.getNotCollideWithCount(); } }

            public bool IsReadOnly { get { return false; } }

            /// <summary>
            /// First match wins; returns -1 for an empty list or an absent id.
            /// </summary>
            public int IndexOf(int item) {
                var length = (int)_object.getNotCollideWithCount();
                for (var i = 0; i < length; i++)
                    if (item == _object.getNotCollideWith((uint)i))
                        return i;
                return -1;
            }

            /// <summary>
            /// index is not checked; the native count is grown first, then entries shift upward
            /// from index.
            /// </summary>
            public void Insert(int index, int item) {
                // Example: [4] with Insert(0, 8) grows to 2, copies 4 into slot 1, then writes 8
                // into slot 0, giving [8,4].
                var count = (int)_object.getNotCollideWithCount();
                _object.setNotCollideWithCount((uint)(count + 1));
                if ((int)_object.getNotCollideWithCount() == count)
                    throw new global::System.OutOfMemoryException();
                // Copying back to front keeps every value from being overwritten before it moves.
                for (var i = count - 1; i >= index; i--)
                    _object.setNotCollideWith((uint)i + 1, _object.getNotCollideWith((uint)i));
                _object.setNotCollideWith((uint)index, item);
            }

            /// <summary>
            /// Only the range is checked here; the entry at index is removed and later ones move down.
            /// </summary>
            public void RemoveAt(int index) {
                // index must be 0 to Count - 1; anything else throws before the array is touched.
                var count = (int)_object.getNotCollideWithCount();
                if (index < 0 || index >= count)
                    throw new global::System.ArgumentOutOfRangeException();
                var removed = _object.getNotCollideWith((uint)(index));
                // Moves later entries down and zeroes the last slot.
                for (int j = index; j < count; j++)
                    _object.setNotCollideWith((uint)(j), j == count - 1 ? 0 : _object.getNotCollideWith((uint)(j + 1)));
                _object.setNotCollideWithCount((uint)(count - 1));
                // An unchanged count means the shrink failed; the shift is reversed and the
                // removed id restored before the throw.
                if ((int)_object.getNotCollideWithCount() == count) {
                    for (int j = count - 2; j >= index; j--)
                        _object.setNotCollideWith((uint)(j + 1), _object.getNotCollideWith((uint)(j)));
                    _object.setNotCollideWith((uint)(index), removed);
                    throw new global::System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Reads and writes are both range-checked against the current native count.
            /// </summary>
            public int this[int index] {
                get {
                    var count = (int)_object.getNotCollideWithCount();
                    if (index < 0 || index >= count)
                        throw new global::System.ArgumentOutOfRangeException();
                    return _object.getNotCollideWith((uint)index);
                }
                set {
                    var count = (int)_object.getNotCollideWithCount();
                    if (index < 0 || index >= count)
                        throw new global::System.ArgumentOutOfRangeException();
                    _object.setNotCollideWith((uint)index, value);
                }
            }
        }

    }
}
