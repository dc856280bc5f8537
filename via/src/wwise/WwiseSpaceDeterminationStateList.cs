/*
 * Wraps the engine's native list of WwiseSpaceDeterminationStateParam entries in an IList so
 * scripts can use ordinary collection code on it. The container forwards each operation to the
 * extern count and per-index accessors and caches nothing, so it reports whatever the native list
 * holds at that moment. Add, Insert, Remove, RemoveAt and Clear first change the count, then move
 * or fill slots, and read the count back to detect a resize that did not take effect. A failed
 * resize is reported as OutOfMemoryException. The class also carries native lifecycle overrides,
 * changeSpace by hash or name, and a read-only CurrentSpaceName.
 */
namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseSpaceDeterminationStateList : Wwise
    {
        /// <summary>
        /// A fresh wrapper is built per access. All wrappers point at this same object and hold no
        /// elements of their own.
        /// </summary>
        public WrappedArrayContainer_SpaceDeterminationStateParam SpaceDeterminationStateParam { get { return new WrappedArrayContainer_SpaceDeterminationStateParam(this); } }

        public class WrappedArrayContainer_SpaceDeterminationStateParam : System.Collections.Generic.IList<via.wwise.WwiseSpaceDeterminationStateParam>
        {
            /// <summary>
            /// The owner whose extern accessors are the only storage the wrapper uses.
            /// </summary>
            private WwiseSpaceDeterminationStateList _object;

            public WrappedArrayContainer_SpaceDeterminationStateParam(WwiseSpaceDeterminationStateList v) { _object = v; }

            public System.Collections.Generic.IEnumerator<via.wwise.WwiseSpaceDeterminationStateParam> GetEnumerator()
            {
                // Read once at the start of iteration, so the loop yields exactly that many items
                // even if the list changes meanwhile.
                ulong count = _object.getSpaceDeterminationStateParamCount();

                for (int i = 0; i < (int)count; i++)
                    yield return _object.getSpaceDeterminationStateParam((ulong)i);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(via.wwise.WwiseSpaceDeterminationStateParam item)
            {
                // For example, with count 2 the count is set to 3, read back, and item is written
                // to index 2. If the count still reads 2, nothing is written and
                // OutOfMemoryException is thrown.
                ulong count = _object.getSpaceDeterminationStateParamCount();

                _object.setSpaceDeterminationStateParamCount(count + 1);

                if (_object.getSpaceDeterminationStateParamCount() == count)
                    throw new System.OutOfMemoryException();

                _object.setSpaceDeterminationStateParam(count, item);
            }

            public void Clear()
            {
                ulong count = _object.getSpaceDeterminationStateParamCount();

                // An already-empty list never throws. A non-empty one that still reports its old
                // count does.
                _object.setSpaceDeterminationStateParamCount(0);

                if (count != 0 && _object.getSpaceDeterminationStateParamCount() == count)
                    throw new System.OutOfMemoryException();
            }

            public bool Contains(via.wwise.WwiseSpaceDeterminationStateParam item)
            {
                return IndexOf(item) != -1;
            }

            public void CopyTo(via.wwise.WwiseSpaceDeterminationStateParam[] dst, int arrayIndex)
            {
                // Writes dst[arrayIndex], dst[arrayIndex + 1] and so on in element order. Bounds
                // are left to the array access, so an error can come after some slots are filled.
                int dstIdx = 0, count = (int)_object.getSpaceDeterminationStateParamCount();

                for (int i = 0; i < count; i++, dstIdx++)
                    dst[arrayIndex + dstIdx] = _object.getSpaceDeterminationStateParam((ulong)i);
            }

            public bool Remove(via.wwise.WwiseSpaceDeterminationStateParam item)
            {
                // Scans from index 0 for the first element == item and removes just that one. For
                // example, with count 4 and a match at 0, slots 0..2 take slots 1..3, slot 3 is
                // nulled, and the count is set to 3.
                ulong count = _object.getSpaceDeterminationStateParamCount();

                for (ulong i = 0; i < count; i++)
                {
                    if (item == _object.getSpaceDeterminationStateParam(i))
                    {
                        via.wwise.WwiseSpaceDeterminationStateParam saved = item;

                        for (ulong j = i; j < count; j++)
                            _object.setSpaceDeterminationStateParam(j, (j != count - 1) ? _object.getSpaceDeterminationStateParam(j + 1) : null);

                        _object.setSpaceDeterminationStateParamCount(count - 1);

                        // Any change in the count is success. If it is unchanged, the shift is
                        // undone from the end back to i and item is written back at i, so the list
                        // is back in its prior order when the exception is thrown.
                        if (_object.getSpaceDeterminationStateParamCount() != count)
                            return true;

                        for (ulong j = count - 1; j > i; j--)
                            _object.setSpaceDeterminationStateParam(j, _object.getSpaceDeterminationStateParam(j - 1));

                        _object.setSpaceDeterminationStateParam(i, saved);

                        throw new System.OutOfMemoryException();
                    }
                }

                return false;
            }

            public int Count
            {
                // The live native count, cast from ulong to int.
                get { return (int)_object.getSpaceDeterminationStateParamCount(); }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            public int IndexOf(via.wwise.WwiseSpaceDeterminationStateParam item)
            {
                // Returns the first index whose element == item, or -1 when none matches or the
                // list is empty.
                int count = (int)_object.getSpaceDeterminationStateParamCount();

                for (int i = 0; i < count; i++)
                {
                    if (item == _object.getSpaceDeterminationStateParam((ulong)i))
                        return i;
                }

                return -1;
            }

            public void Insert(int index, via.wwise.WwiseSpaceDeterminationStateParam item)
            {
                // index is used without a range check and should lie in 0..Count. The count grows
                // first so that slot count exists before the shift.
                ulong count = _object.getSpaceDeterminationStateParamCount();

                _object.setSpaceDeterminationStateParamCount(count + 1);

                if (_object.getSpaceDeterminationStateParamCount() == count)
                    throw new System.OutOfMemoryException();

                // For example, with count 3 and index 1, slot 3 takes slot 2, slot 2 takes slot 1,
                // and then item goes into slot 1.
                for (int i = (int)count - 1; i >= index; i--)
                    _object.setSpaceDeterminationStateParam((ulong)i + 1, _object.getSpaceDeterminationStateParam((ulong)i));

                _object.setSpaceDeterminationStateParam((ulong)index, item);
            }

            public void RemoveAt(int index)
            {
                int count = (int)_object.getSpaceDeterminationStateParamCount();

                // Rejects negative indices and any index >= Count before changing anything.
                if ((index < 0) || (index >= count))
                    throw new System.ArgumentOutOfRangeException();

                // Removes this slot itself, even with an earlier duplicate of the same object.
                ulong size = (ulong)count;
                ulong at = (ulong)index;
                // Held so the element can be restored at its index if the shrink does not take
                // effect.
                via.wwise.WwiseSpaceDeterminationStateParam saved = _object.getSpaceDeterminationStateParam(at);

                for (ulong j = at; j < size; j++)
                    _object.setSpaceDeterminationStateParam(j, (j != size - 1) ? _object.getSpaceDeterminationStateParam(j + 1) : null);

                _object.setSpaceDeterminationStateParamCount(size - 1);

                // A changed count ends the call. Otherwise the slots after at shift back up, saved
                // returns to at, and OutOfMemoryException follows.
                if (_object.getSpaceDeterminationStateParamCount() != size)
                    return;

                for (ulong j = size - 1; j > at; j--)
                    _object.setSpaceDeterminationStateParam(j, _object.getSpaceDeterminationStateParam(j - 1));

                _object.setSpaceDeterminationStateParam(at, saved);

                throw new System.OutOfMemoryException();
            }

            public via.wwise.WwiseSpaceDeterminationStateParam this[int index]
            {
                get
                {
                    // Getter and setter both require 0 <= index < Count, reading the count live
                    // each time.
                    int count = (int)_object.getSpaceDeterminationStateParamCount();

                    if ((index < 0) || (index >= count))
                        throw new System.ArgumentOutOfRangeException();

                    return _object.getSpaceDeterminationStateParam((ulong)index);
                }
                set
                {
                    int count = (int)_object.getSpaceDeterminationStateParamCount();

                    if ((index < 0) || (index >= count))
                        throw new System.ArgumentOutOfRangeException();

                    // Replaces the slot's element without resizing the list.
                    _object.setSpaceDeterminationStateParam((ulong)index, value);
                }
            }
        }

        /// <summary>
        /// changeSpace takes the space either as a uint hash or as a name; its effect happens
        /// inside the runtime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void changeSpace(uint hash);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void changeSpace(string name);

        /// <summary>
        /// Obsolete with false, so direct use only warns. The wrapper relies on this and its setter
        /// counterpart for all element access.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseSpaceDeterminationStateList::getSpaceDeterminationStateParam() is deprecated. use wrapped property via::wwise.WwiseSpaceDeterminationStateList.SpaceDeterminationStateParam instead.", false)]
        public extern via.wwise.WwiseSpaceDeterminationStateParam getSpaceDeterminationStateParam(System.UInt64 index);

        /// <summary>
        /// The count is a ulong natively; the wrapper casts it to int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern System.UInt64 getSpaceDeterminationStateParamCount();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onUnload();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void reset();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseSpaceDeterminationStateList::setSpaceDeterminationStateParam() is deprecated. use wrapped property via::wwise.WwiseSpaceDeterminationStateList.SpaceDeterminationStateParam instead.", false)]
        public extern void setSpaceDeterminationStateParam(System.UInt64 index, via.wwise.WwiseSpaceDeterminationStateParam bank_param_ptr);

        /// <summary>
        /// The wrapper reads the count back after calling this to decide whether a resize took
        /// effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setSpaceDeterminationStateParamCount(System.UInt64 count);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start();

        /// <summary>
        /// Read-only string supplied by the runtime.
        /// </summary>
        public extern System.String CurrentSpaceName { get; }
    }
}
