/*
 * Gives the native list of WwiseMaterialSwitchParam entries an IList interface for managed
 * callers. Four extern calls do the native work: read an entry, write an entry, read the count and
 * set the count. The nested container uses them for every list operation and keeps no copy of the
 * entries, so what it sees is always the live native state. Growing or shrinking is checked by
 * reading the count back, and an unchanged count leads to OutOfMemoryException after any shifted
 * entries have been moved back.
 */
namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseMaterialSwitchParamList
    {
        /// <summary>
        /// Reads the entry at a zero-based index. Its obsolete attribute points outside callers to
        /// the wrapped property, which calls this method internally.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Obsolete("method via::wwise::WwiseMaterialSwitchParamList::getMaterialSwitchParam() is deprecated. use wrapped property via::wwise.WwiseMaterialSwitchParamList.MaterialSwitchParam instead.")]
        public extern WwiseMaterialSwitchParam getMaterialSwitchParam(ulong index);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern uint getMaterialSwitchParamCount();
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Obsolete("method via::wwise::WwiseMaterialSwitchParamList::setMaterialSwitchParam() is deprecated. use wrapped property via::wwise.WwiseMaterialSwitchParamList.MaterialSwitchParam instead.")]
        public extern void setMaterialSwitchParam(ulong index, WwiseMaterialSwitchParam data);
        /// <summary>
        /// Requests a new entry count from the native side. The result is never returned, so the
        /// wrapper reads the count back to see if it changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setMaterialSwitchParamCount(uint count);
        public WrappedArrayContainer_MaterialSwitchParam MaterialSwitchParam { get { return new WrappedArrayContainer_MaterialSwitchParam(this); } }
        /// <summary>
        /// Each wrapper method reads the count first and then works index by index through the
        /// native calls, so a container stays valid for the lifetime of the list it wraps.
        /// </summary>
        public class WrappedArrayContainer_MaterialSwitchParam : System.Collections.Generic.IList<WwiseMaterialSwitchParam>
        {
            private WwiseMaterialSwitchParamList _object;
            public WrappedArrayContainer_MaterialSwitchParam(WwiseMaterialSwitchParamList v) { this._object = v; }
    
            public System.Collections.Generic.IEnumerator<WwiseMaterialSwitchParam> GetEnumerator()
            {
                // The count is captured here, before the first item is yielded, and later count
                // changes do not alter the number of iterations.
                int length = (int)_object.getMaterialSwitchParamCount();
                for (int i = 0; i < length; ++i)
                {
                    yield return _object.getMaterialSwitchParam((ulong)i);
                }
                yield break;
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    
            public void Add(WwiseMaterialSwitchParam item)
            {
                var len = (int)_object.getMaterialSwitchParamCount();
                // The count is raised by one before the item is stored. With 2 entries, the count
                // becomes 3 and the item goes to index 2.
                _object.setMaterialSwitchParamCount((uint)(len + 1));
                // An unchanged count means no new slot exists, so the method throws rather than
                // write past the end.
                if ((int)_object.getMaterialSwitchParamCount() == len) throw new System.OutOfMemoryException();
                _object.setMaterialSwitchParam((ulong)len, item);
            }
            public void Clear()
            {
                var len = (int)_object.getMaterialSwitchParamCount();
                _object.setMaterialSwitchParamCount(0);
                // This only checks for failure when entries existed, since an empty list reads 0
                // both before and after.
                if (len != 0 && (int)_object.getMaterialSwitchParamCount() == len) throw new System.OutOfMemoryException();
            }
            public bool Contains(WwiseMaterialSwitchParam item) { return IndexOf(item) != -1; }
            public void CopyTo(WwiseMaterialSwitchParam[] dst, int arrayIndex)
            {
                var ptr = 0;
                var len = (int)_object.getMaterialSwitchParamCount();
                // Entries are copied in list order to consecutive positions from arrayIndex
                // onward, so dst must have room for Count entries from there.
                for (int i = 0; i < len; ++i) { dst[(arrayIndex + ptr)] = _object.getMaterialSwitchParam((ulong)i); ++ptr; }
            }
            public bool Remove(WwiseMaterialSwitchParam item)
            {
                var len = (int)_object.getMaterialSwitchParamCount();
                for (int i = 0; i < len; ++i)
                {
                    if (item == _object.getMaterialSwitchParam((ulong)i))
                    {
                        // The found item is saved so it can be written back at index i if the
                        // shrink fails.
                        var temp = item;
                        // Each entry after i moves down one slot, and the final slot gets null.
                        // For example, removing C from [A, B, C] only nulls index 2 before the
                        // count drops to 2.
                        for (int j = i; j < len; ++j) _object.setMaterialSwitchParam((ulong)j, (j != (len - 1)) ? _object.getMaterialSwitchParam((ulong)(j + 1)) : null);
                        _object.setMaterialSwitchParamCount((uint)(len - 1));
                        // A count that differs from len means the shrink worked, and the method
                        // reports the removal with true.
                        if ((int)_object.getMaterialSwitchParamCount() != len) return true;
                        // Moving entries back runs from len - 2 down to i, so each one is copied
                        // up before its old slot is overwritten.
                        for (int j = len - 2; j >= i; --j) _object.setMaterialSwitchParam((ulong)(j + 1), _object.getMaterialSwitchParam((ulong)j));
                        _object.setMaterialSwitchParam((ulong)(i), temp);
                        throw new System.OutOfMemoryException();
                    }
                }
                return false;
            }
            /// <summary>
            /// Cast from the native unsigned count on every read, with nothing cached.
            /// </summary>
            public int Count { get { return (int)_object.getMaterialSwitchParamCount(); } }
            public bool IsReadOnly { get { return false; } }
            public int IndexOf(WwiseMaterialSwitchParam item)
            {
                var len = (int)_object.getMaterialSwitchParamCount();
                for (int i = 0; i < len; ++i)
                {
                    // Equality uses the element type's == operator, and the search stops at the
                    // first match.
                    if (item == _object.getMaterialSwitchParam((ulong)i))
                    {
                        return i;
                    }
                }
                return -1;
            }
            public void Insert(int index, WwiseMaterialSwitchParam item)
            {
                var len = (int)_object.getMaterialSwitchParamCount();
                _object.setMaterialSwitchParamCount((uint)(len + 1));
                if ((int)_object.getMaterialSwitchParamCount() == len) throw new System.OutOfMemoryException();
                // Entries from index to the old end each move up one slot, last first. Inserting
                // at 0 into [A, B] copies B to 2, then A to 1, then writes the item at 0.
                for (int i = len - 1; i >= index; --i) _object.setMaterialSwitchParam((ulong)(i + 1), _object.getMaterialSwitchParam((ulong)i));
                _object.setMaterialSwitchParam((ulong)index, item);
            }
            public void RemoveAt(int index)
            {
                var len = (int)_object.getMaterialSwitchParamCount();
                // The index must lie in 0 to Count - 1, so an empty list rejects every index.
                if (index < 0 || index >= len) throw new System.ArgumentOutOfRangeException();
                // Shifts every entry after index down by one and nulls the last slot before the
                // shrink. If the count did not shrink, the entries are shifted back before throwing.
                var temp = _object.getMaterialSwitchParam((ulong)index);
                for (int j = index; j < len; ++j) _object.setMaterialSwitchParam((ulong)j, (j != (len - 1)) ? _object.getMaterialSwitchParam((ulong)(j + 1)) : null);
                _object.setMaterialSwitchParamCount((uint)(len - 1));
                if ((int)_object.getMaterialSwitchParamCount() != len) return;
                // Each entry moves back up from the end, and then the saved entry returns to
                // index, restoring the original order before the throw.
                for (int j = len - 1; j > index; --j) _object.setMaterialSwitchParam((ulong)j, _object.getMaterialSwitchParam((ulong)(j - 1)));
                _object.setMaterialSwitchParam((ulong)index, temp);
                throw new System.OutOfMemoryException();
            }
            public WwiseMaterialSwitchParam this[int index]
            {
                get { var len = (int)_object.getMaterialSwitchParamCount(); if (index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); return _object.getMaterialSwitchParam((ulong)index); }
                // Only existing slots can be written, so setting at index Count throws
                // ArgumentOutOfRangeException rather than growing the list.
                set { var len = (int)_object.getMaterialSwitchParamCount(); if (index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); _object.setMaterialSwitchParam((ulong)index, value); }
            }
        }

    }
}
