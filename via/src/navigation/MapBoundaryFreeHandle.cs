/*
 * Edits the vertex list of a free-form map boundary, stored by the engine and reached through
 * native get, set, count and resize calls, and also exposes three engine-backed properties.
 * Vertices wraps the handle in a new IList view on each read. The view keeps no data, so every
 * member goes back to the engine for the count and the entries. Adding, inserting and removing
 * resize the native array and then move vertices one slot at a time. If the engine leaves the
 * count unchanged, the operation is reported as OutOfMemoryException, and the removal paths
 * restore the old order first.
 */
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using via.attribute;

namespace via.navigation {
    [NativeType]
    public class MapBoundaryFreeHandle : MapBoundaryShapeHandle {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::navigation::MapBoundaryFreeHandle::getVertices() is deprecated. use wrapped property via::navigation.MapBoundaryFreeHandle.Vertices instead.")]
        public extern via.navigation.PickablePosition getVertices(uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getVerticesCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::navigation::MapBoundaryFreeHandle::setVertices() is deprecated. use wrapped property via::navigation.MapBoundaryFreeHandle.Vertices instead.")]
        public extern void setVertices(uint index, via.navigation.PickablePosition v);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setVerticesCount(uint cnt);

        /// <summary>
        /// Pos, AdditionalSize and Editable are read and written directly by the engine through
        /// internal-call accessors, with no managed state.
        /// </summary>
        public extern via.navigation.PickablePosition Pos { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern float AdditionalSize { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern bool Editable { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// No view is cached here; callers may keep the returned view or request a new one, and
        /// both reflect the same native vertices.
        /// </summary>
        public WrappedArrayContainer_Vertices Vertices {
            get { return new WrappedArrayContainer_Vertices(this); }
        }

        public class WrappedArrayContainer_Vertices : IList<via.navigation.PickablePosition> {
            MapBoundaryFreeHandle _object;

            public WrappedArrayContainer_Vertices(MapBoundaryFreeHandle v) {
                _object = v;
            }

            public System.Collections.Generic.IEnumerator<via.navigation.PickablePosition> GetEnumerator() {
                // Sampling the count once means vertices appended mid-iteration are skipped.
                var count = (int)_object.getVerticesCount();
                for (int i = 0; i < count; i++) {
                    yield return _object.getVertices((uint)(i));
                }
            }

            System.Collections.IEnumerator IEnumerable.GetEnumerator() {
                return this.GetEnumerator();
            }

            public void Add(via.navigation.PickablePosition item) {
                var count = (int)_object.getVerticesCount();
                // Resize first, then compare: a count still equal to the old one means the engine
                // could not grow the list, and the new vertex is never written.
                _object.setVerticesCount((uint)(count + 1));
                if ((int)_object.getVerticesCount() == count) {
                    throw new System.OutOfMemoryException();
                }
                _object.setVertices((uint)(count), item);
            }

            public void Clear() {
                var count = (int)_object.getVerticesCount();
                _object.setVerticesCount(0);
                // Skipped for an empty list, because a count of zero after clearing would look the
                // same whether or not the call took effect.
                if (count != 0 && (int)_object.getVerticesCount() == count) {
                    throw new System.OutOfMemoryException();
                }
            }

            public bool Contains(via.navigation.PickablePosition item) {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// Vertex i lands in dst[arrayIndex + i]; the array's own bounds check is the only
            /// guard, and an empty source writes nothing.
            /// </summary>
            public void CopyTo(via.navigation.PickablePosition[] dst, int arrayIndex) {
                int index = 0;
                var count = (int)_object.getVerticesCount();
                for (int i = 0; i < count; i++) {
                    dst[arrayIndex + index] = _object.getVertices((uint)(i));
                    ++index;
                }
            }

            public bool Remove(via.navigation.PickablePosition item) {
                var count = (int)_object.getVerticesCount();
                for (int i = 0; i < count; i++) {
                    // Equality is decided by the == operator of PickablePosition, and the search
                    // stops at the first hit.
                    if (item == _object.getVertices((uint)(i))) {
                        var item_holder = item;
                        // With five vertices and a hit at 2, slots 2 and 3 receive old 3 and 4,
                        // slot 4 is cleared to null, and the count is then set to 4.
                        for (int j = i; j < count; j++) {
                            _object.setVertices((uint)(j), j == count - 1 ? null : _object.getVertices((uint)(j + 1)));
                        }

                        _object.setVerticesCount((uint)(count - 1));
                        // If the count did not drop, the right shift below and the write of
                        // item_holder at i restore all five vertices before throwing.
                        if ((int)_object.getVerticesCount() == count) {
                            for (int j = count - 2; j >= i; j--) {
                                _object.setVertices((uint)(j + 1), _object.getVertices((uint)(j)));
                            }

                            _object.setVertices((uint)(i), item_holder);
                            throw new System.OutOfMemoryException();
                        }

                        return true;
                    }
                }

                return false;
            }

            public int Count {
                get { return (int)_object.getVerticesCount(); }
            }

            public bool IsReadOnly {
                get { return false; }
            }

            public int IndexOf(via.navigation.PickablePosition item) {
                var count = (int)_object.getVerticesCount();
                for (int i = 0; i < count; i++) {
                    if (item == _object.getVertices((uint)(i))) {
                        return i;
                    }
                }

                return -1;
            }

            public void Insert(int index, via.navigation.PickablePosition item) {
                var count = (int)_object.getVerticesCount();
                // Without this growth step the shift below would write past the end at slot count.
                _object.setVerticesCount((uint)(count + 1));
                if ((int)_object.getVerticesCount() == count) {
                    throw new System.OutOfMemoryException();
                }

                // Walking downwards keeps every vertex intact while it moves; with count 2 and
                // index 0, slot 2 gets slot 1, slot 1 gets slot 0, and slot 0 gets item.
                for (int i = count - 1; i >= index; i--) {
                    _object.setVertices((uint)(i + 1), _object.getVertices((uint)(i)));
                }

                _object.setVertices((uint)(index), item);
            }

            /// <summary>
            /// The index is checked here, and then the vertex at that index is removed, even when
            /// an earlier entry is equal to it. The tail shifts left by one as in Remove.
            /// </summary>
            public void RemoveAt(int index) {
                var count = (int)_object.getVerticesCount();
                if (index < 0 || index >= count) {
                    throw new System.ArgumentOutOfRangeException();
                }

                // The vertex is captured before the shift overwrites its slot, for the rollback
                // path.
                var item_holder = _object.getVertices((uint)(index));
                for (int j = index; j < count; j++) {
                    _object.setVertices((uint)(j), j == count - 1 ? null : _object.getVertices((uint)(j + 1)));
                }

                _object.setVerticesCount((uint)(count - 1));
                if ((int)_object.getVerticesCount() == count) {
                    for (int j = count - 2; j >= index; j--) {
                        _object.setVertices((uint)(j + 1), _object.getVertices((uint)(j)));
                    }

                    _object.setVertices((uint)(index), item_holder);
                    throw new System.OutOfMemoryException();
                }
            }

            public via.navigation.PickablePosition this[int index] {
                get {
                    // The getter and setter both reject an index outside 0 to count - 1, using the
                    // live engine count.
                    var count = (int)_object.getVerticesCount();
                    if (index < 0 || index >= count) {
                        throw new System.ArgumentOutOfRangeException();
                    }

                    return _object.getVertices((uint)(index));
                }

                set {
                    var count = (int)_object.getVerticesCount();
                    if (index < 0 || index >= count) {
                        throw new System.ArgumentOutOfRangeException();
                    }

                    _object.setVertices((uint)(index), value);
                }
            }
        }
    }
}
