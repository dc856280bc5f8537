/*
 * Lets managed code treat a native array of WwiseEffectiveSwitchParam references on a Wwise
 * component as a .NET IList. The component's awake, onUnload and reset overrides and its array
 * accessors are internal calls into native code. Each read of EffectiveSwitchParam returns a new
 * wrapper holding just the component, and wrapper operations that need the length ask native for
 * it each time instead of caching it. Resizing runs through setEffectiveSwitchParamCount with a
 * reread of the count; an unchanged count is reported as OutOfMemoryException, with Remove and
 * RemoveAt first shifting slots back so the list keeps its old contents.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class WwiseClipSwitchList : via.wwise.Wwise
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void awake();
        /// <summary>
        /// Single-slot read; the Obsolete message names the wrapped property, whose members call
        /// this after their own length checks where they make one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseClipSwitchList::getEffectiveSwitchParam() is deprecated. use wrapped property via::wwise.WwiseClipSwitchList.EffectiveSwitchParam instead.")]
        public extern via.wwise.WwiseEffectiveSwitchParam getEffectiveSwitchParam(ulong index);
        /// <summary>
        /// Current native length; cast to int by each wrapper member that uses it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getEffectiveSwitchParamCount();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onUnload();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void reset();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseClipSwitchList::setEffectiveSwitchParam() is deprecated. use wrapped property via::wwise.WwiseClipSwitchList.EffectiveSwitchParam instead.")]
        public extern void setEffectiveSwitchParam(ulong index, via.wwise.WwiseEffectiveSwitchParam effective_switch_param_ptr);
        /// <summary>
        /// Resizes the native array; whether it worked is only known by reading the count back,
        /// which the wrapper does after every call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setEffectiveSwitchParamCount(ulong count);
        /// <summary>
        /// A new wrapper per access; none holds a snapshot, so all see changes made through any of
        /// them.
        /// </summary>
        public WrappedArrayContainer_EffectiveSwitchParam EffectiveSwitchParam { get { return new WrappedArrayContainer_EffectiveSwitchParam(this); } }
        /// <summary>
        /// IList view over the component's switch params, comparing items by reference.
        /// </summary>
        public class WrappedArrayContainer_EffectiveSwitchParam : System.Collections.Generic.IList<via.wwise.WwiseEffectiveSwitchParam> {
            WwiseClipSwitchList _object;
            public WrappedArrayContainer_EffectiveSwitchParam(via.wwise.WwiseClipSwitchList v) { _object = v; }
            /// <summary>
            /// The body starts on the first MoveNext, and the bound read there is kept for the
            /// whole pass.
            /// </summary>
            public System.Collections.Generic.IEnumerator<via.wwise.WwiseEffectiveSwitchParam> GetEnumerator()
            {
                var len = (int)_object.getEffectiveSwitchParamCount();
                for (var i = 0; i < len; i++)
                    yield return _object.getEffectiveSwitchParam((ulong)i);
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
            /// <summary>
            /// Example: with 5 entries the count is set to 6 and, if it reads back as 6, the item
            /// goes into index 5; a count still at 5 throws before anything is written.
            /// </summary>
            public void Add(via.wwise.WwiseEffectiveSwitchParam item)
            {
                {
                    var oldlen = (int)_object.getEffectiveSwitchParamCount();
                    _object.setEffectiveSwitchParamCount((ulong)oldlen + 1);
                    var newlen = (int)_object.getEffectiveSwitchParamCount();
                    if (newlen == oldlen)
                        throw new System.OutOfMemoryException();
                    _object.setEffectiveSwitchParam((ulong)oldlen, item);
                }
            }
            /// <summary>
            /// Zero entries before means zero after is expected, so only a nonempty list that stays
            /// the same size throws.
            /// </summary>
            public void Clear()
            {
                {
                    var oldlen = (int)_object.getEffectiveSwitchParamCount();
                    _object.setEffectiveSwitchParamCount(0); // shrink
                    var newlen = (int)_object.getEffectiveSwitchParamCount();
                    if (oldlen != 0 && newlen == oldlen)
                        throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// Reference membership through IndexOf; equal but distinct objects do not count.
            /// </summary>
            public bool Contains(via.wwise.WwiseEffectiveSwitchParam item)
            {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// Fills dst from arrayIndex in slot order; the array's size is not checked beforehand,
            /// so a short one fails partway with the earlier copies kept.
            /// </summary>
            public void CopyTo(via.wwise.WwiseEffectiveSwitchParam[] dst, int arrayIndex)
            {
                var i = 0;
                var len = (int)_object.getEffectiveSwitchParamCount();
                for (var k = 0; k < len; k++)
                {
                    dst[arrayIndex + i] = _object.getEffectiveSwitchParam((ulong)k);
                    i++;
                }
            }
            /// <summary>
            /// Removes the first slot whose reference equals item, then shifts later slots down and
            /// nulls the last. Example: [U,V,W] removing W finds i=2, writes null into slot 2 and
            /// shrinks 3 to 2 for [U,V].
            /// </summary>
            public bool Remove(via.wwise.WwiseEffectiveSwitchParam item)
            {
                var len = (int)_object.getEffectiveSwitchParamCount();
                for (var i = 0; i < len; i++)
                    if ((object)item == (object)_object.getEffectiveSwitchParam((ulong)i))
                    {
                        var savedPrevItem = item;
                        for (var k = i; k < len; k++)
                            _object.setEffectiveSwitchParam((ulong)k, (k < len - 1) ? _object.getEffectiveSwitchParam((ulong)(k + 1)) : null);
                        {
                            var oldlen = (int)_object.getEffectiveSwitchParamCount();
                            _object.setEffectiveSwitchParamCount((ulong)oldlen - 1);
                            var newlen = (int)_object.getEffectiveSwitchParamCount();
                            // The shrink did not happen: entries from len-2 down to i are moved
                            // back up and item goes back at i, so the contents match the state
                            // before the call when OutOfMemoryException is thrown.
                            if (newlen == oldlen)
                            {
                                for (var k = len - 2; k >= i; k--)
                                    _object.setEffectiveSwitchParam((ulong)k+1, _object.getEffectiveSwitchParam((ulong)k));
                                _object.setEffectiveSwitchParam((ulong)i, savedPrevItem);
                                throw new System.OutOfMemoryException();
                            }
                        }
                        return true;
                    }
                return false;
            }
            public int Count { get { return (int)_object.getEffectiveSwitchParamCount(); } }
            public bool IsReadOnly { get { return false; } }
            /// <summary>
            /// Returns the index of the first identical reference, or -1; a null argument matches
            /// the first null slot.
            /// </summary>
            public int IndexOf(via.wwise.WwiseEffectiveSwitchParam item)
            {
                var len = (int)_object.getEffectiveSwitchParamCount();
                for (var k = 0; k < len; k++)
                    if ((object)item == (object)_object.getEffectiveSwitchParam((ulong)k))
                        return k;
                return -1;
            }
            /// <summary>
            /// len is read before growing to mark the old last entry; a refused grow throws before
            /// any slot moves.
            /// </summary>
            public void Insert(int index, via.wwise.WwiseEffectiveSwitchParam item)
            {
                var len = (int)_object.getEffectiveSwitchParamCount();
                {
                    var oldlen = (int)_object.getEffectiveSwitchParamCount();
                    _object.setEffectiveSwitchParamCount((ulong)oldlen + 1);
                    var newlen = (int)_object.getEffectiveSwitchParamCount();
                    if (newlen == oldlen)
                        throw new System.OutOfMemoryException();
                }
                // Descending order copies each entry up before its old slot is reused. Example:
                // inserting N at 0 into [U,V,W] copies W to 3, V to 2, U to 1, then stores N for
                // [N,U,V,W].
                for (var i = len - 1; i >= index; i--)
                    _object.setEffectiveSwitchParam((ulong)i+1, _object.getEffectiveSwitchParam((ulong)i));
                _object.setEffectiveSwitchParam((ulong)index, item);
            }
            /// <summary>
            /// The index is validated against the live count before the slot is read or shifted.
            /// </summary>
            public void RemoveAt(int index)
            {
                var len = (int)_object.getEffectiveSwitchParamCount();
                if (index < 0 || index >= len)
                    throw new System.ArgumentOutOfRangeException();
                // Removes the slot at index itself, even with an earlier duplicate reference.
                var savedPrevItem = _object.getEffectiveSwitchParam((ulong)index);
                for (var k = index; k < len; k++)
                    _object.setEffectiveSwitchParam((ulong)k, (k < len - 1) ? _object.getEffectiveSwitchParam((ulong)(k + 1)) : null);
                {
                    var oldlen = (int)_object.getEffectiveSwitchParamCount();
                    _object.setEffectiveSwitchParamCount((ulong)oldlen - 1);
                    var newlen = (int)_object.getEffectiveSwitchParamCount();
                    // A refused shrink triggers the same upward shift as Remove, and the reference
                    // saved before shifting is written back at index before the throw.
                    if (newlen == oldlen)
                    {
                        for (var k = len - 2; k >= index; k--)
                            _object.setEffectiveSwitchParam((ulong)k+1, _object.getEffectiveSwitchParam((ulong)k));
                        _object.setEffectiveSwitchParam((ulong)index, savedPrevItem);
                        throw new System.OutOfMemoryException();
                    }
                }
            }
            /// <summary>
            /// Each accessor reads the count fresh and throws ArgumentOutOfRangeException outside 0
            /// to count-1; set replaces one reference and leaves the length alone.
            /// </summary>
            public via.wwise.WwiseEffectiveSwitchParam this[int index]
            {
                get
                {
                    var len = (int)_object.getEffectiveSwitchParamCount();
                    if (index < 0 || index >= len)
                        throw new System.ArgumentOutOfRangeException();
                    return _object.getEffectiveSwitchParam((ulong)index);
                }
                set
                {
                    var len = (int)_object.getEffectiveSwitchParamCount();
                    if (index < 0 || index >= len)
                        throw new System.ArgumentOutOfRangeException();
                    _object.setEffectiveSwitchParam((ulong)index, value);
                }
            }
        }
    }
}
