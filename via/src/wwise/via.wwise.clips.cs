/*
 * Presents the SeqTriggerParam items that WwiseClipTriggerList keeps in native storage as a
 * standard IList of WwiseSeqTriggerParam. The SeqTriggerParam property hands out a new wrapper on
 * each access. That wrapper keeps only a reference to the owning list, so every read and write
 * goes straight to the native count and per-index accessors and nothing is cached in managed
 * memory. Size changes go through setSeqTriggerParamCount. The wrapper then reads the count back
 * and treats an unchanged value as a failed resize, raising OutOfMemoryException. start, reset and
 * onUnload are native overrides of the Wwise base.
 */
namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseClipTriggerList : via.wwise.Wwise
    {
        public WwiseClipTriggerList.WrappedArrayContainer_SeqTriggerParam SeqTriggerParam
        {
            get
            {
                // A fresh wrapper is built on every access, but because it holds only this object,
                // wrappers obtained at different times all see the same live contents.
                return new WwiseClipTriggerList.WrappedArrayContainer_SeqTriggerParam(this);

            }
        }

        public class WrappedArrayContainer_SeqTriggerParam : System.Collections.Generic.IList<via.wwise.WwiseSeqTriggerParam>
        {
            public WrappedArrayContainer_SeqTriggerParam(WwiseClipTriggerList v) { _object = v; }
            /// <summary>
            /// The iterator body runs lazily, so the count is read once, at the first MoveNext.
            /// Each element is fetched from native storage only as it is yielded, and a count
            /// change made mid-enumeration is not seen by len.
            /// </summary>
            public System.Collections.Generic.IEnumerator<via.wwise.WwiseSeqTriggerParam> GetEnumerator() { for (int len = (int)_object.getSeqTriggerParamCount(), i = 0; i < len; ++i) yield return _object.getSeqTriggerParam((ulong)i); }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
            /// <summary>
            /// The count is grown and read back before anything is written, so a resize that leaves
            /// the count unchanged throws without touching any slot. Example: with 3 items the
            /// count is set to 4 and the new item is stored in slot 3.
            /// </summary>
            public void Add(via.wwise.WwiseSeqTriggerParam item) { int len = (int)_object.getSeqTriggerParamCount(); _object.setSeqTriggerParamCount((ulong)(len+1)); if((int)_object.getSeqTriggerParamCount() == len) throw new System.OutOfMemoryException(); _object.setSeqTriggerParam((ulong)len, item); }
            public void Clear() { int len = (int)_object.getSeqTriggerParamCount(); _object.setSeqTriggerParamCount(0); if(len != 0 && (int)_object.getSeqTriggerParamCount() == len) throw new System.OutOfMemoryException(); }
            public bool Contains(via.wwise.WwiseSeqTriggerParam item) { return IndexOf(item) != -1; }
            public void CopyTo(via.wwise.WwiseSeqTriggerParam[] dst, int arrayIndex) { for(int i=0, len = (int)_object.getSeqTriggerParamCount(); i < len; ++i, ++arrayIndex) dst[arrayIndex] = _object.getSeqTriggerParam((ulong)i); }
            /// <summary>
            /// Matching is by reference, so only the first slot holding that very object is
            /// removed. Later items move down one slot and the last slot is set to null before the
            /// count shrinks. If the count still reads len, the shift is replayed backwards and the
            /// item put back. Example: removing B from [A,B,C] gives slot1=C, slot2=null, count 2;
            /// on a failed shrink, slot2 takes C again and slot1 takes B, restoring [A,B,C].
            /// </summary>
            public bool Remove(via.wwise.WwiseSeqTriggerParam item) { int len = (int)_object.getSeqTriggerParamCount(); for(int i=0; i<len; ++i) if(System.Object.ReferenceEquals(item, _object.getSeqTriggerParam((ulong)i))) { via.wwise.WwiseSeqTriggerParam removedItem = item; for(int j=i; j<len; ++j) _object.setSeqTriggerParam((ulong)j, ((j != (len-1))) ? _object.getSeqTriggerParam((ulong)(j+1)) : null); _object.setSeqTriggerParamCount((ulong)(len-1)); if((int)_object.getSeqTriggerParamCount() == len) { for(int j = len - 2; j >= i; --j) _object.setSeqTriggerParam((ulong)(j + 1), _object.getSeqTriggerParam((ulong)j)); _object.setSeqTriggerParam((ulong)i, removedItem); throw new System.OutOfMemoryException(); } return true; } return false; }
            public int Count { get { return (int)_object.getSeqTriggerParamCount(); } }
            public bool IsReadOnly { get { return false; } }
            public int IndexOf(via.wwise.WwiseSeqTriggerParam item) { for(int i=0, len = (int)_object.getSeqTriggerParamCount(); i < len; ++i) if(System.Object.ReferenceEquals(item, _object.getSeqTriggerParam((ulong)i))) return i; return -1; }
            /// <summary>
            /// After the count grows, items from the old last slot down to index each move up one.
            /// Working from the top means no item is overwritten before it has been copied.
            /// Example: Insert(0,X) on [A,B] sets the count to 3, then slot2=B, slot1=A, slot0=X.
            /// An index equal to the old count skips the loop and appends.
            /// </summary>
            public void Insert(int index, via.wwise.WwiseSeqTriggerParam item) { int len = (int)_object.getSeqTriggerParamCount(); _object.setSeqTriggerParamCount((ulong)(len+1)); if((int)_object.getSeqTriggerParamCount() == len) throw new System.OutOfMemoryException(); for(int i=len-1; i>=index; --i) _object.setSeqTriggerParam((ulong)(i + 1), _object.getSeqTriggerParam((ulong)i)); _object.setSeqTriggerParam((ulong)index, item); }
            /// <summary>
            /// The bounds check runs here, and then the item at index itself is taken out, as in
            /// Remove. If the count does not shrink, the shift is undone before throwing.
            /// </summary>
            public void RemoveAt(int index) { int len = (int)_object.getSeqTriggerParamCount(); if(index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); via.wwise.WwiseSeqTriggerParam removedItem = _object.getSeqTriggerParam((ulong)index); for(int j=index; j<len; ++j) _object.setSeqTriggerParam((ulong)j, ((j != (len-1))) ? _object.getSeqTriggerParam((ulong)(j+1)) : null); _object.setSeqTriggerParamCount((ulong)(len-1)); if((int)_object.getSeqTriggerParamCount() == len) { for(int j = len - 2; j >= index; --j) _object.setSeqTriggerParam((ulong)(j + 1), _object.getSeqTriggerParam((ulong)j)); _object.setSeqTriggerParam((ulong)index, removedItem); throw new System.OutOfMemoryException(); } }
            public via.wwise.WwiseSeqTriggerParam this[int index] { get { int len = (int)_object.getSeqTriggerParamCount(); if(index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); return _object.getSeqTriggerParam((ulong)index); } set { int len = (int)_object.getSeqTriggerParamCount(); if(index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); _object.setSeqTriggerParam((ulong)index, value); } }
            private WwiseClipTriggerList _object;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseClipTriggerList::getSeqTriggerParam() is deprecated. use wrapped property via::wwise.WwiseClipTriggerList.SeqTriggerParam instead.")]
        public extern via.wwise.WwiseSeqTriggerParam getSeqTriggerParam(ulong index);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getSeqTriggerParamCount();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onUnload();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void reset();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseClipTriggerList::setSeqTriggerParam() is deprecated. use wrapped property via::wwise.WwiseClipTriggerList.SeqTriggerParam instead.")]
        public extern void setSeqTriggerParam(ulong index, via.wwise.WwiseSeqTriggerParam seq_trigger_param_ptr);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setSeqTriggerParamCount(ulong count);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start();

        public WwiseClipTriggerList() { }
    }
}
