/*
 * Presents a native table of RenderTargetHandleElement entries as a mutable IList. The native side
 * offers only a count getter and setter plus per-index get and set calls. The wrapper stores just
 * the owning component and rereads the native count on every call, so it never holds a copy of the
 * entries. Operations that grow or shrink the table first change the native count and then read it
 * back. An unchanged count is treated as a failed resize and reported as OutOfMemoryException;
 * Remove and RemoveAt first move the entries back before throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render {
    /// <summary>
    /// Has no managed members; the list wrapper below compares entries only by reference.
    /// </summary>
    [NativeType]
    public class RenderTargetHandleElement {
    }

    [NativeType]
    public class RenderTargetHandles : Component {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::render::RenderTargetHandles::getRenderTargetHandleElementTbl() is deprecated. use wrapped property via::render.RenderTargetHandles.RenderTargetHandleElementTbl instead.", false)]
        public extern RenderTargetHandleElement getRenderTargetHandleElementTbl(ulong index);

        /// <summary>
        /// The count is a ulong, but the wrapper casts it to int, so Count and every loop work in
        /// int range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getRenderTargetHandleElementTblCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::render::RenderTargetHandles::setRenderTargetHandleElementTbl() is deprecated. use wrapped property via::render.RenderTargetHandles.RenderTargetHandleElementTbl instead.", false)]
        public extern void setRenderTargetHandleElementTbl(ulong index, RenderTargetHandleElement element);
        /// <summary>
        /// Setting the count is how the wrapper grows and shrinks the table, and it checks the
        /// result by reading the count again.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setRenderTargetHandleElementTblCount(ulong value);

        public class WrappedArrayContainer_RenderTargetHandleElementTbl : IList<RenderTargetHandleElement>
        {
            /// <summary>
            /// The native component that every list call reads and writes; nothing is cached beside
            /// it.
            /// </summary>
            private RenderTargetHandles _object;

            public WrappedArrayContainer_RenderTargetHandleElementTbl(RenderTargetHandles v)
            {
                _object = v;
            }
            public IEnumerator<RenderTargetHandleElement> GetEnumerator()
            {
                // The count is read once, when enumeration begins, and each entry is fetched by
                // index as the loop advances.
                int count = (int)_object.getRenderTargetHandleElementTblCount();
                for (int i = 0; i < count; i++) {
                    yield return _object.getRenderTargetHandleElementTbl((ulong)i);
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(RenderTargetHandleElement item)
            {
                // For count 3, the count is set to 4 and read back to confirm it moved, and then
                // item is written to index 3, the new last slot.
                int count = (int)_object.getRenderTargetHandleElementTblCount();
                _object.setRenderTargetHandleElementTblCount((ulong)(count + 1)); if ((int)_object.getRenderTargetHandleElementTblCount() == count) throw new OutOfMemoryException();
                _object.setRenderTargetHandleElementTbl((ulong)count, item); 
            }
            public void Clear()
            {
                int count = (int)_object.getRenderTargetHandleElementTblCount();
                // The count != 0 guard keeps an already empty table from throwing, since its
                // read-back count is 0 either way.
                _object.setRenderTargetHandleElementTblCount(0); if (count != 0 && (int)_object.getRenderTargetHandleElementTblCount() == count) throw new OutOfMemoryException();
            }

            public bool Contains(RenderTargetHandleElement item)
            {
                // Matching goes through IndexOf, so it is by reference and not by any equality
                // method of the element.
                return (IndexOf(item) != -1);
            }

            public void CopyTo(RenderTargetHandleElement[] dst, int arrayIndex)
            {
                // d tracks the destination offset, so dst must have room for Count entries from
                // arrayIndex, or the array write throws.
                int d = 0;
                var count = (int)_object.getRenderTargetHandleElementTblCount();
                for (int s = 0; s < count; s++) {
                    dst[arrayIndex + d] = _object.getRenderTargetHandleElementTbl((ulong)s);
                    d++;
                }
            }

            public bool Remove(RenderTargetHandleElement item)
            {
                int count = (int)_object.getRenderTargetHandleElementTblCount();
                for (int i = 0; i < count; i++) {
                    // The cast to object makes this a reference comparison, so only the very same
                    // element instance matches.
                    if ((object)item == _object.getRenderTargetHandleElementTbl((ulong)i)) {
                        var orig = item;
                        // Shifts each later entry one slot left and writes null into the last
                        // slot. For [A, B, C], removing B gives [A, C, null] before the count
                        // drops to 2.
                        for (int j = i; j < count; j++) {
                            _object.setRenderTargetHandleElementTbl((ulong)j, j == (count - 1) ? null : _object.getRenderTargetHandleElementTbl((ulong)(j + 1)));
                        }
                        _object.setRenderTargetHandleElementTblCount((ulong)(count - 1));
                        // Any change in the read-back count counts as success; only an unchanged
                        // count leads to the rollback below.
                        if ((int)_object.getRenderTargetHandleElementTblCount() != count)
                            return true;
                        // Rollback moves entries one slot right from the end and puts the removed
                        // item back in its old slot. This turns [A, C, null] back into [A, B, C]
                        // before OutOfMemoryException is thrown.
                        for (int k = count - 2; k >= i; k--) {
                            _object.setRenderTargetHandleElementTbl((ulong)(k + 1), _object.getRenderTargetHandleElementTbl((ulong)k));
                        }
                        _object.setRenderTargetHandleElementTbl((ulong)i, orig);
                        throw new OutOfMemoryException();
                    }
                }
                // Returns false when item was not found.
                return false;
            }

            public int Count {
                get {
                    // Reads the native count on each access, so it reflects changes made through
                    // other calls.
                    return (int)_object.getRenderTargetHandleElementTblCount();
                }
            }

            public bool IsReadOnly {
                get {
                    // Always false, because Add, Insert, Remove, RemoveAt, Clear and the indexer
                    // setter all write to the native table.
                    return false;
                }
            }

            public int IndexOf(RenderTargetHandleElement item)
            {
                int count = (int)_object.getRenderTargetHandleElementTblCount();
                for (int i = 0; i < count; i++) {
                    // Returns the first matching index, so if the same instance appears twice, the
                    // lower index wins.
                    if ((object)item == _object.getRenderTargetHandleElementTbl((ulong)i)) {
                        return i;
                    }
                }
                return -1;
            }
            public void Insert(int index, RenderTargetHandleElement item)
            {
                int count = (int)_object.getRenderTargetHandleElementTblCount();
                // Grows and confirms the count, then shifts entries one slot right from the end
                // down to index. For count 3 and index 1, slots 2 and 1 move to 3 and 2, and item
                // lands in slot 1.
                _object.setRenderTargetHandleElementTblCount((ulong)(count + 1)); if ((int)_object.getRenderTargetHandleElementTblCount() == count) throw new OutOfMemoryException();
                for (int i = count - 1; i >= index; i--) {
                    _object.setRenderTargetHandleElementTbl((ulong)(i + 1), _object.getRenderTargetHandleElementTbl((ulong)i));
                }
                _object.setRenderTargetHandleElementTbl((ulong)index, item);
            }
            /// <summary>
            /// Removes the entry at index itself; later entries move left one slot, as in Remove.
            /// </summary>
            public void RemoveAt(int index)
            {
                // Checks index against the live count before any entry moves, so nothing changes
                // when it throws.
                int count = (int)_object.getRenderTargetHandleElementTblCount();
                if (index < 0 || index >= count)
                    throw new ArgumentOutOfRangeException();
                // The entry is saved so the rollback below can put it back if the count fails to
                // shrink.
                var orig = _object.getRenderTargetHandleElementTbl((ulong)index);
                for (int j = index; j < count; j++) {
                    _object.setRenderTargetHandleElementTbl((ulong)j, j == (count - 1) ? null : _object.getRenderTargetHandleElementTbl((ulong)(j + 1)));
                }
                _object.setRenderTargetHandleElementTblCount((ulong)(count - 1));
                // As in Remove, a changed count means success; otherwise the shift is undone and
                // OutOfMemoryException is thrown.
                if ((int)_object.getRenderTargetHandleElementTblCount() != count)
                    return;
                for (int k = count - 2; k >= index; k--) {
                    _object.setRenderTargetHandleElementTbl((ulong)(k + 1), _object.getRenderTargetHandleElementTbl((ulong)k));
                }
                _object.setRenderTargetHandleElementTbl((ulong)index, orig);
                throw new OutOfMemoryException();
            }
            public RenderTargetHandleElement this[int index] {
                get {
                    // Both accessors check index against the live native count, so an index that
                    // was valid before another call shrank the table now throws
                    // ArgumentOutOfRangeException.
                    int count = (int)_object.getRenderTargetHandleElementTblCount();
                    if (index < 0 || index >= count)
                        throw new ArgumentOutOfRangeException();
                    return _object.getRenderTargetHandleElementTbl((ulong)index);
                }
                set {
                    int count = (int)_object.getRenderTargetHandleElementTblCount();
                    if (index < 0 || index >= count)
                        throw new ArgumentOutOfRangeException();
                    _object.setRenderTargetHandleElementTbl((ulong)index, value);
                }
            }
        }


        /// <summary>
        /// Each read builds a new wrapper over this component. The wrappers hold no state of their
        /// own, so keeping one and fetching a fresh one behave the same.
        /// </summary>
        public WrappedArrayContainer_RenderTargetHandleElementTbl RenderTargetHandleElementTbl {
            get {
                return new WrappedArrayContainer_RenderTargetHandleElementTbl(this);
            }
        }
    }
}
