/*
 * Wraps the FloatEnumConverterParam array of WwiseFloatEnumConverterList, held in native storage,
 * in an IList of WwiseFloatEnumConverterParam. Each read of FloatEnumConverterParam constructs a
 * new wrapper. The wrapper forwards every operation to getFloatEnumConverterParamCount,
 * setFloatEnumConverterParamCount and the per-index get and set calls on the owning list.
 * Operations that change the size resize first and compare the count read back with the old one,
 * throwing OutOfMemoryException when the resize did not take effect. The class also carries an
 * Initialized property and an initialize call, plus native start, reset and onUnload overrides of
 * the Wwise base.
 */
namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseFloatEnumConverterList : via.wwise.Wwise
    {
        public WwiseFloatEnumConverterList.WrappedArrayContainer_FloatEnumConverterParam FloatEnumConverterParam
        {
            get
            {
                // The wrapper keeps no state besides the owner reference, so holding on to the
                // returned object behaves the same as reading this property again.
                return new WwiseFloatEnumConverterList.WrappedArrayContainer_FloatEnumConverterParam(this);

            }
        }

        public class WrappedArrayContainer_FloatEnumConverterParam : System.Collections.Generic.IList<via.wwise.WwiseFloatEnumConverterParam>
        {
            public WrappedArrayContainer_FloatEnumConverterParam(WwiseFloatEnumConverterList v) { _object = v; }
            /// <summary>
            /// Items come out in slot order, 0 to count−1. len is captured when enumeration begins,
            /// not when GetEnumerator is called.
            /// </summary>
            public System.Collections.Generic.IEnumerator<via.wwise.WwiseFloatEnumConverterParam> GetEnumerator() { for (int len = (int)_object.getFloatEnumConverterParamCount(), i = 0; i < len; ++i) yield return _object.getFloatEnumConverterParam((ulong)i); }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
            public void Add(via.wwise.WwiseFloatEnumConverterParam item) { int len = (int)_object.getFloatEnumConverterParamCount(); _object.setFloatEnumConverterParamCount((ulong)(len+1)); if((int)_object.getFloatEnumConverterParamCount() == len) throw new System.OutOfMemoryException(); _object.setFloatEnumConverterParam((ulong)len, item); }
            /// <summary>
            /// Clearing an already empty list never throws, because the unchanged-count test runs
            /// only when there was something to clear. With 5 items, a count that still reads 5
            /// after the call raises OutOfMemoryException.
            /// </summary>
            public void Clear() { int len = (int)_object.getFloatEnumConverterParamCount(); _object.setFloatEnumConverterParamCount(0); if(len != 0 && (int)_object.getFloatEnumConverterParamCount() == len) throw new System.OutOfMemoryException(); }
            public bool Contains(via.wwise.WwiseFloatEnumConverterParam item) { return IndexOf(item) != -1; }
            /// <summary>
            /// Writes Count items into dst starting at arrayIndex, in index order, so dst needs at
            /// least arrayIndex + Count elements. An array that is too short throws from the array
            /// indexer partway through, after the earlier items have already been written.
            /// </summary>
            public void CopyTo(via.wwise.WwiseFloatEnumConverterParam[] dst, int arrayIndex) { for(int i=0, len = (int)_object.getFloatEnumConverterParamCount(); i < len; ++i, ++arrayIndex) dst[arrayIndex] = _object.getFloatEnumConverterParam((ulong)i); }
            /// <summary>
            /// Comparison uses ReferenceEquals, so a different object with equal contents is not
            /// found and false is returned, while a null argument matches the first null slot. If
            /// the shrink fails, items are moved back and removedItem, which is the argument
            /// itself, returns to slot i before the exception.
            /// </summary>
            public bool Remove(via.wwise.WwiseFloatEnumConverterParam item) { int len = (int)_object.getFloatEnumConverterParamCount(); for(int i=0; i<len; ++i) if(System.Object.ReferenceEquals(item, _object.getFloatEnumConverterParam((ulong)i))) { via.wwise.WwiseFloatEnumConverterParam removedItem = item; for(int j=i; j<len; ++j) _object.setFloatEnumConverterParam((ulong)j, ((j != (len-1))) ? _object.getFloatEnumConverterParam((ulong)(j+1)) : null); _object.setFloatEnumConverterParamCount((ulong)(len-1)); if((int)_object.getFloatEnumConverterParamCount() == len) { for(int j = len - 2; j >= i; --j) _object.setFloatEnumConverterParam((ulong)(j + 1), _object.getFloatEnumConverterParam((ulong)j)); _object.setFloatEnumConverterParam((ulong)i, removedItem); throw new System.OutOfMemoryException(); } return true; } return false; }
            public int Count { get { return (int)_object.getFloatEnumConverterParamCount(); } }
            public bool IsReadOnly { get { return false; } }
            public int IndexOf(via.wwise.WwiseFloatEnumConverterParam item) { for(int i=0, len = (int)_object.getFloatEnumConverterParamCount(); i < len; ++i) if(System.Object.ReferenceEquals(item, _object.getFloatEnumConverterParam((ulong)i))) return i; return -1; }
            /// <summary>
            /// Example: with 4 items, Insert(2,X) grows the count to 5; then slot4 takes slot3,
            /// slot3 takes slot2, and X lands in slot 2. The growth check runs before any shift, so
            /// a failed grow leaves every slot as it was.
            /// </summary>
            public void Insert(int index, via.wwise.WwiseFloatEnumConverterParam item) { int len = (int)_object.getFloatEnumConverterParamCount(); _object.setFloatEnumConverterParamCount((ulong)(len+1)); if((int)_object.getFloatEnumConverterParamCount() == len) throw new System.OutOfMemoryException(); for(int i=len-1; i>=index; --i) _object.setFloatEnumConverterParam((ulong)(i + 1), _object.getFloatEnumConverterParam((ulong)i)); _object.setFloatEnumConverterParam((ulong)index, item); }
            /// <summary>
            /// RemoveAt validates the index against the live count, then takes out that slot and
            /// shifts later items down, as Remove does.
            /// </summary>
            public void RemoveAt(int index) { int len = (int)_object.getFloatEnumConverterParamCount(); if(index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); via.wwise.WwiseFloatEnumConverterParam removedItem = _object.getFloatEnumConverterParam((ulong)index); for(int j=index; j<len; ++j) _object.setFloatEnumConverterParam((ulong)j, ((j != (len-1))) ? _object.getFloatEnumConverterParam((ulong)(j+1)) : null); _object.setFloatEnumConverterParamCount((ulong)(len-1)); if((int)_object.getFloatEnumConverterParamCount() == len) { for(int j = len - 2; j >= index; --j) _object.setFloatEnumConverterParam((ulong)(j + 1), _object.getFloatEnumConverterParam((ulong)j)); _object.setFloatEnumConverterParam((ulong)index, removedItem); throw new System.OutOfMemoryException(); } }
            /// <summary>
            /// Both accessors check index against the count read at that moment, so valid indexes
            /// run from 0 to Count−1. The setter replaces a slot in place and never changes the
            /// count.
            /// </summary>
            public via.wwise.WwiseFloatEnumConverterParam this[int index] { get { int len = (int)_object.getFloatEnumConverterParamCount(); if(index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); return _object.getFloatEnumConverterParam((ulong)index); } set { int len = (int)_object.getFloatEnumConverterParamCount(); if(index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); _object.setFloatEnumConverterParam((ulong)index, value); } }
            /// <summary>
            /// The owning list; every member of this wrapper reads and writes through it, so the
            /// wrapper is exactly as current as the native data behind it.
            /// </summary>
            private WwiseFloatEnumConverterList _object;
        }

        public extern bool Initialized { get; set; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseFloatEnumConverterList::getFloatEnumConverterParam() is deprecated. use wrapped property via::wwise.WwiseFloatEnumConverterList.FloatEnumConverterParam instead.")]
        public extern via.wwise.WwiseFloatEnumConverterParam getFloatEnumConverterParam(ulong index);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getFloatEnumConverterParamCount();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void initialize();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onUnload();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void reset();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseFloatEnumConverterList::setFloatEnumConverterParam() is deprecated. use wrapped property via::wwise.WwiseFloatEnumConverterList.FloatEnumConverterParam instead.")]
        public extern void setFloatEnumConverterParam(ulong index, via.wwise.WwiseFloatEnumConverterParam data);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setFloatEnumConverterParamCount(ulong count);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start();

        public WwiseFloatEnumConverterList() { }
    }
}
