/*
 * Turns the GetGameParameterParam array of WwiseGetGameParameterList, held in native storage, into
 * an IList of WwiseGetGameParameterParam. Reading GetGameParameterParam yields a new wrapper that
 * holds only this list. The wrapper rebuilds every list operation from
 * getGetGameParameterParamCount, setGetGameParameterParamCount and the per-index getter and
 * setter. Adding, inserting, removing and clearing all resize through the count setter and then
 * re-read the count. They throw OutOfMemoryException if it is unchanged, and the two remove paths
 * first undo their shift. copyGetGameParameterParam, initialize and the native start, reset and
 * onUnload overrides sit alongside.
 */
namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseGetGameParameterList : via.wwise.Wwise
    {
        public WwiseGetGameParameterList.WrappedArrayContainer_GetGameParameterParam GetGameParameterParam
        {
            get
            {
                // The property allocates a small wrapper object per read; code that loops over the
                // list can keep one wrapper instead of reading the property on every iteration.
                return new WwiseGetGameParameterList.WrappedArrayContainer_GetGameParameterParam(this);

            }
        }

        public class WrappedArrayContainer_GetGameParameterParam : System.Collections.Generic.IList<via.wwise.WwiseGetGameParameterParam>
        {
            public WrappedArrayContainer_GetGameParameterParam(WwiseGetGameParameterList v) { _object = v; }
            /// <summary>
            /// Each yield makes one native get by index. Since len is taken at the first MoveNext,
            /// the sequence length is fixed for that enumeration.
            /// </summary>
            public System.Collections.Generic.IEnumerator<via.wwise.WwiseGetGameParameterParam> GetEnumerator() { for (int len = (int)_object.getGetGameParameterParamCount(), i = 0; i < len; ++i) yield return _object.getGetGameParameterParam((ulong)i); }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
            public void Add(via.wwise.WwiseGetGameParameterParam item) { int len = (int)_object.getGetGameParameterParamCount(); _object.setGetGameParameterParamCount((ulong)(len+1)); if((int)_object.getGetGameParameterParamCount() == len) throw new System.OutOfMemoryException(); _object.setGetGameParameterParam((ulong)len, item); }
            /// <summary>
            /// The list ends up empty on success. With 2 items, a count that still reads 2 after
            /// setting it to 0 raises OutOfMemoryException; a list that was already empty skips
            /// that test.
            /// </summary>
            public void Clear() { int len = (int)_object.getGetGameParameterParamCount(); _object.setGetGameParameterParamCount(0); if(len != 0 && (int)_object.getGetGameParameterParamCount() == len) throw new System.OutOfMemoryException(); }
            public bool Contains(via.wwise.WwiseGetGameParameterParam item) { return IndexOf(item) != -1; }
            public void CopyTo(via.wwise.WwiseGetGameParameterParam[] dst, int arrayIndex) { for(int i=0, len = (int)_object.getGetGameParameterParamCount(); i < len; ++i, ++arrayIndex) dst[arrayIndex] = _object.getGetGameParameterParam((ulong)i); }
            /// <summary>
            /// Example for the first item: removing A from [A,B,C] sets slot0=B, slot1=C,
            /// slot2=null and shrinks the count to 2. On a failed shrink, the undo loop runs j=1
            /// then j=0, refilling slot2 with C and slot1 with B, and A returns to slot 0.
            /// </summary>
            public bool Remove(via.wwise.WwiseGetGameParameterParam item) { int len = (int)_object.getGetGameParameterParamCount(); for(int i=0; i<len; ++i) if(System.Object.ReferenceEquals(item, _object.getGetGameParameterParam((ulong)i))) { via.wwise.WwiseGetGameParameterParam removedItem = item; for(int j=i; j<len; ++j) _object.setGetGameParameterParam((ulong)j, ((j != (len-1))) ? _object.getGetGameParameterParam((ulong)(j+1)) : null); _object.setGetGameParameterParamCount((ulong)(len-1)); if((int)_object.getGetGameParameterParamCount() == len) { for(int j = len - 2; j >= i; --j) _object.setGetGameParameterParam((ulong)(j + 1), _object.getGetGameParameterParam((ulong)j)); _object.setGetGameParameterParam((ulong)i, removedItem); throw new System.OutOfMemoryException(); } return true; } return false; }
            public int Count { get { return (int)_object.getGetGameParameterParamCount(); } }
            public bool IsReadOnly { get { return false; } }
            public int IndexOf(via.wwise.WwiseGetGameParameterParam item) { for(int i=0, len = (int)_object.getGetGameParameterParamCount(); i < len; ++i) if(System.Object.ReferenceEquals(item, _object.getGetGameParameterParam((ulong)i))) return i; return -1; }
            /// <summary>
            /// Example: Insert(1,X) on [A,B,C] grows the count to 4; then slot3=C, slot2=B, and X
            /// goes into slot 1, giving [A,X,B,C].
            /// </summary>
            public void Insert(int index, via.wwise.WwiseGetGameParameterParam item) { int len = (int)_object.getGetGameParameterParamCount(); _object.setGetGameParameterParamCount((ulong)(len+1)); if((int)_object.getGetGameParameterParamCount() == len) throw new System.OutOfMemoryException(); for(int i=len-1; i>=index; --i) _object.setGetGameParameterParam((ulong)(i + 1), _object.getGetGameParameterParam((ulong)i)); _object.setGetGameParameterParam((ulong)index, item); }
            /// <summary>
            /// After the range check, the slot at index is deleted and later items shift down.
            /// </summary>
            public void RemoveAt(int index) { int len = (int)_object.getGetGameParameterParamCount(); if(index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); via.wwise.WwiseGetGameParameterParam removedItem = _object.getGetGameParameterParam((ulong)index); for(int j=index; j<len; ++j) _object.setGetGameParameterParam((ulong)j, ((j != (len-1))) ? _object.getGetGameParameterParam((ulong)(j+1)) : null); _object.setGetGameParameterParamCount((ulong)(len-1)); if((int)_object.getGetGameParameterParamCount() == len) { for(int j = len - 2; j >= index; --j) _object.setGetGameParameterParam((ulong)(j + 1), _object.getGetGameParameterParam((ulong)j)); _object.setGetGameParameterParam((ulong)index, removedItem); throw new System.OutOfMemoryException(); } }
            public via.wwise.WwiseGetGameParameterParam this[int index] { get { int len = (int)_object.getGetGameParameterParamCount(); if(index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); return _object.getGetGameParameterParam((ulong)index); } set { int len = (int)_object.getGetGameParameterParamCount(); if(index < 0 || index >= len) throw new System.ArgumentOutOfRangeException(); _object.setGetGameParameterParam((ulong)index, value); } }
            /// <summary>
            /// The list whose native array this wrapper presents; it is set once in the constructor
            /// and every member reads and writes through it.
            /// </summary>
            private WwiseGetGameParameterList _object;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void copyGetGameParameterParam(ulong index, via.wwise.WwiseGetGameParameterParam get_game_parameter_param_ptr);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseGetGameParameterList::getGetGameParameterParam() is deprecated. use wrapped property via::wwise.WwiseGetGameParameterList.GetGameParameterParam instead.")]
        public extern via.wwise.WwiseGetGameParameterParam getGetGameParameterParam(ulong index);

        /// <summary>
        /// Returned as ulong; each wrapper member casts it to int before comparing or looping, and
        /// Count exposes that int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getGetGameParameterParamCount();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void initialize();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onUnload();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void reset();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseGetGameParameterList::setGetGameParameterParam() is deprecated. use wrapped property via::wwise.WwiseGetGameParameterList.GetGameParameterParam instead.")]
        public extern void setGetGameParameterParam(ulong index, via.wwise.WwiseGetGameParameterParam get_game_parameter_param_ptr);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setGetGameParameterParamCount(ulong count);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start();

        public WwiseGetGameParameterList() { }
    }
}
