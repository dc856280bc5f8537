/*
 * Gives every cloth modifier two native-held indexed lists, instance names and target ids, and
 * exposes each as an IList view. The views store no elements: each call reads the count and
 * elements through the native get and set methods, so every view sees the current native contents.
 * Size changes go through the count setters. When a resize leaves the count unchanged, the views
 * throw OutOfMemoryException, and the removing calls first move the shifted elements back. Derived
 * modifiers inherit both lists and override setupCloth.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.havok
{
    [NativeType]
    public abstract class ClothInstanceModifier : PhysicsModifier
    {
        /// <summary>
        /// Index-level accessors that the wrapper classes call; the Obsolete attribute points
        /// callers to the InstanceName and TargetId properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][Obsolete("method via::havok::ClothInstanceModifier::getInstanceName() is deprecated. use wrapped property via::havok.ClothInstanceModifier.InstanceName instead.")] public extern string getInstanceName(uint idx);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern uint getInstanceNameCount();
        [MethodImpl(MethodImplOptions.InternalCall)][Obsolete("method via::havok::ClothInstanceModifier::getTargetId() is deprecated. use wrapped property via::havok.ClothInstanceModifier.TargetId instead.")] public extern int getTargetId(uint idx);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern uint getTargetIdCount();
        [MethodImpl(MethodImplOptions.InternalCall)][Obsolete("method via::havok::ClothInstanceModifier::setInstanceName() is deprecated. use wrapped property via::havok.ClothInstanceModifier.InstanceName instead.")] public extern void setInstanceName(uint idx, string bodyName);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setInstanceNameCount(uint size);
        [MethodImpl(MethodImplOptions.InternalCall)][Obsolete("method via::havok::ClothInstanceModifier::setTargetId() is deprecated. use wrapped property via::havok.ClothInstanceModifier.TargetId instead.")] public extern void setTargetId(uint idx, int id);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setTargetIdCount(uint size);
        /// <summary>
        /// Natively implemented override; derived modifiers override it again, also natively.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public override extern bool setupCloth(Cloth comp);

        /// <summary>
        /// A live view over the native instance-name list: only the owner reference is held, so
        /// each member re-reads the native count.
        /// </summary>
        public class WrappedArrayContainer_InstanceName : IList<string> {
            private ClothInstanceModifier _object;
            public WrappedArrayContainer_InstanceName(ClothInstanceModifier v) {
                _object = v;
            }
            public IEnumerator<string> GetEnumerator() {
                // The count is read once when enumeration starts, so names added during the loop
                // are not yielded.
                for (int i = 0, N = (int)_object.getInstanceNameCount(); i < N; i++) {
                    yield return _object.getInstanceName((uint)i);
                }
            }
            IEnumerator IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }
            /// <summary>
            /// Grows the list first and writes afterwards: with count 3, the count is set to 4 and
            /// the name goes to index 3.
            /// </summary>
            public void Add(string item) {
                int _count = (int)_object.getInstanceNameCount();
                _object.setInstanceNameCount((uint)(_count + 1));
                // An unchanged count means the native resize did not take place, so the write is
                // skipped and the exception is thrown.
                if ((int)_object.getInstanceNameCount() == _count) {
                    throw new OutOfMemoryException();
                }
                _object.setInstanceName((uint)_count, item);
            }
            public void Clear() {
                int _count = (int)_object.getInstanceNameCount();
                _object.setInstanceNameCount(0);
                // When the list was already empty, an unchanged count is the expected result, so
                // the check applies only when _count is nonzero.
                if (_count != 0 && (int)_object.getInstanceNameCount() == _count) {
                    throw new OutOfMemoryException();
                }
            }
            public bool Contains(string item) {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// No bounds check is made, so a destination too short for arrayIndex plus Count raises
            /// the array's own IndexOutOfRangeException partway through the copy.
            /// </summary>
            public void CopyTo(string[] dst, int arrayIndex) {
                int j = 0;
                int _count = (int)_object.getInstanceNameCount();
                for (int i = 0; i < _count; i++) {
                    dst[arrayIndex + j] = _object.getInstanceName((uint)i);
                    j++;
                }
            }
            /// <summary>
            /// Removes only the first entry equal to item, using string ==, so the match is by
            /// value and a null item matches a null entry.
            /// </summary>
            public bool Remove(string item) {
                int _count = (int)_object.getInstanceNameCount();
                for (int i = 0; i < _count; i++) {
                    if (item == _object.getInstanceName((uint)i)) {
                        string backup = item;
                        // Moves later names down one slot and clears the last one: [a,b,c] with b
                        // removed becomes [a,c,null] before the count shrinks.
                        for (int j = i; j < _count; j++) {
                            _object.setInstanceName((uint)j, j == (_count - 1) ? default(string) : _object.getInstanceName((uint)(j + 1)));
                        }
                        _object.setInstanceNameCount((uint)(_count - 1));
                        // Any change in the count is taken as success; otherwise the following
                        // steps undo the shift.
                        if ((int)_object.getInstanceNameCount() != _count) {
                            return true;
                        }
                        // The rollback moves names back up from the end and puts the matched value
                        // at i, so [a,c,null] returns to [a,b,c].
                        for (int j = _count - 2; j >= i; j--) {
                            _object.setInstanceName((uint)(j + 1), _object.getInstanceName((uint)j));
                        }
                        _object.setInstanceName((uint)i, backup);
                        throw new OutOfMemoryException();
                    }
                }
                return false;
            }
            public int Count { get { return (int)_object.getInstanceNameCount(); } }
            public bool IsReadOnly { get { return false; } }
            /// <summary>
            /// A linear scan that returns the first matching index, or -1; Contains relies on this
            /// value.
            /// </summary>
            public int IndexOf(string item) {
                int _count = (int)_object.getInstanceNameCount();
                for (int i = 0; i < _count; i++) {
                    if (item == _object.getInstanceName((uint)i)) {
                        return i;
                    }
                }
                return -1;
            }
            /// <summary>
            /// The index is not range-checked. Index equal to Count appends, and a failed resize
            /// throws before any name has moved.
            /// </summary>
            public void Insert(int index, string item) {
                int _count = (int)_object.getInstanceNameCount();
                _object.setInstanceNameCount((uint)(_count + 1));
                if ((int)_object.getInstanceNameCount() == _count) {
                    throw new OutOfMemoryException();
                }
                // The loop runs from the end so that no name is overwritten before it is copied:
                // [a,b] with Insert(1,x) becomes [a,x,b].
                for (int i = _count - 1; i >= index; i--) {
                    _object.setInstanceName((uint)(i + 1), _object.getInstanceName((uint)i));
                }
                _object.setInstanceName((uint)index, item);
            }
            /// <summary>
            /// The index is checked against the count, and then the item at index is removed and
            /// later items move down.
            /// </summary>
            public void RemoveAt(int index) {
                int _count = (int)_object.getInstanceNameCount();
                if (index < 0 || index >= _count) {
                    throw new ArgumentOutOfRangeException();
                }
                // The removed name is kept so that it can be put back if the shrink fails.
                var removed = _object.getInstanceName((uint)(index));
                for (int j = index; j < _count; j++)
                    _object.setInstanceName((uint)(j), j == _count - 1 ? null : _object.getInstanceName((uint)(j + 1)));
                _object.setInstanceNameCount((uint)(_count - 1));
                // The rollback runs from j = _count - 2 down to index. For [a,b,c] with
                // RemoveAt(0), it rebuilds [b,c,null] into [a,b,c].
                if ((int)_object.getInstanceNameCount() == _count) {
                    for (int j = _count - 2; j >= index; j--)
                        _object.setInstanceName((uint)(j + 1), _object.getInstanceName((uint)(j)));
                    _object.setInstanceName((uint)(index), removed);
                    throw new OutOfMemoryException();
                }
            }
            /// <summary>
            /// Both accessors reject negative indices and indices at or beyond the count before
            /// calling into native code.
            /// </summary>
            public string this[int index] {
                get {
                    int _count = (int)_object.getInstanceNameCount();
                    if (index < 0 || index >= _count) {
                        throw new ArgumentOutOfRangeException();
                    }
                    return _object.getInstanceName((uint)index);
                }
                set {
                    int _count = (int)_object.getInstanceNameCount();
                    if (index < 0 || index >= _count) {
                        throw new ArgumentOutOfRangeException();
                    }
                    _object.setInstanceName((uint)index, value);
                }
            }
        }

        /// <summary>
        /// Builds a new view on every access; all views read the same native list, so keeping one
        /// around is no different from reading the property again.
        /// </summary>
        public WrappedArrayContainer_InstanceName InstanceName { get { return new WrappedArrayContainer_InstanceName(this); } }

        /// <summary>
        /// The same live-view pattern over the native target-id list, with int equality and 0 as
        /// the cleared value.
        /// </summary>
        public class WrappedArrayContainer_TargetId : IList<int> {
            private ClothInstanceModifier _object;
            public WrappedArrayContainer_TargetId(ClothInstanceModifier v) {
                _object = v;
            }
            public IEnumerator<int> GetEnumerator() {
                // The count is read once, so ids added during enumeration are not yielded.
                for (int i = 0, N = (int)_object.getTargetIdCount(); i < N; i++) {
                    yield return _object.getTargetId((uint)i);
                }
            }
            IEnumerator IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }
            /// <summary>
            /// Adds at the end: the count goes from n to n+1 first, then the id is written at index
            /// n.
            /// </summary>
            public void Add(int item) {
                int _count = (int)_object.getTargetIdCount();
                _object.setTargetIdCount((uint)(_count + 1));
                if ((int)_object.getTargetIdCount() == _count) {
                    throw new OutOfMemoryException();
                }
                _object.setTargetId((uint)_count, item);
            }
            public void Clear() {
                int _count = (int)_object.getTargetIdCount();
                _object.setTargetIdCount(0);
                // As in the name list, an unchanged count counts as failure only when the list was
                // not empty.
                if (_count != 0 && (int)_object.getTargetIdCount() == _count) {
                    throw new OutOfMemoryException();
                }
            }
            public bool Contains(int item) {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// No bounds check: a destination that is too short throws from the array write, after
            /// the earlier elements have been copied.
            /// </summary>
            public void CopyTo(int[] dst, int arrayIndex) {
                int j = 0;
                int _count = (int)_object.getTargetIdCount();
                for (int i = 0; i < _count; i++) {
                    dst[arrayIndex + j] = _object.getTargetId((uint)i);
                    j++;
                }
            }
            /// <summary>
            /// Only the first equal id is removed. The last slot is set to 0, and the rollback
            /// restores the order if the count fails to change.
            /// </summary>
            public bool Remove(int item) {
                int _count = (int)_object.getTargetIdCount();
                for (int i = 0; i < _count; i++) {
                    if (item == _object.getTargetId((uint)i)) {
                        int backup = item;
                        for (int j = i; j < _count; j++) {
                            _object.setTargetId((uint)j, j == (_count - 1) ? default(int) : _object.getTargetId((uint)(j + 1)));
                        }
                        _object.setTargetIdCount((uint)(_count - 1));
                        if ((int)_object.getTargetIdCount() != _count) {
                            return true;
                        }
                        for (int j = _count - 2; j >= i; j--) {
                            _object.setTargetId((uint)(j + 1), _object.getTargetId((uint)j));
                        }
                        _object.setTargetId((uint)i, backup);
                        throw new OutOfMemoryException();
                    }
                }
                return false;
            }
            public int Count { get { return (int)_object.getTargetIdCount(); } }
            public bool IsReadOnly { get { return false; } }
            /// <summary>
            /// Returns the position of the first equal id or -1.
            /// </summary>
            public int IndexOf(int item) {
                int _count = (int)_object.getTargetIdCount();
                for (int i = 0; i < _count; i++) {
                    if (item == _object.getTargetId((uint)i)) {
                        return i;
                    }
                }
                return -1;
            }
            /// <summary>
            /// Without a range check on index, the list grows before the ids shift up. [5,7] with
            /// Insert(0,9) becomes [9,5,7].
            /// </summary>
            public void Insert(int index, int item) {
                int _count = (int)_object.getTargetIdCount();
                _object.setTargetIdCount((uint)(_count + 1));
                if ((int)_object.getTargetIdCount() == _count) {
                    throw new OutOfMemoryException();
                }
                for (int i = _count - 1; i >= index; i--) {
                    _object.setTargetId((uint)(i + 1), _object.getTargetId((uint)i));
                }
                _object.setTargetId((uint)index, item);
            }
            /// <summary>
            /// Removal is by position, so with duplicate ids the one at index is removed.
            /// </summary>
            public void RemoveAt(int index) {
                int _count = (int)_object.getTargetIdCount();
                if (index < 0 || index >= _count) {
                    throw new ArgumentOutOfRangeException();
                }
                // Kept for the rollback that runs when the shrink leaves the count unchanged.
                var removed = _object.getTargetId((uint)(index));
                for (int j = index; j < _count; j++)
                    _object.setTargetId((uint)(j), j == _count - 1 ? 0 : _object.getTargetId((uint)(j + 1)));
                _object.setTargetIdCount((uint)(_count - 1));
                if ((int)_object.getTargetIdCount() == _count) {
                    for (int j = _count - 2; j >= index; j--)
                        _object.setTargetId((uint)(j + 1), _object.getTargetId((uint)(j)));
                    _object.setTargetId((uint)(index), removed);
                    throw new OutOfMemoryException();
                }
            }
            /// <summary>
            /// Range-checked against the current native count on every get and set.
            /// </summary>
            public int this[int index] {
                get {
                    int _count = (int)_object.getTargetIdCount();
                    if (index < 0 || index >= _count) {
                        throw new ArgumentOutOfRangeException();
                    }
                    return _object.getTargetId((uint)index);
                }
                set {
                    int _count = (int)_object.getTargetIdCount();
                    if (index < 0 || index >= _count) {
                        throw new ArgumentOutOfRangeException();
                    }
                    _object.setTargetId((uint)index, value);
                }
            }
        }

        /// <summary>
        /// Each access returns a new view over the same native ids.
        /// </summary>
        public WrappedArrayContainer_TargetId TargetId { get { return new WrappedArrayContainer_TargetId(this); } }
    }
}
