/*
 * Holds a runtime-side array of float-enum converter elements, along with target strings, an
 * index, a component reference, and current float and enum values, all reached through internal
 * calls. The nested wrapper turns the count, get and set accessors into an IList, so callers can
 * edit the runtime array with ordinary list calls. Every wrapper call reads the count afresh
 * instead of caching it. Each resize is checked by reading the count back, and an unchanged count
 * is treated as a failed allocation. Elements builds a new wrapper on every access, and the
 * wrappers share nothing except the owner.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise {
    [NativeType]
    public class WwiseFloatEnumConverterParam {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void construct();

        /// <summary>
        /// Deprecated, but it is still the wrapper's only way to read a single element, and every
        /// read through Elements ends up here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseFloatEnumConverterParam::getElements() is deprecated. use wrapped property via::wwise.WwiseFloatEnumConverterParam.Elements instead.")]
        public extern WwiseFloatEnumConverterElement getElements(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getElementsCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseFloatEnumConverterParam::setElements() is deprecated. use wrapped property via::wwise.WwiseFloatEnumConverterParam.Elements instead.")]
        public extern void setElements(ulong index, WwiseFloatEnumConverterElement element);

        /// <summary>
        /// The wrapper reads the count back after each call to this method to tell whether the
        /// resize took effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setElementsCount(ulong count);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void update();

        public extern string Namespace { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern string Component { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern string Array { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern ulong Index { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern string Property { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern Component InstancePtr { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern float CurrentFloatValue { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern WwiseFloatEnumConverterElement.FloatEnum CurrentValue { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern bool Initialized { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern bool Released { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A live IList view over the owner's element array. It stores only the owner, so changes
        /// made through any view or through the raw accessors show up in every other view.
        /// </summary>
        public class WrappedArrayContainer_Elements : IList<WwiseFloatEnumConverterElement> {
            private WwiseFloatEnumConverterParam _object;

            public WrappedArrayContainer_Elements(WwiseFloatEnumConverterParam v) {
                _object = v;
            }

            public IEnumerator<WwiseFloatEnumConverterElement> GetEnumerator() {
                // The count is read once when enumeration begins, and each element is then fetched
                // from the runtime at the moment it is yielded.
                var count = (int)_object.getElementsCount();
                for (var i = 0; i < count; i++) {
                    yield return _object.getElements((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            public void Add(WwiseFloatEnumConverterElement item) {
                var count = (int)_object.getElementsCount();
                // The list grows first so that slot count exists before it is written. With 3
                // elements, the count goes to 4 and the item lands in slot 3.
                _object.setElementsCount((ulong)count + 1);
                // An unchanged count means the grow did not happen, and throwing here leaves the
                // list exactly as it was.
                if ((int)_object.getElementsCount() == count) {
                    throw new System.OutOfMemoryException();
                }
                _object.setElements((ulong)count, item);
            }

            public void Clear( ) {
                var count = (int)_object.getElementsCount();
                _object.setElementsCount(0);
                // An already empty list never throws, because clearing it cannot change the count.
                // A non-empty list whose count stays the same is reported as out of memory.
                if (count != 0 && (int)_object.getElementsCount() == count) {
                    throw new System.OutOfMemoryException();
                }
            }

            public bool Contains(WwiseFloatEnumConverterElement item) {
                return !(IndexOf(item) == -1);
            }

            /// <summary>
            /// Copies every element starting at dst[arrayIndex], so dst needs Count free slots from
            /// there. If it is too short, the array access throws part-way through, and the earlier
            /// slots stay written.
            /// </summary>
            public void CopyTo(WwiseFloatEnumConverterElement[] dst, int arrayIndex) {
                var j = 0;
                var count = (int)_object.getElementsCount();
                for (var i = 0; i < count; i++) {
                    dst[arrayIndex + j] = _object.getElements((ulong)i);
                    j++;
                }
            }

            public bool Remove(WwiseFloatEnumConverterElement item) {
                var count = (int)_object.getElementsCount();
                for (var i = 0; i < count; i++) {
                    // WwiseFloatEnumConverterElement defines no == operator, so this matches the
                    // same element object rather than an equal-looking one. Only the first match
                    // is removed.
                    if (item == _object.getElements((ulong)i)) {
                        var retitem = item;
                        for (var j = i; j < count; j++) {
                            // Each later element shifts down one slot, and the last slot is
                            // cleared before the shrink. For [A,B,C], removing B gives [A,C,null],
                            // and the count then becomes 2.
                            _object.setElements((ulong)j, j != count - 1 ? _object.getElements((ulong)(j + 1)) : null);
                        }
                        _object.setElementsCount((ulong)(count - 1));
                        // If the shrink failed, the shift is undone from the top: [A,C,null]
                        // becomes [A,C,C], then slot i gets the removed element back, restoring
                        // [A,B,C] before the throw.
                        if ((int)_object.getElementsCount() == count) {
                            for (var j = count - 2; j >= i; j--) {
                                _object.setElements((ulong)(j + 1), _object.getElements((ulong)j));
                            }
                            _object.setElements((ulong)i, retitem);
                            throw new System.OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public int Count {
                get { return (int)_object.getElementsCount(); }
            }

            public bool IsReadOnly {
                get { return false; }
            }

            public int IndexOf(WwiseFloatEnumConverterElement item) {
                var count = (int)_object.getElementsCount();
                for (var i = 0; i < count; i++) {
                    // Uses the same reference comparison as Remove and returns the lowest matching
                    // index, or -1 if nothing matches.
                    if (item == _object.getElements((ulong)i)) {
                        return i;
                    }
                }
                return -1;
            }

            public void Insert(int index, WwiseFloatEnumConverterElement item) {
                var count = (int)_object.getElementsCount();
                // Growing before shifting makes slot count valid. A failed grow throws with
                // nothing moved.
                _object.setElementsCount((ulong)count + 1);
                if ((int)_object.getElementsCount() == count) {
                    throw new System.OutOfMemoryException();
                }
                // Moves run from the old last slot down to index, so no element is overwritten
                // before it is copied. Inserting X at 1 into [A,B] gives [A,B,B], then [A,X,B].
                for (var i = count - 1; i >= index; i--) {
                    _object.setElements((ulong)(i + 1), _object.getElements((ulong)i));
                }
                _object.setElements((ulong)index, item);
            }

            /// <summary>
            /// Checks the index, then removes the element at index; later elements shift left.
            /// </summary>
            public void RemoveAt(int index) {
                var count = (int)_object.getElementsCount();
                if (index < 0 || index >= count) {
                    throw new System.ArgumentOutOfRangeException();
                }
                // Saved so the rollback below can put the removed element back if the shrink
                // fails.
                var retitem = _object.getElements((ulong)index);
                for (var j = index; j < count; j++) {
                    _object.setElements((ulong)j, j != count - 1 ? _object.getElements((ulong)(j + 1)) : null);
                }
                _object.setElementsCount((ulong)(count - 1));
                if ((int)_object.getElementsCount() == count) {
                    for (var j = count - 2; j >= index; j--) {
                        _object.setElements((ulong)(j + 1), _object.getElements((ulong)j));
                    }
                    _object.setElements((ulong)index, retitem);
                    throw new System.OutOfMemoryException();
                }
            }

            public WwiseFloatEnumConverterElement this[int index] {
                get {
                    // Both accessors check the index against the count read at that moment, so
                    // valid indexes run from 0 to Count-1.
                    var count = (int)_object.getElementsCount();
                    if (index < 0 || index >= count) {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    return _object.getElements((ulong)index);
                }

                set {
                    var count = (int)_object.getElementsCount();
                    if (index < 0 || index >= count) {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    _object.setElements((ulong)index, value);
                }
            }
        }
        public WrappedArrayContainer_Elements Elements {
            // Returns a fresh wrapper on each access; it holds only this owner and copies no list
            // data.
            get { return new WrappedArrayContainer_Elements(this); }
        }
    }
}
