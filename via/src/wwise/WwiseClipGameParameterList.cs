/*
 * Wraps a native array of WwiseEffectiveGameParameterParam references held by a Wwise component in
 * a .NET IList. The component's awake, onUnload and reset overrides and its four array accessors
 * are internal calls with no managed body. The EffectiveGameParameterParam property builds a new
 * wrapper per access; the wrapper keeps only the owning component, so list operations that need
 * the length fetch it from native every time. Changes in length go through
 * setEffectiveGameParameterParamCount followed by a reread, and a count that did not move is
 * turned into OutOfMemoryException; the removing paths first restore the shifted slots.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class WwiseClipGameParameterList : via.wwise.Wwise
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void awake();
        /// <summary>
        /// Native read of one slot; the Obsolete message sends callers to the wrapped property,
        /// which calls this method internally after its own index check in the indexer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseClipGameParameterList::getEffectiveGameParameterParam() is deprecated. use wrapped property via::wwise.WwiseClipGameParameterList.EffectiveGameParameterParam instead.")]
        public extern via.wwise.WwiseEffectiveGameParameterParam getEffectiveGameParameterParam(ulong index);
        /// <summary>
        /// Length as ulong; the wrapper narrows it to int wherever it uses it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getEffectiveGameParameterParamCount();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onUnload();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void reset();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseClipGameParameterList::setEffectiveGameParameterParam() is deprecated. use wrapped property via::wwise.WwiseClipGameParameterList.EffectiveGameParameterParam instead.")]
        public extern void setEffectiveGameParameterParam(ulong index, via.wwise.WwiseEffectiveGameParameterParam effective_game_parameter_param_ptr);
        /// <summary>
        /// Sets the native length; the wrapper verifies each call by reading the count back, since
        /// this method returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setEffectiveGameParameterParamCount(ulong count);
        /// <summary>
        /// Not cached: each access creates a wrapper, but they all read and write the same native
        /// slots.
        /// </summary>
        public WrappedArrayContainer_EffectiveGameParameterParam EffectiveGameParameterParam { get { return new WrappedArrayContainer_EffectiveGameParameterParam(this); } }
        /// <summary>
        /// Adapter whose only state is the owner reference; item equality is by reference
        /// throughout.
        /// </summary>
        public class WrappedArrayContainer_EffectiveGameParameterParam : System.Collections.Generic.IList<via.wwise.WwiseEffectiveGameParameterParam> {
            WwiseClipGameParameterList _object;
            public WrappedArrayContainer_EffectiveGameParameterParam(via.wwise.WwiseClipGameParameterList v) { _object = v; }
            /// <summary>
            /// The count is sampled when iteration first advances, so the loop bound is fixed for
            /// that pass.
            /// </summary>
            public System.Collections.Generic.IEnumerator<via.wwise.WwiseEffectiveGameParameterParam> GetEnumerator()
            {
                var len = (int)_object.getEffectiveGameParameterParamCount();
                for (var i = 0; i < len; i++)
                    yield return _object.getEffectiveGameParameterParam((ulong)i);
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
            /// <summary>
            /// Grows first and writes second so the item goes into a slot that now exists. Example:
            /// count 2 becomes 3 and the item is stored at index 2; if the count reads back as 2,
            /// the exception is thrown and nothing is stored.
            /// </summary>
            public void Add(via.wwise.WwiseEffectiveGameParameterParam item)
            {
                {
                    var oldlen = (int)_object.getEffectiveGameParameterParamCount();
                    _object.setEffectiveGameParameterParamCount((ulong)oldlen + 1);
                    var newlen = (int)_object.getEffectiveGameParameterParamCount();
                    if (newlen == oldlen)
                        throw new System.OutOfMemoryException();
                    _object.setEffectiveGameParameterParam((ulong)oldlen, item);
                }
            }
            /// <summary>
            /// Succeeds on an empty list, where old and new counts are both 0; otherwise a count
            /// that stays put means the shrink failed.
            /// </summary>
            public void Clear()
            {
                {
                    var oldlen = (int)_object.getEffectiveGameParameterParamCount();
                    _object.setEffectiveGameParameterParamCount(0); // shrink
                    var newlen = (int)_object.getEffectiveGameParameterParamCount();
                    if (oldlen != 0 && newlen == oldlen)
                        throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// True only if the same reference is present; an equal but distinct object is not
            /// found.
            /// </summary>
            public bool Contains(via.wwise.WwiseEffectiveGameParameterParam item)
            {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// Writes dst[arrayIndex], dst[arrayIndex+1], and so on for each native slot; dst is
            /// not checked first, so too small an array fails part way with the leading entries
            /// already written.
            /// </summary>
            public void CopyTo(via.wwise.WwiseEffectiveGameParameterParam[] dst, int arrayIndex)
            {
                var i = 0;
                var len = (int)_object.getEffectiveGameParameterParamCount();
                for (var k = 0; k < len; k++)
                {
                    dst[arrayIndex + i] = _object.getEffectiveGameParameterParam((ulong)k);
                    i++;
                }
            }
            /// <summary>
            /// Scans for the first identical reference, then pulls every later slot down one and
            /// nulls the last. Example: [P,Q,R,S] removing Q gives [P,R,S,null] before the count
            /// drops from 4 to 3.
            /// </summary>
            public bool Remove(via.wwise.WwiseEffectiveGameParameterParam item)
            {
                var len = (int)_object.getEffectiveGameParameterParamCount();
                for (var i = 0; i < len; i++)
                    if ((object)item == (object)_object.getEffectiveGameParameterParam((ulong)i))
                    {
                        var savedPrevItem = item;
                        for (var k = i; k < len; k++)
                            _object.setEffectiveGameParameterParam((ulong)k, (k < len - 1) ? _object.getEffectiveGameParameterParam((ulong)(k + 1)) : null);
                        {
                            var oldlen = (int)_object.getEffectiveGameParameterParamCount();
                            _object.setEffectiveGameParameterParamCount((ulong)oldlen - 1);
                            var newlen = (int)_object.getEffectiveGameParameterParamCount();
                            // If the count did not drop, the slots are shifted back up from len-2
                            // to i and the item is written back at i, restoring [P,Q,R,S] before
                            // OutOfMemoryException; returning true is reached only when the shrink
                            // succeeded.
                            if (newlen == oldlen)
                            {
                                for (var k = len - 2; k >= i; k--)
                                    _object.setEffectiveGameParameterParam((ulong)k+1, _object.getEffectiveGameParameterParam((ulong)k));
                                _object.setEffectiveGameParameterParam((ulong)i, savedPrevItem);
                                throw new System.OutOfMemoryException();
                            }
                        }
                        return true;
                    }
                return false;
            }
            public int Count { get { return (int)_object.getEffectiveGameParameterParamCount(); } }
            public bool IsReadOnly { get { return false; } }
            /// <summary>
            /// First-match linear search using reference comparison; a null argument finds the
            /// first null slot; -1 means not present.
            /// </summary>
            public int IndexOf(via.wwise.WwiseEffectiveGameParameterParam item)
            {
                var len = (int)_object.getEffectiveGameParameterParamCount();
                for (var k = 0; k < len; k++)
                    if ((object)item == (object)_object.getEffectiveGameParameterParam((ulong)k))
                        return k;
                return -1;
            }
            /// <summary>
            /// The length read before growing marks the last old entry; if the grow is refused the
            /// method throws with every slot untouched.
            /// </summary>
            public void Insert(int index, via.wwise.WwiseEffectiveGameParameterParam item)
            {
                var len = (int)_object.getEffectiveGameParameterParamCount();
                {
                    var oldlen = (int)_object.getEffectiveGameParameterParamCount();
                    _object.setEffectiveGameParameterParamCount((ulong)oldlen + 1);
                    var newlen = (int)_object.getEffectiveGameParameterParamCount();
                    if (newlen == oldlen)
                        throw new System.OutOfMemoryException();
                }
                // Moves entries up starting from the top so that each is copied before the slot
                // below overwrites it. Example: inserting Y at 1 into [P,Q,R] copies R to 3 and Q
                // to 2, then stores Y at 1 for [P,Y,Q,R].
                for (var i = len - 1; i >= index; i--)
                    _object.setEffectiveGameParameterParam((ulong)i+1, _object.getEffectiveGameParameterParam((ulong)i));
                _object.setEffectiveGameParameterParam((ulong)index, item);
            }
            /// <summary>
            /// Checks the index against the live count before touching any slot.
            /// </summary>
            public void RemoveAt(int index)
            {
                var len = (int)_object.getEffectiveGameParameterParamCount();
                if (index < 0 || index >= len)
                    throw new System.ArgumentOutOfRangeException();
                // Removes the slot at index itself, even if the same reference also sits earlier.
                var savedPrevItem = _object.getEffectiveGameParameterParam((ulong)index);
                for (var k = index; k < len; k++)
                    _object.setEffectiveGameParameterParam((ulong)k, (k < len - 1) ? _object.getEffectiveGameParameterParam((ulong)(k + 1)) : null);
                {
                    var oldlen = (int)_object.getEffectiveGameParameterParamCount();
                    _object.setEffectiveGameParameterParamCount((ulong)oldlen - 1);
                    var newlen = (int)_object.getEffectiveGameParameterParamCount();
                    // On a refused shrink the same upward shift and restore as in Remove put the
                    // saved reference back at index before the throw.
                    if (newlen == oldlen)
                    {
                        for (var k = len - 2; k >= index; k--)
                            _object.setEffectiveGameParameterParam((ulong)k+1, _object.getEffectiveGameParameterParam((ulong)k));
                        _object.setEffectiveGameParameterParam((ulong)index, savedPrevItem);
                        throw new System.OutOfMemoryException();
                    }
                }
            }
            /// <summary>
            /// Each access fetches the count, so the valid range is 0 to count-1 at that moment;
            /// out-of-range indices throw ArgumentOutOfRangeException, and set swaps a reference
            /// without resizing.
            /// </summary>
            public via.wwise.WwiseEffectiveGameParameterParam this[int index]
            {
                get
                {
                    var len = (int)_object.getEffectiveGameParameterParamCount();
                    if (index < 0 || index >= len)
                        throw new System.ArgumentOutOfRangeException();
                    return _object.getEffectiveGameParameterParam((ulong)index);
                }
                set
                {
                    var len = (int)_object.getEffectiveGameParameterParamCount();
                    if (index < 0 || index >= len)
                        throw new System.ArgumentOutOfRangeException();
                    _object.setEffectiveGameParameterParam((ulong)index, value);
                }
            }
        }
    }
}
