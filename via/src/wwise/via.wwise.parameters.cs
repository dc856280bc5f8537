/*
 * Exposes the GameParameterParam array of WwiseGameParameterList, held in native storage, as an
 * IList of WwiseGameParameterParam. The GameParameterParam property returns a new wrapper bound to
 * this list. Each IList member is built from four native calls: the count getter and setter and
 * the per-index getter and setter. Resizes are checked by reading the count back, and an unchanged
 * count is reported as OutOfMemoryException. The class also has Initialized, initialize and
 * copyGameParameterParam, and native start, reset and onUnload overrides of the Wwise base.
 */
namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseGameParameterList : via.wwise.Wwise
    {
        public WwiseGameParameterList.WrappedArrayContainer_GameParameterParam GameParameterParam
        {
            get
            {
                // Nothing is copied out here; the returned wrapper reads the native array on every
                // call, so it reflects later changes made through any other path.
                return new WwiseGameParameterList.WrappedArrayContainer_GameParameterParam(this);

            }
        }

        public class WrappedArrayContainer_GameParameterParam : System.Collections.Generic.IList<via.wwise.WwiseGameParameterParam>
        {
            public WrappedArrayContainer_GameParameterParam(WwiseGameParameterList v) { _object = v; }
            public System.Collections.Generic.IEnumerator<via.wwise.WwiseGameParameterParam> GetEnumerator() { for (int len = (int)_object.getGameParameterParamCount(), i = 0; i < len; ++i) yield return _object.getGameParameterParam((ulong)i); }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
            /// <summary>
            /// Example on an empty list: the count goes from 0 to 1 and the item is stored in slot
            /// 0. If the count still reads 0 afterwards, the method throws before writing anything.
            /// </summary>
            public void Add(via.wwise.WwiseGameParameterParam item) { int len = (int)_object.getGameParameterParamCount(); _object.setGameParameterParamCount((ulong)(len+1)); if((int)_object.getGameParameterParamCount() == len) throw new System.OutOfMemoryException(); _object.setGameParameterParam((ulong)len, item); }
            public void Clear() { int len = (int)_object.getGameParameterParamCount(); _object.setGameParameterParamCount(0); if(len != 0 && (int)_object.getGameParameterParamCount() == len) throw new System.OutOfMemoryException(); }
            public bool Contains(via.wwise.WwiseGameParameterParam item) { return IndexOf(item) != -1; }
            /// <summary>
            /// Each item is fetched from native storage by index and stored at arrayIndex + i; the
            /// count is read once at the start.
            /// </summary>
            public void CopyTo(via.wwise.WwiseGameParameterParam[] dst, int arrayIndex) { for(int i=0, len = (int)_object.getGameParameterParamCount(); i < len; ++i, ++arrayIndex) dst[arrayIndex] = _object.getGameParameterParam((ulong)i); }
            public bool Remove(via.wwise.WwiseGameParameterParam item) { int len = (int)_object.getGameParameterParamCount(); for(int i=0; i<len; ++i) if(System.Object.ReferenceEquals(item, _object.getGameParameterParam((ulong)i))) { via.wwise.WwiseGameParameterParam removedItem = item; for(int j=i; j<len; ++j) _object.setGameParameterParam((ulong)j, ((j != (len-1))) ? _object.getGameParameterParam((ulong)(j+1)) : null); _object.setGameParameterParamCount((ulong)(len-1)); if((int)_object.getGameParameterParamCount() == len) { for(int j = len - 2; j >= i; --j) _object.setGameParameterParam((ulong)(j + 1), _object.getGameParameterParam((ulong)j)); _object.setGameParameterParam((ulong)i, removedItem); throw new System.OutOfMemoryException(); } return true; } return false; }
            public int Count { get { return (int)_object.getGameParameterParamCount(); } }
            public bool IsReadOnly { get { return false; } }
            /// <summary>
            /// A linear scan that makes one native get per slot until the first reference match,
            /// returning that index, or −1 when there is no match. Contains relies on this, so it
            /// shares the reference-identity rule.
            /// </summary>
            public int IndexOf(via.wwise.WwiseGameParameterParam item) { for(int i=0, len = (int)_object.getGameParameterParamCount(); i < len; ++i) if(System.Object.ReferenceEquals(item, _object.getGameParameterParam((ulong)i))) return i; return -1; }
            /// <summary>
            /// The resize is verified before the shift loop runs, because the loop writes to slot
            /// len, which exists only after a successful grow.
            /// </summary>
            public void Insert(int index, via.wwise.WwiseGameParameterParam item) { int len = (int)_object.getGameParameterParamCount(); _object.setGameParameterParamCount((ulong)(len+1)); if((int)_object.getGameParameterParamCount() == len) throw new System.OutOfMemoryException(); for(int i=len-1; i>=index; --i) _object.setGameParameterParam((ulong)(i + 1), _object.getGameParameterParam((ulong)i)); _object.setGameParameterParam((ulong)index, item); }
            /// <summary>
            /// The index is checked here, and then the slot at index is removed; later items shift
            /// down, as in Remove.
            /// </summary>
            public void RemoveAt(int index) { int len = (int)_object.getGameParameterParamCount(); if(index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); via.wwise.WwiseGameParameterParam removedItem = _object.getGameParameterParam((ulong)index); for(int j=index; j<len; ++j) _object.setGameParameterParam((ulong)j, ((j != (len-1))) ? _object.getGameParameterParam((ulong)(j+1)) : null); _object.setGameParameterParamCount((ulong)(len-1)); if((int)_object.getGameParameterParamCount() == len) { for(int j = len - 2; j >= index; --j) _object.setGameParameterParam((ulong)(j + 1), _object.getGameParameterParam((ulong)j)); _object.setGameParameterParam((ulong)index, removedItem); throw new System.OutOfMemoryException(); } }
            /// <summary>
            /// A negative or too-large index is rejected with ArgumentOutOfRangeException before
            /// the cast to ulong, so only indexes from 0 to Count−1 reach the native calls.
            /// </summary>
            public via.wwise.WwiseGameParameterParam this[int index] { get { int len = (int)_object.getGameParameterParamCount(); if(index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); return _object.getGameParameterParam((ulong)index); } set { int len = (int)_object.getGameParameterParamCount(); if(index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); _object.setGameParameterParam((ulong)index, value); } }
            private WwiseGameParameterList _object;
        }

        public extern bool Initialized { get; set; }

        /// <summary>
        /// Takes an index and an item, like setGameParameterParam, but the wrapper never calls it;
        /// every write made by the wrapper goes through setGameParameterParam.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void copyGameParameterParam(ulong index, via.wwise.WwiseGameParameterParam game_parameter_param_ptr);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseGameParameterList::getGameParameterParam() is deprecated. use wrapped property via::wwise.WwiseGameParameterList.GameParameterParam instead.")]
        public extern via.wwise.WwiseGameParameterParam getGameParameterParam(ulong index);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getGameParameterParamCount();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void initialize();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onUnload();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void reset();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseGameParameterList::setGameParameterParam() is deprecated. use wrapped property via::wwise.WwiseGameParameterList.GameParameterParam instead.")]
        public extern void setGameParameterParam(ulong index, via.wwise.WwiseGameParameterParam game_parameter_param_ptr);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setGameParameterParamCount(ulong count);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start();

        public WwiseGameParameterList() { }
    }
}
