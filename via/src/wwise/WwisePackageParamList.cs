/*
 * Exposes the native list of WwisePackageParam entries through IList. The nested container turns
 * list operations into sequences of four extern calls that read an entry, write an entry, read the
 * count or set the count. It always starts from the current count. Resizes are verified by reading
 * the count back, and when it is unchanged, OutOfMemoryException is thrown after any moved entries
 * have been put back.
 */
namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwisePackageParamList
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Obsolete("method via::wwise::WwisePackageParamList::getPackageParam() is deprecated. use wrapped property via::wwise.WwisePackageParamList.PackageParam instead.")]
        public extern WwisePackageParam getPackageParam(ulong index);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern uint getPackageParamCount();
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Obsolete("method via::wwise::WwisePackageParamList::setPackageParam() is deprecated. use wrapped property via::wwise.WwisePackageParamList.PackageParam instead.")]
        public extern void setPackageParam(ulong index, WwisePackageParam data);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setPackageParamCount(uint count);
        /// <summary>
        /// Builds a new container around this list on each access. The container stores nothing but
        /// the reference, so it needs no refreshing.
        /// </summary>
        public WrappedArrayContainer_PackageParam PackageParam { get { return new WrappedArrayContainer_PackageParam(this); } }
        public class WrappedArrayContainer_PackageParam : System.Collections.Generic.IList<WwisePackageParam>
        {
            private WwisePackageParamList _object;
            public WrappedArrayContainer_PackageParam(WwisePackageParamList v) { this._object = v; }
    
            public System.Collections.Generic.IEnumerator<WwisePackageParam> GetEnumerator()
            {
                // The enumerator reads the count once up front and then fetches entries one by one
                // as it is advanced.
                int length = (int)_object.getPackageParamCount();
                for (int i = 0; i < length; ++i)
                {
                    yield return _object.getPackageParam((ulong)i);
                }
                yield break;
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    
            public void Add(WwisePackageParam item)
            {
                var len = (int)_object.getPackageParamCount();
                // With 4 entries, the count is set to 5 and, if that succeeds, the item is written
                // at index 4.
                _object.setPackageParamCount((uint)(len + 1));
                if ((int)_object.getPackageParamCount() == len) throw new System.OutOfMemoryException();
                _object.setPackageParam((ulong)len, item);
            }
            public void Clear()
            {
                var len = (int)_object.getPackageParamCount();
                _object.setPackageParamCount(0);
                // The check is skipped for an empty list, whose count reads 0 both before and
                // after the call.
                if (len != 0 && (int)_object.getPackageParamCount() == len) throw new System.OutOfMemoryException();
            }
            public bool Contains(WwisePackageParam item) { return IndexOf(item) != -1; }
            public void CopyTo(WwisePackageParam[] dst, int arrayIndex)
            {
                var ptr = 0;
                var len = (int)_object.getPackageParamCount();
                // The entry at native index i is written to dst[arrayIndex + i], in list order.
                for (int i = 0; i < len; ++i) { dst[(arrayIndex + ptr)] = _object.getPackageParam((ulong)i); ++ptr; }
            }
            public bool Remove(WwisePackageParam item)
            {
                var len = (int)_object.getPackageParamCount();
                for (int i = 0; i < len; ++i)
                {
                    // The first entry equal to item under == is removed, and the scan stops there.
                    if (item == _object.getPackageParam((ulong)i))
                    {
                        var temp = item;
                        // Shifts the later entries down and nulls the old last slot. For example,
                        // removing A from [A, B, C] leaves [B, C, null] before the count drops to
                        // 2.
                        for (int j = i; j < len; ++j) _object.setPackageParam((ulong)j, (j != (len - 1)) ? _object.getPackageParam((ulong)(j + 1)) : null);
                        _object.setPackageParamCount((uint)(len - 1));
                        // A changed count means the shrink worked, so the method reports success.
                        if ((int)_object.getPackageParamCount() != len) return true;
                        for (int j = len - 2; j >= i; --j) _object.setPackageParam((ulong)(j + 1), _object.getPackageParam((ulong)j));
                        // After the entries move back up, the removed item returns to index i, so
                        // a failed Remove leaves the order unchanged before it throws.
                        _object.setPackageParam((ulong)(i), temp);
                        throw new System.OutOfMemoryException();
                    }
                }
                return false;
            }
            public int Count { get { return (int)_object.getPackageParamCount(); } }
            public bool IsReadOnly { get { return false; } }
            public int IndexOf(WwisePackageParam item)
            {
                var len = (int)_object.getPackageParamCount();
                for (int i = 0; i < len; ++i)
                {
                    if (item == _object.getPackageParam((ulong)i))
                    {
                        return i;
                    }
                }
                // -1 means no entry matched, and it is also the result for an empty list.
                return -1;
            }
            public void Insert(int index, WwisePackageParam item)
            {
                var len = (int)_object.getPackageParamCount();
                _object.setPackageParamCount((uint)(len + 1));
                // The count grows before any entry moves, so a failed resize throws with the
                // entries untouched.
                if ((int)_object.getPackageParamCount() == len) throw new System.OutOfMemoryException();
                // Inserting at 1 into [A, B] copies B to index 2 and then writes the item at 1. An
                // index equal to the old count appends.
                for (int i = len - 1; i >= index; --i) _object.setPackageParam((ulong)(i + 1), _object.getPackageParam((ulong)i));
                _object.setPackageParam((ulong)index, item);
            }
            public void RemoveAt(int index)
            {
                var len = (int)_object.getPackageParamCount();
                // Indexes below 0 or at or above Count are rejected before any entry is read or
                // moved.
                if (index < 0 || index >= len) throw new System.ArgumentOutOfRangeException();
                // Shifts every entry after index down by one and nulls the last slot before the
                // shrink. If the count did not shrink, the entries are shifted back before throwing.
                var temp = _object.getPackageParam((ulong)index);
                for (int j = index; j < len; ++j) _object.setPackageParam((ulong)j, (j != (len - 1)) ? _object.getPackageParam((ulong)(j + 1)) : null);
                _object.setPackageParamCount((uint)(len - 1));
                // Only an unchanged count leads on to the restore steps below.
                if ((int)_object.getPackageParamCount() != len) return;
                for (int j = len - 1; j > index; --j) _object.setPackageParam((ulong)j, _object.getPackageParam((ulong)(j - 1)));
                _object.setPackageParam((ulong)index, temp);
                throw new System.OutOfMemoryException();
            }
            public WwisePackageParam this[int index]
            {
                get { var len = (int)_object.getPackageParamCount(); if (index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); return _object.getPackageParam((ulong)index); }
                // Replaces the entry at an existing index only, so growing the list needs Add or
                // Insert.
                set { var len = (int)_object.getPackageParamCount(); if (index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); _object.setPackageParam((ulong)index, value); }
            }
        }

    }
}
