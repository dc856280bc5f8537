/*
 * Presents a natively stored array of WwiseBankParam references on a Wwise component as a standard
 * .NET IList. The component exposes internal calls for reading and setting the length and for
 * getting and setting one slot, and its lifecycle overrides also run natively. The BankParam
 * property hands out a fresh wrapper that holds only a reference back to the component, so
 * operations that need the length reread it from native each time and nothing is cached between
 * calls. Resizes go through setBankParamCount, and an unchanged count afterward is treated as a
 * failed allocation and reported as OutOfMemoryException.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class WwiseBankList : via.wwise.Wwise
    {
        /// <summary>
        /// Reads one slot by zero-based index; the wrapper's indexer checks the index against
        /// getBankParamCount before calling it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseBankList::getBankParam() is deprecated. use wrapped property via::wwise.WwiseBankList.BankParam instead.")]
        public extern via.wwise.WwiseBankParam getBankParam(ulong index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getBankParamCount();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onUnload();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void reset();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseBankList::setBankParam() is deprecated. use wrapped property via::wwise.WwiseBankList.BankParam instead.")]
        public extern void setBankParam(ulong index, via.wwise.WwiseBankParam bank_param_ptr);
        /// <summary>
        /// Resizes the native array; the wrapper calls it before filling a new slot and after
        /// shifting out a removed one, then rereads the count to learn whether the resize took
        /// effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setBankParamCount(ulong count);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start();
        /// <summary>
        /// Builds a new wrapper on each access; separate wrappers over one component see the same
        /// slots because none keeps a copy.
        /// </summary>
        public WrappedArrayContainer_BankParam BankParam { get { return new WrappedArrayContainer_BankParam(this); } }
        public class WrappedArrayContainer_BankParam : System.Collections.Generic.IList<via.wwise.WwiseBankParam> {
            WwiseBankList _object;
            public WrappedArrayContainer_BankParam(via.wwise.WwiseBankList v) { _object = v; }
            /// <summary>
            /// As an iterator, the body first runs on MoveNext, reading the count once, so slots
            /// added after enumeration starts are not visited.
            /// </summary>
            public System.Collections.Generic.IEnumerator<via.wwise.WwiseBankParam> GetEnumerator()
            {
                var len = (int)_object.getBankParamCount();
                for (var i = 0; i < len; i++)
                    yield return _object.getBankParam((ulong)i);
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
            /// <summary>
            /// Example: count 3 is set to 4; if the reread count is still 3, OutOfMemoryException
            /// is thrown before any slot is written, otherwise the item lands at index 3.
            /// </summary>
            public void Add(via.wwise.WwiseBankParam item)
            {
                {
                    var oldlen = (int)_object.getBankParamCount();
                    _object.setBankParamCount((ulong)oldlen + 1);
                    var newlen = (int)_object.getBankParamCount();
                    if (newlen == oldlen)
                        throw new System.OutOfMemoryException();
                    _object.setBankParam((ulong)oldlen, item);
                }
            }
            /// <summary>
            /// An already empty list passes because the check needs a nonzero old count; a nonempty
            /// list whose count does not drop throws.
            /// </summary>
            public void Clear()
            {
                {
                    var oldlen = (int)_object.getBankParamCount();
                    _object.setBankParamCount(0); // shrink
                    var newlen = (int)_object.getBankParamCount();
                    if (oldlen != 0 && newlen == oldlen)
                        throw new System.OutOfMemoryException();
                }
            }
            public bool Contains(via.wwise.WwiseBankParam item)
            {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// Copies slots 0 to count-1 into dst starting at arrayIndex, with i always equal to k;
            /// no length check precedes the loop, so a short dst fails on the array write after
            /// earlier slots are copied.
            /// </summary>
            public void CopyTo(via.wwise.WwiseBankParam[] dst, int arrayIndex)
            {
                var i = 0;
                var len = (int)_object.getBankParamCount();
                for (var k = 0; k < len; k++)
                {
                    dst[arrayIndex + i] = _object.getBankParam((ulong)k);
                    i++;
                }
            }
            /// <summary>
            /// Matches the first slot holding the same reference, so a null item matches the first
            /// null slot. Example: removing B from [A,B,C] finds i=1, writes C into slot 1 and null
            /// into slot 2, then shrinks 3 to 2 for [A,C].
            /// </summary>
            public bool Remove(via.wwise.WwiseBankParam item)
            {
                var len = (int)_object.getBankParamCount();
                for (var i = 0; i < len; i++)
                    if ((object)item == (object)_object.getBankParam((ulong)i))
                    {
                        var savedPrevItem = item;
                        for (var k = i; k < len; k++)
                            _object.setBankParam((ulong)k, (k < len - 1) ? _object.getBankParam((ulong)(k + 1)) : null);
                        {
                            var oldlen = (int)_object.getBankParamCount();
                            _object.setBankParamCount((ulong)oldlen - 1);
                            var newlen = (int)_object.getBankParamCount();
                            // The shrink was refused: slots move back up from len-2 down to i and
                            // the removed reference is restored, turning [A,C,null] back into
                            // [A,B,C] before the throw; savedPrevItem is item, the same reference
                            // the slot held.
                            if (newlen == oldlen)
                            {
                                for (var k = len - 2; k >= i; k--)
                                    _object.setBankParam((ulong)k+1, _object.getBankParam((ulong)k));
                                _object.setBankParam((ulong)i, savedPrevItem);
                                throw new System.OutOfMemoryException();
                            }
                        }
                        return true;
                    }
                return false;
            }
            public int Count { get { return (int)_object.getBankParamCount(); } }
            public bool IsReadOnly { get { return false; } }
            /// <summary>
            /// Casting both sides to object forces reference comparison, bypassing any overloaded
            /// == or Equals; returns the first matching index or -1.
            /// </summary>
            public int IndexOf(via.wwise.WwiseBankParam item)
            {
                var len = (int)_object.getBankParamCount();
                for (var k = 0; k < len; k++)
                    if ((object)item == (object)_object.getBankParam((ulong)k))
                        return k;
                return -1;
            }
            /// <summary>
            /// The old length is captured before growing so the shift knows which entries are old;
            /// a refused grow throws before any slot changes.
            /// </summary>
            public void Insert(int index, via.wwise.WwiseBankParam item)
            {
                var len = (int)_object.getBankParamCount();
                {
                    var oldlen = (int)_object.getBankParamCount();
                    _object.setBankParamCount((ulong)oldlen + 1);
                    var newlen = (int)_object.getBankParamCount();
                    if (newlen == oldlen)
                        throw new System.OutOfMemoryException();
                }
                // Shifts up one slot at a time, from the last old entry down to index. An index
                // above the old length is not checked here.
                for (var i = len - 1; i >= index; i--)
                    _object.setBankParam((ulong)i+1, _object.getBankParam((ulong)i));
                // Walking downward copies each entry before its slot is overwritten. Example:
                // inserting X at 0 into [A,B] grows to 3, copies B to slot 2 and A to slot 1, then
                // writes X for [X,A,B]; index equal to the old length skips the loop and acts like
                // Add.
                _object.setBankParam((ulong)index, item);
            }
            public void RemoveAt(int index)
            {
                var len = (int)_object.getBankParamCount();
                if (index < 0 || index >= len)
                    throw new System.ArgumentOutOfRangeException();
                // Removes the slot at index itself, even when the same reference also sits
                // earlier.
                var savedPrevItem = _object.getBankParam((ulong)index);
                for (var k = index; k < len; k++)
                    _object.setBankParam((ulong)k, (k < len - 1) ? _object.getBankParam((ulong)(k + 1)) : null);
                {
                    var oldlen = (int)_object.getBankParamCount();
                    _object.setBankParamCount((ulong)oldlen - 1);
                    var newlen = (int)_object.getBankParamCount();
                    // Same rollback as Remove, using the reference read before the shift, so the
                    // list is unchanged when OutOfMemoryException leaves.
                    if (newlen == oldlen)
                    {
                        for (var k = len - 2; k >= index; k--)
                            _object.setBankParam((ulong)k+1, _object.getBankParam((ulong)k));
                        _object.setBankParam((ulong)index, savedPrevItem);
                        throw new System.OutOfMemoryException();
                    }
                }
            }
            /// <summary>
            /// Both accessors reread the count and reject negatives and anything at or past it; set
            /// replaces a reference in place and never changes the count.
            /// </summary>
            public via.wwise.WwiseBankParam this[int index]
            {
                get
                {
                    var len = (int)_object.getBankParamCount();
                    if (index < 0 || index >= len)
                        throw new System.ArgumentOutOfRangeException();
                    return _object.getBankParam((ulong)index);
                }
                set
                {
                    var len = (int)_object.getBankParamCount();
                    if (index < 0 || index >= len)
                        throw new System.ArgumentOutOfRangeException();
                    _object.setBankParam((ulong)index, value);
                }
            }
        }
    }
}
