/*
 * Turns a native array of WwiseEffectiveStateParam references on a Wwise component into a .NET
 * IList. The component itself is a set of internal calls: count get and set, slot get and set, and
 * the onUnload and reset overrides. The EffectiveStateParam property returns a fresh wrapper that
 * stores only the component, so every operation that needs the length goes back to native for it.
 * Adds, inserts, removals and Clear resize through setEffectiveStateParamCount and reread the
 * count, throwing OutOfMemoryException when it is unchanged, after putting shifted slots back
 * where needed.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class WwiseClipStateList : via.wwise.Wwise
    {
        /// <summary>
        /// Reads a slot by index; the wrapper's indexer bounds-checks before calling, and the
        /// Obsolete message directs callers to that wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseClipStateList::getEffectiveStateParam() is deprecated. use wrapped property via::wwise.WwiseClipStateList.EffectiveStateParam instead.")]
        public extern via.wwise.WwiseEffectiveStateParam getEffectiveStateParam(ulong index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getEffectiveStateParamCount();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onUnload();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void reset();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseClipStateList::setEffectiveStateParam() is deprecated. use wrapped property via::wwise.WwiseClipStateList.EffectiveStateParam instead.")]
        public extern void setEffectiveStateParam(ulong index, via.wwise.WwiseEffectiveStateParam effective_state_param_ptr);
        /// <summary>
        /// Called by the wrapper before writing a new slot and after vacating the last one, never
        /// while a shift is half done.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setEffectiveStateParamCount(ulong count);
        /// <summary>
        /// Hands out a new wrapper each time; wrappers share state only through the native array.
        /// </summary>
        public WrappedArrayContainer_EffectiveStateParam EffectiveStateParam { get { return new WrappedArrayContainer_EffectiveStateParam(this); } }
        public class WrappedArrayContainer_EffectiveStateParam : System.Collections.Generic.IList<via.wwise.WwiseEffectiveStateParam> {
            WwiseClipStateList _object;
            public WrappedArrayContainer_EffectiveStateParam(via.wwise.WwiseClipStateList v) { _object = v; }
            /// <summary>
            /// Lazy iteration: the length is taken when the first element is requested and not
            /// rechecked afterward.
            /// </summary>
            public System.Collections.Generic.IEnumerator<via.wwise.WwiseEffectiveStateParam> GetEnumerator()
            {
                var len = (int)_object.getEffectiveStateParamCount();
                for (var i = 0; i < len; i++)
                    yield return _object.getEffectiveStateParam((ulong)i);
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
            /// <summary>
            /// Example: from 0 entries the count is set to 1; if it reads back as 1 the item is
            /// stored at index 0, if it stays 0 OutOfMemoryException is thrown and no slot is
            /// written.
            /// </summary>
            public void Add(via.wwise.WwiseEffectiveStateParam item)
            {
                {
                    var oldlen = (int)_object.getEffectiveStateParamCount();
                    _object.setEffectiveStateParamCount((ulong)oldlen + 1);
                    var newlen = (int)_object.getEffectiveStateParamCount();
                    if (newlen == oldlen)
                        throw new System.OutOfMemoryException();
                    _object.setEffectiveStateParam((ulong)oldlen, item);
                }
            }
            /// <summary>
            /// The nonzero guard keeps Clear on an empty list from being mistaken for a failed
            /// shrink.
            /// </summary>
            public void Clear()
            {
                {
                    var oldlen = (int)_object.getEffectiveStateParamCount();
                    _object.setEffectiveStateParamCount(0); // shrink
                    var newlen = (int)_object.getEffectiveStateParamCount();
                    if (oldlen != 0 && newlen == oldlen)
                        throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// Delegates to IndexOf, so the test is reference identity, not value equality.
            /// </summary>
            public bool Contains(via.wwise.WwiseEffectiveStateParam item)
            {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// Copies in slot order with i tracking k; dst must already have room from arrayIndex
            /// for every slot, since nothing checks it first.
            /// </summary>
            public void CopyTo(via.wwise.WwiseEffectiveStateParam[] dst, int arrayIndex)
            {
                var i = 0;
                var len = (int)_object.getEffectiveStateParamCount();
                for (var k = 0; k < len; k++)
                {
                    dst[arrayIndex + i] = _object.getEffectiveStateParam((ulong)k);
                    i++;
                }
            }
            /// <summary>
            /// Only the first slot holding this exact reference is removed. Example: [S,T] removing
            /// S writes T into slot 0 and null into slot 1, then shrinks to 1 for [T].
            /// </summary>
            public bool Remove(via.wwise.WwiseEffectiveStateParam item)
            {
                var len = (int)_object.getEffectiveStateParamCount();
                for (var i = 0; i < len; i++)
                    if ((object)item == (object)_object.getEffectiveStateParam((ulong)i))
                    {
                        var savedPrevItem = item;
                        for (var k = i; k < len; k++)
                            _object.setEffectiveStateParam((ulong)k, (k < len - 1) ? _object.getEffectiveStateParam((ulong)(k + 1)) : null);
                        {
                            var oldlen = (int)_object.getEffectiveStateParamCount();
                            _object.setEffectiveStateParamCount((ulong)oldlen - 1);
                            var newlen = (int)_object.getEffectiveStateParamCount();
                            // With the count still unchanged, the loop from len-2 down to i moves
                            // entries back up and item is written at i, so [T,null] becomes [S,T]
                            // again before the exception.
                            if (newlen == oldlen)
                            {
                                for (var k = len - 2; k >= i; k--)
                                    _object.setEffectiveStateParam((ulong)k+1, _object.getEffectiveStateParam((ulong)k));
                                _object.setEffectiveStateParam((ulong)i, savedPrevItem);
                                throw new System.OutOfMemoryException();
                            }
                        }
                        return true;
                    }
                return false;
            }
            public int Count { get { return (int)_object.getEffectiveStateParamCount(); } }
            public bool IsReadOnly { get { return false; } }
            /// <summary>
            /// Reference comparison via object casts; null finds the first null slot, and -1 is
            /// returned when nothing matches.
            /// </summary>
            public int IndexOf(via.wwise.WwiseEffectiveStateParam item)
            {
                var len = (int)_object.getEffectiveStateParamCount();
                for (var k = 0; k < len; k++)
                    if ((object)item == (object)_object.getEffectiveStateParam((ulong)k))
                        return k;
                return -1;
            }
            /// <summary>
            /// Growth is attempted before any shifting, so a refused grow leaves the list exactly
            /// as it was.
            /// </summary>
            public void Insert(int index, via.wwise.WwiseEffectiveStateParam item)
            {
                var len = (int)_object.getEffectiveStateParamCount();
                {
                    var oldlen = (int)_object.getEffectiveStateParamCount();
                    _object.setEffectiveStateParamCount((ulong)oldlen + 1);
                    var newlen = (int)_object.getEffectiveStateParamCount();
                    if (newlen == oldlen)
                        throw new System.OutOfMemoryException();
                }
                // Copies downward from the old last entry so no value is overwritten before it
                // moves. Example: inserting Z at 1 into [S,T] copies T to slot 2 and stores Z at
                // 1, giving [S,Z,T].
                for (var i = len - 1; i >= index; i--)
                    _object.setEffectiveStateParam((ulong)i+1, _object.getEffectiveStateParam((ulong)i));
                _object.setEffectiveStateParam((ulong)index, item);
            }
            /// <summary>
            /// Rejects indices outside 0 to count-1 before any slot is read or moved.
            /// </summary>
            public void RemoveAt(int index)
            {
                var len = (int)_object.getEffectiveStateParamCount();
                if (index < 0 || index >= len)
                    throw new System.ArgumentOutOfRangeException();
                // Removes the slot at index itself, even with duplicate references earlier.
                var savedPrevItem = _object.getEffectiveStateParam((ulong)index);
                for (var k = index; k < len; k++)
                    _object.setEffectiveStateParam((ulong)k, (k < len - 1) ? _object.getEffectiveStateParam((ulong)(k + 1)) : null);
                {
                    var oldlen = (int)_object.getEffectiveStateParamCount();
                    _object.setEffectiveStateParamCount((ulong)oldlen - 1);
                    var newlen = (int)_object.getEffectiveStateParamCount();
                    // On a refused shrink the entries are moved back up and the reference read
                    // before the shift goes back at index, then OutOfMemoryException is thrown.
                    if (newlen == oldlen)
                    {
                        for (var k = len - 2; k >= index; k--)
                            _object.setEffectiveStateParam((ulong)k+1, _object.getEffectiveStateParam((ulong)k));
                        _object.setEffectiveStateParam((ulong)index, savedPrevItem);
                        throw new System.OutOfMemoryException();
                    }
                }
            }
            /// <summary>
            /// Get and set both compare the index with a fresh count; set overwrites the reference
            /// in place and leaves the length as is.
            /// </summary>
            public via.wwise.WwiseEffectiveStateParam this[int index]
            {
                get
                {
                    var len = (int)_object.getEffectiveStateParamCount();
                    if (index < 0 || index >= len)
                        throw new System.ArgumentOutOfRangeException();
                    return _object.getEffectiveStateParam((ulong)index);
                }
                set
                {
                    var len = (int)_object.getEffectiveStateParamCount();
                    if (index < 0 || index >= len)
                        throw new System.ArgumentOutOfRangeException();
                    _object.setEffectiveStateParam((ulong)index, value);
                }
            }
        }
    }
}
