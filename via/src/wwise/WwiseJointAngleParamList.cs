/*
 * Presents a list of WwiseJointAngleParam entries held on the native side as a standard IList. The
 * four extern calls read or write one entry by index and read or set the entry count, and the
 * nested container builds every list operation from only those calls. It reads the count fresh
 * each time. A resize is confirmed by reading the count back, and if it is unchanged the operation
 * throws OutOfMemoryException; removals first move the shifted entries back into place.
 */
namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseJointAngleParamList
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Obsolete("method via::wwise::WwiseJointAngleParamList::getJointAngleParam() is deprecated. use wrapped property via::wwise.WwiseJointAngleParamList.JointAngleParam instead.")]
        public extern WwiseJointAngleParam getJointAngleParam(ulong index);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern uint getJointAngleParamCount();
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Obsolete("method via::wwise::WwiseJointAngleParamList::setJointAngleParam() is deprecated. use wrapped property via::wwise.WwiseJointAngleParamList.JointAngleParam instead.")]
        public extern void setJointAngleParam(ulong index, WwiseJointAngleParam data);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setJointAngleParamCount(uint count);
        /// <summary>
        /// Each access builds a new container that holds only a reference to this list, so every
        /// container sees the same native entries.
        /// </summary>
        public WrappedArrayContainer_JointAngleParam JointAngleParam { get { return new WrappedArrayContainer_JointAngleParam(this); } }
        public class WrappedArrayContainer_JointAngleParam : System.Collections.Generic.IList<WwiseJointAngleParam>
        {
            private WwiseJointAngleParamList _object;
            public WrappedArrayContainer_JointAngleParam(WwiseJointAngleParamList v) { this._object = v; }
    
            public System.Collections.Generic.IEnumerator<WwiseJointAngleParam> GetEnumerator()
            {
                // The count is read once, when enumeration starts, so entries added or removed
                // later do not change how many items are yielded.
                int length = (int)_object.getJointAngleParamCount();
                for (int i = 0; i < length; ++i)
                {
                    yield return _object.getJointAngleParam((ulong)i);
                }
                yield break;
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    
            public void Add(WwiseJointAngleParam item)
            {
                var len = (int)_object.getJointAngleParamCount();
                // The list grows by one slot before the item is written. With 3 entries the count
                // becomes 4 and the item lands at index 3.
                _object.setJointAngleParamCount((uint)(len + 1));
                // If the count did not change, the resize did not take effect, and the method
                // throws without writing anything.
                if ((int)_object.getJointAngleParamCount() == len) throw new System.OutOfMemoryException();
                _object.setJointAngleParam((ulong)len, item);
            }
            public void Clear()
            {
                var len = (int)_object.getJointAngleParamCount();
                _object.setJointAngleParamCount(0);
                // A list that was already empty skips the check, because its count of 0 would
                // otherwise look like a failed clear.
                if (len != 0 && (int)_object.getJointAngleParamCount() == len) throw new System.OutOfMemoryException();
            }
            public bool Contains(WwiseJointAngleParam item) { return IndexOf(item) != -1; }
            public void CopyTo(WwiseJointAngleParam[] dst, int arrayIndex)
            {
                var ptr = 0;
                var len = (int)_object.getJointAngleParamCount();
                for (int i = 0; i < len; ++i) { dst[(arrayIndex + ptr)] = _object.getJointAngleParam((ulong)i); ++ptr; }
            }
            public bool Remove(WwiseJointAngleParam item)
            {
                var len = (int)_object.getJointAngleParamCount();
                for (int i = 0; i < len; ++i)
                {
                    // Entries are compared with the == operator of the element type, and only the
                    // first match is removed.
                    if (item == _object.getJointAngleParam((ulong)i))
                    {
                        var temp = item;
                        // For example, removing B from [A, B, C] writes C into index 1 and null
                        // into index 2, and then the count is shrunk to 2.
                        for (int j = i; j < len; ++j) _object.setJointAngleParam((ulong)j, (j != (len - 1)) ? _object.getJointAngleParam((ulong)(j + 1)) : null);
                        _object.setJointAngleParamCount((uint)(len - 1));
                        if ((int)_object.getJointAngleParamCount() != len) return true;
                        // If the shrink failed, the entries are moved back up one slot and the
                        // removed item returns to index i, so the original order is restored
                        // before the throw.
                        for (int j = len - 2; j >= i; --j) _object.setJointAngleParam((ulong)(j + 1), _object.getJointAngleParam((ulong)j));
                        _object.setJointAngleParam((ulong)(i), temp);
                        throw new System.OutOfMemoryException();
                    }
                }
                return false;
            }
            public int Count { get { return (int)_object.getJointAngleParamCount(); } }
            public bool IsReadOnly { get { return false; } }
            public int IndexOf(WwiseJointAngleParam item)
            {
                var len = (int)_object.getJointAngleParamCount();
                for (int i = 0; i < len; ++i)
                {
                    if (item == _object.getJointAngleParam((ulong)i))
                    {
                        return i;
                    }
                }
                return -1;
            }
            public void Insert(int index, WwiseJointAngleParam item)
            {
                var len = (int)_object.getJointAngleParamCount();
                _object.setJointAngleParamCount((uint)(len + 1));
                if ((int)_object.getJointAngleParamCount() == len) throw new System.OutOfMemoryException();
                // Entries move up starting from the end so none is overwritten before it is
                // copied. Inserting X at 1 into [A, B, C] copies C to 3, then B to 2, then writes
                // X at 1. An index equal to the old count skips the loop and appends.
                for (int i = len - 1; i >= index; --i) _object.setJointAngleParam((ulong)(i + 1), _object.getJointAngleParam((ulong)i));
                _object.setJointAngleParam((ulong)index, item);
            }
            public void RemoveAt(int index)
            {
                var len = (int)_object.getJointAngleParamCount();
                if (index < 0 || index >= len) throw new System.ArgumentOutOfRangeException();
                // Shifts every entry after index down by one and nulls the last slot before the
                // shrink. If the count did not shrink, the entries are shifted back before throwing.
                var temp = _object.getJointAngleParam((ulong)index);
                for (int j = index; j < len; ++j) _object.setJointAngleParam((ulong)j, (j != (len - 1)) ? _object.getJointAngleParam((ulong)(j + 1)) : null);
                _object.setJointAngleParamCount((uint)(len - 1));
                // The method only goes on to restore the entries when the count still reads len
                // after the shrink request.
                if ((int)_object.getJointAngleParamCount() != len) return;
                for (int j = len - 1; j > index; --j) _object.setJointAngleParam((ulong)j, _object.getJointAngleParam((ulong)(j - 1)));
                _object.setJointAngleParam((ulong)index, temp);
                throw new System.OutOfMemoryException();
            }
            public WwiseJointAngleParam this[int index]
            {
                // The index is checked against the live count before the native read. A negative
                // index, or one at or above Count, throws ArgumentOutOfRangeException.
                get { var len = (int)_object.getJointAngleParamCount(); if (index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); return _object.getJointAngleParam((ulong)index); }
                // This only replaces an existing entry and never grows the list, so appending
                // needs Add or Insert.
                set { var len = (int)_object.getJointAngleParamCount(); if (index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); _object.setJointAngleParam((ulong)index, value); }
            }
        }

    }
}
