/*
 * Exposes a native skeleton's name table and joint-description table, both as raw extern count and
 * index calls, and wraps the name table as an IList<string> that stores nothing and forwards each
 * operation to those calls. Every growing or shrinking operation first changes the native count,
 * then reads it back. If the count did not move, the resize is treated as failed and an
 * OutOfMemoryException is thrown. Removals shift entries first and restore them before throwing,
 * so a failed shrink leaves the table as it was.
 */
namespace via.motion {
    [via.attribute.NativeType]
    public class DummySkeleton : Animation {
        /// <summary>
        /// The joint-description table is reached only through this count pair in this class, with
        /// no list wrapper of its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int getJointDescTblCount();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::motion::DummySkeleton::getNameTbl() is deprecated. use wrapped property via::motion.DummySkeleton.NameTbl instead.")]
        public extern string getNameTbl(int i);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int getNameTblCount();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setJointDescTblCount(int i);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::motion::DummySkeleton::setNameTbl() is deprecated. use wrapped property via::motion.DummySkeleton.NameTbl instead.")]
        public extern void setNameTbl(int i, string value);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setNameTblCount(int i);

        /// <summary>
        /// Each read builds a new wrapper that copies nothing, so every list call reads the native
        /// table live and two wrappers see the same entries.
        /// </summary>
        public WrappedArrayContainer_NameTbl NameTbl {
            get {
                return new WrappedArrayContainer_NameTbl(this);
            }
        }

        public class WrappedArrayContainer_NameTbl : System.Collections.Generic.IList<string> {
            /// <summary>
            /// The skeleton whose native name table every member reads and writes; it is set once
            /// by the constructor.
            /// </summary>
            private DummySkeleton _object;

            public WrappedArrayContainer_NameTbl(DummySkeleton v) {
                _object = v;
            }

            public System.Collections.Generic.IEnumerator<string> GetEnumerator() {
                // The count is read once, so the loop visits only the entries present when
                // enumeration begins.
                for(int length = _object.getNameTblCount(), i = 0; i < length; i++) {
                    yield return _object.getNameTbl(i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            public void Add(string item) {
                var prev_size = _object.getNameTblCount();
                _object.setNameTblCount(prev_size + 1);

                // A resize that leaves the count unchanged counts as failed, and throwing here
                // leaves the existing entries untouched.
                if(_object.getNameTblCount() == prev_size)
                    throw new System.OutOfMemoryException();

                // prev_size is now the last slot: a count of 3 grows to 4 and the item lands at
                // index 3.
                _object.setNameTbl(prev_size, item);
            }

            public void Clear() {
                var prev_size = _object.getNameTblCount();

                _object.setNameTblCount(0);

                // Clearing an already empty table looks the same as a failed shrink, so prev_size
                // != 0 keeps that case from throwing.
                if(prev_size != 0 && _object.getNameTblCount() == prev_size)
                    throw new System.OutOfMemoryException();
            }

            public bool Contains(string item) {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// Writes Count entries starting at dst[arrayIndex]; for example, 3 names with
            /// arrayIndex 2 fill dst[2] to dst[4], so dst must have room for them.
            /// </summary>
            public void CopyTo(string[] dst, int arrayIndex) {
                var j = 0;
                var length = _object.getNameTblCount();

                for(int i = 0; i < length; i++, j++) {
                    dst[arrayIndex + j] = _object.getNameTbl(i);
                }
            }

            public bool Remove(string item) {
                var length = _object.getNameTblCount();
                
                for(int i = 0; i < length; i++) {
                    // string == compares by value, so the first entry equal to item is removed,
                    // and a null item matches a null entry.
                    if(item == _object.getNameTbl(i)) {
                        var item_ = item;

                        // Shift later entries left one slot and null the last; removing b from
                        // [a,b,c] gives [a,c,null] before the shrink cuts the tail.
                        for(int j = i; j < length; j++) {
                            _object.setNameTbl(j, (j == length - 1) ? null : _object.getNameTbl(j + 1));
                        }

                        _object.setNameTblCount(length - 1);

                        // A count that dropped means the null tail slot was cut off and the
                        // removal stands.
                        if(_object.getNameTblCount() != length)
                            return true;

                        // Otherwise shift back from the end and put the equal value at i, turning
                        // [a,c,null] back into [a,b,c] before reporting the failure.
                        for(int j = length - 2; j >= i; j--) {
                            _object.setNameTbl(j + 1, _object.getNameTbl(j));
                        }

                        _object.setNameTbl(i, item_);

                        throw new System.OutOfMemoryException();
                    }
                }

                return false;
            }

            public int Count {
                get {
                    return _object.getNameTblCount();
                }
            }

            public bool IsReadOnly {
                get {
                    return false;
                }
            }

            public int IndexOf(string item) {
                var length = _object.getNameTblCount();

                for(int i = 0; i < length; i++) {
                    if(item == _object.getNameTbl(i))
                        return i;
                }

                return -1;
            }

            public void Insert(int index, string item) {
                var prev_size = _object.getNameTblCount();

                _object.setNameTblCount(prev_size + 1);

                if(_object.getNameTblCount() == prev_size)
                    throw new System.OutOfMemoryException();

                // Copy from the end backwards so no entry is overwritten before it moves;
                // inserting x at 0 into [a,b] goes [a,b,b], [a,a,b], then [x,a,b], and an index
                // equal to the old count simply appends.
                for(int i = prev_size - 1; i >= index; i--) {
                    _object.setNameTbl(i + 1, _object.getNameTbl(i));
                }

                _object.setNameTbl(index, item);
            }

            public void RemoveAt(int index) {
                var prev_size = _object.getNameTblCount();

                if(index < 0 || index >= prev_size)
                    throw new System.ArgumentOutOfRangeException();

                // Saved so a failed shrink can put back the exact entry that was taken out.
                var removed = _object.getNameTbl(index);
                for (int j = index; j < prev_size; j++)
                    _object.setNameTbl(j, j == prev_size - 1 ? null : _object.getNameTbl(j + 1));
                _object.setNameTblCount(prev_size - 1);
                // Same rollback as Remove: shift entries back right, restore the saved entry, then
                // throw.
                if (_object.getNameTblCount() == prev_size) {
                    for (int j = prev_size - 2; j >= index; j--)
                        _object.setNameTbl(j + 1, _object.getNameTbl(j));
                    _object.setNameTbl(index, removed);
                    throw new System.OutOfMemoryException();
                }
            }

            public string this[int index] {
                get {
                    var prev_size = _object.getNameTblCount();

                    // The range is checked here before any index reaches the native getter; the
                    // setter does the same.
                    if(index < 0 || index >= prev_size)
                        throw new System.ArgumentOutOfRangeException();

                    return _object.getNameTbl(index);
                }

                set {
                    var prev_size = _object.getNameTblCount();

                    if(index < 0 || index >= prev_size)
                        throw new System.ArgumentOutOfRangeException();

                    _object.setNameTbl(index, value);
                }
            }
        }
    }
}
