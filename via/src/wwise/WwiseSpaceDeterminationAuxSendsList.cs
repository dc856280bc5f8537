/*
 * Wraps a runtime-implemented list of space-determination aux-send parameter objects and presents
 * it as IList<T> through one nested container. Unlike WwisePhysicsList, the class is concrete,
 * holds a single array, and overrides start, reset and onUnload but not update. The container
 * stores only the owning list and re-reads the native count on every call. Growing and shrinking
 * go through setSpaceDeterminationAuxSendsParamCount, and a count that reads back unchanged is
 * raised as OutOfMemoryException. Removals shift entries down first and undo that shift if the
 * shrink fails.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;

using via;
using via.attribute;

namespace via.wwise {
    [NativeType]
    public class WwiseSpaceDeterminationAuxSendsList : Wwise {
        [MethodImpl(MethodImplOptions.InternalCall)]        [Obsolete("method via::wwise::WwiseSpaceDeterminationAuxSendsList::getSpaceDeterminationAuxSendsParam() is deprecated. use wrapped property via::wwise.WwiseSpaceDeterminationAuxSendsList.SpaceDeterminationAuxSendsParam instead.")]
        public extern WwiseSpaceDeterminationAuxSendsParam getSpaceDeterminationAuxSendsParam(ulong index);
        /// <summary>
        /// Read at the start of every container operation, where the ulong result is cast to int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getSpaceDeterminationAuxSendsParamCount();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void onUnload();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void reset();
        /// <summary>
        /// The container calls this only for indices below the current count, growing the count
        /// first in Add and Insert.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]        [Obsolete("method via::wwise::WwiseSpaceDeterminationAuxSendsList::setSpaceDeterminationAuxSendsParam() is deprecated. use wrapped property via::wwise.WwiseSpaceDeterminationAuxSendsList.SpaceDeterminationAuxSendsParam instead.")]
        public extern void setSpaceDeterminationAuxSendsParam(ulong index, WwiseSpaceDeterminationAuxSendsParam bank_param_ptr);
        /// <summary>
        /// The container calls this with count + 1, count - 1 or 0, then reads the count back to
        /// see whether the resize took effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setSpaceDeterminationAuxSendsParamCount(ulong count);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void start();

        /// <summary>
        /// Builds a new container on each access. Since it caches nothing, several containers over
        /// the same list stay consistent.
        /// </summary>
        public WrappedArrayContainer_SpaceDeterminationAuxSendsParam SpaceDeterminationAuxSendsParam { get { return new WrappedArrayContainer_SpaceDeterminationAuxSendsParam(this); } }
        /// <summary>
        /// IList view whose members all forward to the get, set and count extern methods of one
        /// list.
        /// </summary>
        public class WrappedArrayContainer_SpaceDeterminationAuxSendsParam : System.Collections.Generic.IList<WwiseSpaceDeterminationAuxSendsParam> {
            /// <summary>
            /// Owning list, assigned once by the constructor.
            /// </summary>
            WwiseSpaceDeterminationAuxSendsList _object;
            public WrappedArrayContainer_SpaceDeterminationAuxSendsParam(WwiseSpaceDeterminationAuxSendsList v) {
                _object = v;
            }

            
            /// <summary>
            /// Runs lazily, so the count is read on the first MoveNext. Entries appended during
            /// iteration are not visited.
            /// </summary>
            public IEnumerator<WwiseSpaceDeterminationAuxSendsParam> GetEnumerator() {
                int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
                for (int i = 0; i < length; i++) {
                    yield return _object.getSpaceDeterminationAuxSendsParam((ulong)i);
                }
            }

            /// <summary>
            /// Forwards so that non-generic enumeration yields the same items.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            /// <summary>
            /// Grows, verifies, then writes. With a count of 0, the count becomes 1 and the item
            /// goes into slot 0. If the count is still 0, nothing is written and the exception is
            /// thrown.
            /// </summary>
            public void Add(WwiseSpaceDeterminationAuxSendsParam item) {
                int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
                _object.setSpaceDeterminationAuxSendsParamCount((ulong)(length + 1));
                if ((int)_object.getSpaceDeterminationAuxSendsParamCount() == length)
                    throw new System.OutOfMemoryException();
                _object.setSpaceDeterminationAuxSendsParam((ulong)length, item);
            }

            /// <summary>
            /// The prevLength != 0 test stops an empty list, whose count stays 0 on success, from
            /// being reported as a failed resize.
            /// </summary>
            public void Clear() {
                int prevLength = (int)_object.getSpaceDeterminationAuxSendsParamCount();
                _object.setSpaceDeterminationAuxSendsParamCount(0);
                if (prevLength != 0 && (int)_object.getSpaceDeterminationAuxSendsParamCount() == prevLength)
                    throw new System.OutOfMemoryException();
            }

            /// <summary>
            /// Reference match through IndexOf, so a null item matches a null slot.
            /// </summary>
            public bool Contains(WwiseSpaceDeterminationAuxSendsParam item) {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// Copies every entry in index order into dst, starting at arrayIndex.
            /// </summary>
            public void CopyTo(WwiseSpaceDeterminationAuxSendsParam[] dst, int arrayIndex) {
                int i = 0;
                int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
                for (int j = 0; j < length; j++, i++)
                    dst[arrayIndex + i] = _object.getSpaceDeterminationAuxSendsParam((ulong)j);
            }

            /// <summary>
            /// Matching is by reference, and false is returned when no entry matched. Entries
            /// after the match move down one slot and the last slot is nulled; if the shrink then
            /// fails, the shift is undone, the item is put back at its slot, and
            /// OutOfMemoryException is thrown.
            /// </summary>
            public bool Remove(WwiseSpaceDeterminationAuxSendsParam item) {
                int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
                for (int i = 0; i < length; i++) {
                    if ((object)item == (object)_object.getSpaceDeterminationAuxSendsParam((ulong)i)) {
                        // The shift overwrites slot i, so the item is held here for the rollback.
                        WwiseSpaceDeterminationAuxSendsParam tmp = item;
                        for (int j = i; j < length; j++)
                            _object.setSpaceDeterminationAuxSendsParam((ulong)j, (j != (length-1)) ? _object.getSpaceDeterminationAuxSendsParam((ulong)(j+1)) : null);

                        // A count that differs from the old length means the shrink took effect
                        // and the removal is done.
                        _object.setSpaceDeterminationAuxSendsParamCount((ulong)(length - 1));
                        if ((int)_object.getSpaceDeterminationAuxSendsParamCount() != length)
                            return true;

                        // Example: for [S,T,U] with T at i = 1, the shift gave [S,U,null]. This
                        // loop copies U back to slot 2, and then slot 1 gets T, restoring [S,T,U].
                        for (int j = length - 2; j >= i; j--)
                            _object.setSpaceDeterminationAuxSendsParam((ulong)(j+1), _object.getSpaceDeterminationAuxSendsParam((ulong)j));
                        _object.setSpaceDeterminationAuxSendsParam((ulong)i, tmp);
                        throw new System.OutOfMemoryException();
                    }
                }
                return false;
            }

            public int Count {
                get { return (int)_object.getSpaceDeterminationAuxSendsParamCount(); }
            }

            public bool IsReadOnly {
                get { return false; }
            }

            /// <summary>
            /// Casting to object makes this pure reference identity, returning the lowest matching
            /// index or -1.
            /// </summary>
            public int IndexOf(WwiseSpaceDeterminationAuxSendsParam item) {
                int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
                for (int i = 0; i < length; i++) {
                    if ((object)item == (object)_object.getSpaceDeterminationAuxSendsParam((ulong)i))
                        return i;
                }
                return -1;
            }

            /// <summary>
            /// Example: [S,T] with Insert(0, X) grows to three slots, moves T to 2 and S to 1, then
            /// stores X at 0, giving [X,S,T].
            /// </summary>
            public void Insert(int index, WwiseSpaceDeterminationAuxSendsParam item) {
                int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
                _object.setSpaceDeterminationAuxSendsParamCount((ulong)(length + 1));
                if ((int)_object.getSpaceDeterminationAuxSendsParamCount() == length)
                    throw new System.OutOfMemoryException();

                for (int i = length - 1; i >= index; i--)
                    _object.setSpaceDeterminationAuxSendsParam((ulong)(i + 1), _object.getSpaceDeterminationAuxSendsParam((ulong)i));
                _object.setSpaceDeterminationAuxSendsParam((ulong)(index), item);
            }

            /// <summary>
            /// The bounds check is done here. The entry at index itself is then removed, even if an
            /// earlier duplicate of the same object exists.
            /// </summary>
            public void RemoveAt(int index) {
                int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
                if (index < 0 || index >= length)
                    throw new ArgumentOutOfRangeException();
                // Read before the shift so that a failed shrink can return it to index.
                WwiseSpaceDeterminationAuxSendsParam tmp = _object.getSpaceDeterminationAuxSendsParam((ulong)(index));
                for (int j = index; j < length; j++)
                    _object.setSpaceDeterminationAuxSendsParam((ulong)j, (j != (length-1)) ? _object.getSpaceDeterminationAuxSendsParam((ulong)(j+1)) : null);

                // Same verification as Remove: the removal stands only if the count actually
                // changed.
                _object.setSpaceDeterminationAuxSendsParamCount((ulong)(length - 1));
                if ((int)_object.getSpaceDeterminationAuxSendsParamCount() != length)
                    return;

                for (int j = length - 2; j >= index; j--)
                    _object.setSpaceDeterminationAuxSendsParam((ulong)(j+1), _object.getSpaceDeterminationAuxSendsParam((ulong)j));
                _object.setSpaceDeterminationAuxSendsParam((ulong)index, tmp);
                throw new System.OutOfMemoryException();
            }

            /// <summary>
            /// Both accessors check the index against the live count first. The setter overwrites a
            /// slot without resizing.
            /// </summary>
            public WwiseSpaceDeterminationAuxSendsParam this[int index] {
                get {
                    int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
                    if (index < 0 || index >= length)
                        throw new ArgumentOutOfRangeException();
                    return _object.getSpaceDeterminationAuxSendsParam((ulong)(index));
                }
                set {
                    int length = (int)_object.getSpaceDeterminationAuxSendsParamCount();
                    if (index < 0 || index >= length)
                        throw new ArgumentOutOfRangeException();
                    _object.setSpaceDeterminationAuxSendsParam((ulong)(index), value);
                }
            }
        }
    }
}
