/*
 * Adds a constraint-name list and a Mode value to the base cloth-modifier lists. The name list is
 * exposed through the same kind of live IList view as the base class: it stores no elements,
 * re-reads the native count on each call, and throws OutOfMemoryException when a native resize
 * leaves the count unchanged. The Mode is read and written through getMode and setMode rather than
 * a property. setupCloth is overridden natively.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using via.attribute;

namespace via.havok
{
    [NativeType]
    public class ClothTransitionConstraintModifier : ClothInstanceModifier
    {
        /// <summary>
        /// Index-level accessors used by the ConstraintName wrapper; the Obsolete attribute points
        /// callers to that property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [Obsolete("method via::havok::ClothTransitionConstraintModifier::getConstraintName() is deprecated. use wrapped property via::havok.ClothTransitionConstraintModifier.ConstraintName instead.")] public extern string getConstraintName(uint idx);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern uint getConstraintNameCount();
        /// <summary>
        /// Mode is exposed only as a get/set method pair; there is no property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern Mode getMode();
        [MethodImpl(MethodImplOptions.InternalCall)] [Obsolete("method via::havok::ClothTransitionConstraintModifier::setConstraintName() is deprecated. use wrapped property via::havok.ClothTransitionConstraintModifier.ConstraintName instead.")] public extern void setConstraintName(uint idx, string name);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setConstraintNameCount(uint size);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setMode(Mode m);
        [MethodImpl(MethodImplOptions.InternalCall)] public override extern bool setupCloth(Cloth comp);

        /// <summary>
        /// Holds only the owning modifier, so each member works on the current native name list.
        /// </summary>
        public class WrappedArrayContainer_ConstraintName : IList<string> {
            private ClothTransitionConstraintModifier _object;
            public WrappedArrayContainer_ConstraintName(ClothTransitionConstraintModifier v) {
                _object = v;
            }
            public IEnumerator<string> GetEnumerator() {
                // The count is fixed when enumeration starts; names appended afterwards are not
                // yielded.
                for (int i = 0, N = (int)_object.getConstraintNameCount(); i < N; i++) {
                    yield return _object.getConstraintName((uint)i);
                }
            }
            IEnumerator IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }
            /// <summary>
            /// Grows the count first and then writes at the old count. The write is skipped when
            /// the count did not change.
            /// </summary>
            public void Add(string item) {
                int _count = (int)_object.getConstraintNameCount();
                _object.setConstraintNameCount((uint)(_count + 1));
                if ((int)_object.getConstraintNameCount() == _count) {
                    throw new OutOfMemoryException();
                }
                _object.setConstraintName((uint)_count, item);
            }
            public void Clear() {
                int _count = (int)_object.getConstraintNameCount();
                _object.setConstraintNameCount(0);
                // An empty list is expected to stay at count 0, so the failure check needs _count
                // to be nonzero.
                if (_count != 0 && (int)_object.getConstraintNameCount() == _count) {
                    throw new OutOfMemoryException();
                }
            }
            public bool Contains(string item) {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// No bounds check; a destination that is too short throws from the array write partway
            /// through the copy.
            /// </summary>
            public void CopyTo(string[] dst, int arrayIndex) {
                int j = 0;
                int _count = (int)_object.getConstraintNameCount();
                for (int i = 0; i < _count; i++) {
                    dst[arrayIndex + j] = _object.getConstraintName((uint)i);
                    j++;
                }
            }
            /// <summary>
            /// Removes only the first name equal to item, by string ==, shifting later names down
            /// and setting the last slot to null.
            /// </summary>
            public bool Remove(string item) {
                int _count = (int)_object.getConstraintNameCount();
                for (int i = 0; i < _count; i++) {
                    if (item == _object.getConstraintName((uint)i)) {
                        string backup = item;
                        for (int j = i; j < _count; j++) {
                            _object.setConstraintName((uint)j, j == (_count - 1) ? default(string) : _object.getConstraintName((uint)(j + 1)));
                        }
                        _object.setConstraintNameCount((uint)(_count - 1));
                        // Success is any count change. Otherwise the shift is reversed and the
                        // matched name is written back at i, so [a,b,c] stays [a,b,c].
                        if ((int)_object.getConstraintNameCount() != _count) {
                            return true;
                        }
                        for (int j = _count - 2; j >= i; j--) {
                            _object.setConstraintName((uint)(j + 1), _object.getConstraintName((uint)j));
                        }
                        _object.setConstraintName((uint)i, backup);
                        throw new OutOfMemoryException();
                    }
                }
                return false;
            }
            public int Count { get { return (int)_object.getConstraintNameCount(); } }
            public bool IsReadOnly { get { return false; } }
            /// <summary>
            /// Linear scan that returns the first match or -1, which Contains uses.
            /// </summary>
            public int IndexOf(string item) {
                int _count = (int)_object.getConstraintNameCount();
                for (int i = 0; i < _count; i++) {
                    if (item == _object.getConstraintName((uint)i)) {
                        return i;
                    }
                }
                return -1;
            }
            /// <summary>
            /// No range check. A failed resize throws before any name moves, and the shift runs
            /// from the end so that no name is lost. [a,b] with Insert(2,x) appends x.
            /// </summary>
            public void Insert(int index, string item) {
                int _count = (int)_object.getConstraintNameCount();
                _object.setConstraintNameCount((uint)(_count + 1));
                if ((int)_object.getConstraintNameCount() == _count) {
                    throw new OutOfMemoryException();
                }
                for (int i = _count - 1; i >= index; i--) {
                    _object.setConstraintName((uint)(i + 1), _object.getConstraintName((uint)i));
                }
                _object.setConstraintName((uint)index, item);
            }
            /// <summary>
            /// After the range check, the name at index is removed and later names move down.
            /// </summary>
            public void RemoveAt(int index) {
                int _count = (int)_object.getConstraintNameCount();
                if (index < 0 || index >= _count) {
                    throw new ArgumentOutOfRangeException();
                }
                // Kept so the rollback can restore this name at index if the shrink fails.
                var removed = _object.getConstraintName((uint)(index));
                for (int j = index; j < _count; j++)
                    _object.setConstraintName((uint)(j), j == _count - 1 ? null : _object.getConstraintName((uint)(j + 1)));
                _object.setConstraintNameCount((uint)(_count - 1));
                // The rollback copies from _count - 2 down to index and then restores the saved
                // name, leaving the list as it was.
                if ((int)_object.getConstraintNameCount() == _count) {
                    for (int j = _count - 2; j >= index; j--)
                        _object.setConstraintName((uint)(j + 1), _object.getConstraintName((uint)(j)));
                    _object.setConstraintName((uint)(index), removed);
                    throw new OutOfMemoryException();
                }
            }
            /// <summary>
            /// Get and set both reject indices outside 0 to Count-1.
            /// </summary>
            public string this[int index] {
                get {
                    int _count = (int)_object.getConstraintNameCount();
                    if (index < 0 || index >= _count) {
                        throw new ArgumentOutOfRangeException();
                    }
                    return _object.getConstraintName((uint)index);
                }
                set {
                    int _count = (int)_object.getConstraintNameCount();
                    if (index < 0 || index >= _count) {
                        throw new ArgumentOutOfRangeException();
                    }
                    _object.setConstraintName((uint)index, value);
                }
            }
        }

        /// <summary>
        /// Returns a new view on each access, all over the same native list.
        /// </summary>
        public WrappedArrayContainer_ConstraintName ConstraintName { get { return new WrappedArrayContainer_ConstraintName(this); } }

        [NativeType]
        public enum Mode
        {
            Force_Simulate,
            Force_Animate,
            Transition_To_Simulate,
            Transition_To_Animate,
            Constraint,
            ResetPosition,
            AnimationEvent,
            FromAnimationRig,
            Offline,
        }
    }
}
