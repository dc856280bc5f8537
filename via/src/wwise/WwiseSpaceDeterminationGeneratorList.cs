/*
 * Exposes an engine-side list of WwiseSpaceDeterminationGeneratorParam entries to script code as a
 * standard IList. Every read and write goes straight through the extern count and per-index
 * accessors, and the wrapper keeps no copy, so it always shows the native list as it stands.
 * Growing and shrinking set the count first and then fill or shift slots. A count that reads back
 * unchanged is treated as a failed allocation and reported as OutOfMemoryException. The other
 * externs are lifecycle overrides, space switching by hash or name, and two read-only status
 * strings.
 */
namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseSpaceDeterminationGeneratorList : Wwise
    {
        /// <summary>
        /// Builds a new wrapper on every access. Wrappers share this object and cache nothing, so
        /// two of them see the same elements.
        /// </summary>
        public WrappedArrayContainer_SpaceDeterminationGeneratorParam SpaceDeterminationGeneratorParam { get { return new WrappedArrayContainer_SpaceDeterminationGeneratorParam(this); } }

        /// <summary>
        /// Adapts the ulong-indexed native accessors to the int-indexed IList contract, casting
        /// counts and indices between the two types.
        /// </summary>
        public class WrappedArrayContainer_SpaceDeterminationGeneratorParam : System.Collections.Generic.IList<via.wwise.WwiseSpaceDeterminationGeneratorParam>
        {
            /// <summary>
            /// The list owner whose native accessors every member calls; it is set once in the
            /// constructor.
            /// </summary>
            private WwiseSpaceDeterminationGeneratorList _object;

            public WrappedArrayContainer_SpaceDeterminationGeneratorParam(WwiseSpaceDeterminationGeneratorList v) { _object = v; }

            public System.Collections.Generic.IEnumerator<via.wwise.WwiseSpaceDeterminationGeneratorParam> GetEnumerator()
            {
                // The count is read once, when iteration starts on the first MoveNext because this
                // is an iterator. Later changes to the count do not alter how many items are
                // yielded.
                ulong count = _object.getSpaceDeterminationGeneratorParamCount();

                for (int i = 0; i < (int)count; i++)
                    yield return _object.getSpaceDeterminationGeneratorParam((ulong)i);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(via.wwise.WwiseSpaceDeterminationGeneratorParam item)
            {
                // Grows the native list by one, then writes item into the new last slot at the old
                // count. For example, a count of 3 becomes 4 and item lands at index 3. If the
                // count reads back unchanged, nothing is written.
                ulong count = _object.getSpaceDeterminationGeneratorParamCount();

                _object.setSpaceDeterminationGeneratorParamCount(count + 1);

                if (_object.getSpaceDeterminationGeneratorParamCount() == count)
                    throw new System.OutOfMemoryException();

                _object.setSpaceDeterminationGeneratorParam(count, item);
            }

            public void Clear()
            {
                ulong count = _object.getSpaceDeterminationGeneratorParamCount();

                // An empty list never throws here. A non-empty list that still reports its old
                // count after being set to zero is reported as an allocation failure.
                _object.setSpaceDeterminationGeneratorParamCount(0);

                if (count != 0 && _object.getSpaceDeterminationGeneratorParamCount() == count)
                    throw new System.OutOfMemoryException();
            }

            public bool Contains(via.wwise.WwiseSpaceDeterminationGeneratorParam item)
            {
                // Uses IndexOf, so it applies the same == comparison and the same linear scan.
                return IndexOf(item) != -1;
            }

            public void CopyTo(via.wwise.WwiseSpaceDeterminationGeneratorParam[] dst, int arrayIndex)
            {
                // Copies elements in index order into dst starting at arrayIndex, without checking
                // space first. A short or null dst fails on the array access itself, possibly
                // after earlier slots were already written.
                int dstIdx = 0, count = (int)_object.getSpaceDeterminationGeneratorParamCount();

                for (int i = 0; i < count; i++, dstIdx++)
                    dst[arrayIndex + dstIdx] = _object.getSpaceDeterminationGeneratorParam((ulong)i);
            }

            public bool Remove(via.wwise.WwiseSpaceDeterminationGeneratorParam item)
            {
                // Removes only the first element equal to item under ==. Later elements shift down
                // one slot and the freed last slot is nulled before the count shrinks. For
                // example, with count 3 and a match at 1, slot 1 takes slot 2, slot 2 becomes
                // null, and the count goes to 2.
                ulong count = _object.getSpaceDeterminationGeneratorParamCount();

                for (ulong i = 0; i < count; i++)
                {
                    if (item == _object.getSpaceDeterminationGeneratorParam(i))
                    {
                        via.wwise.WwiseSpaceDeterminationGeneratorParam saved = item;

                        for (ulong j = i; j < count; j++)
                            _object.setSpaceDeterminationGeneratorParam(j, (j != count - 1) ? _object.getSpaceDeterminationGeneratorParam(j + 1) : null);

                        _object.setSpaceDeterminationGeneratorParamCount(count - 1);

                        // Any change in the count counts as success. If the count stayed the same,
                        // the loop below shifts elements back up from the end and puts item back
                        // at i, restoring the original order before OutOfMemoryException is
                        // thrown.
                        if (_object.getSpaceDeterminationGeneratorParamCount() != count)
                            return true;

                        for (ulong j = count - 1; j > i; j--)
                            _object.setSpaceDeterminationGeneratorParam(j, _object.getSpaceDeterminationGeneratorParam(j - 1));

                        _object.setSpaceDeterminationGeneratorParam(i, saved);

                        throw new System.OutOfMemoryException();
                    }
                }

                return false;
            }

            public int Count
            {
                // The live native count, cast from ulong to int.
                get { return (int)_object.getSpaceDeterminationGeneratorParamCount(); }
            }

            public bool IsReadOnly
            {
                // False because every mutating IList member is implemented against the native
                // list.
                get { return false; }
            }

            public int IndexOf(via.wwise.WwiseSpaceDeterminationGeneratorParam item)
            {
                // Linear scan from index 0 using ==, returning the first matching index, or -1
                // when nothing matches or the list is empty.
                int count = (int)_object.getSpaceDeterminationGeneratorParamCount();

                for (int i = 0; i < count; i++)
                {
                    if (item == _object.getSpaceDeterminationGeneratorParam((ulong)i))
                        return i;
                }

                return -1;
            }

            public void Insert(int index, via.wwise.WwiseSpaceDeterminationGeneratorParam item)
            {
                // index must lie in 0..Count, as it is not range-checked here. The count grows
                // first so the native side has a slot at the old end before the shift. For
                // example, with count 2 and index 0, the count becomes 3, slot 2 takes slot 1,
                // slot 1 takes slot 0, and item goes into slot 0.
                ulong count = _object.getSpaceDeterminationGeneratorParamCount();

                _object.setSpaceDeterminationGeneratorParamCount(count + 1);

                if (_object.getSpaceDeterminationGeneratorParamCount() == count)
                    throw new System.OutOfMemoryException();

                // Moves elements from index upward into the new slot, one at a time from high to
                // low.
                for (int i = (int)count - 1; i >= index; i--)
                    _object.setSpaceDeterminationGeneratorParam((ulong)i + 1, _object.getSpaceDeterminationGeneratorParam((ulong)i));

                // When index equals the old count the shift loop does nothing, and this behaves
                // like Add.
                _object.setSpaceDeterminationGeneratorParam((ulong)index, item);
            }

            public void RemoveAt(int index)
            {
                // index is checked against the live count before any slot is touched, so an
                // out-of-range index leaves the list unchanged.
                int count = (int)_object.getSpaceDeterminationGeneratorParamCount();

                if ((index < 0) || (index >= count))
                    throw new System.ArgumentOutOfRangeException();

                // Removes the slot at index itself, even if the same object also sits earlier.
                ulong size = (ulong)count;
                ulong at = (ulong)index;
                // Keeps the removed element so it can be put back if the shrink fails.
                via.wwise.WwiseSpaceDeterminationGeneratorParam saved = _object.getSpaceDeterminationGeneratorParam(at);

                // Same scheme as Remove: each later slot moves down one and the last slot becomes
                // null.
                for (ulong j = at; j < size; j++)
                    _object.setSpaceDeterminationGeneratorParam(j, (j != size - 1) ? _object.getSpaceDeterminationGeneratorParam(j + 1) : null);

                _object.setSpaceDeterminationGeneratorParamCount(size - 1);

                // A changed count means success. Otherwise the slots are shifted back up, saved is
                // restored at its index, and OutOfMemoryException is thrown.
                if (_object.getSpaceDeterminationGeneratorParamCount() != size)
                    return;

                for (ulong j = size - 1; j > at; j--)
                    _object.setSpaceDeterminationGeneratorParam(j, _object.getSpaceDeterminationGeneratorParam(j - 1));

                _object.setSpaceDeterminationGeneratorParam(at, saved);

                throw new System.OutOfMemoryException();
            }

            public via.wwise.WwiseSpaceDeterminationGeneratorParam this[int index]
            {
                get
                {
                    // Both accessors range-check against the live count, so unlike Insert they
                    // reject an index equal to Count.
                    int count = (int)_object.getSpaceDeterminationGeneratorParamCount();

                    if ((index < 0) || (index >= count))
                        throw new System.ArgumentOutOfRangeException();

                    return _object.getSpaceDeterminationGeneratorParam((ulong)index);
                }
                set
                {
                    int count = (int)_object.getSpaceDeterminationGeneratorParamCount();

                    if ((index < 0) || (index >= count))
                        throw new System.ArgumentOutOfRangeException();

                    // Overwrites the slot in place; the count does not change.
                    _object.setSpaceDeterminationGeneratorParam((ulong)index, value);
                }
            }
        }

        /// <summary>
        /// InternalCall: the body of this lifecycle override runs inside the engine runtime, not in
        /// managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void awake();

        /// <summary>
        /// The two overloads select the space either by a uint hash or by name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void changeSpace(uint hash);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void changeSpace(string name);

        /// <summary>
        /// Raw per-index read that the wrapper uses. The false in Obsolete makes direct calls a
        /// compiler warning only, and the wrapper's own calls compile with the same warning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseSpaceDeterminationGeneratorList::getSpaceDeterminationGeneratorParam() is deprecated. use wrapped property via::wwise.WwiseSpaceDeterminationGeneratorList.SpaceDeterminationGeneratorParam instead.", false)]
        public extern via.wwise.WwiseSpaceDeterminationGeneratorParam getSpaceDeterminationGeneratorParam(System.UInt64 index);

        /// <summary>
        /// The count is a ulong natively; the wrapper casts it to int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern System.UInt64 getSpaceDeterminationGeneratorParamCount();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onUnload();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void reset();

        /// <summary>
        /// Raw per-index write, also marked obsolete in favour of the wrapper, which uses it both
        /// for assignment and for shifting slots.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseSpaceDeterminationGeneratorList::setSpaceDeterminationGeneratorParam() is deprecated. use wrapped property via::wwise.WwiseSpaceDeterminationGeneratorList.SpaceDeterminationGeneratorParam instead.", false)]
        public extern void setSpaceDeterminationGeneratorParam(System.UInt64 index, via.wwise.WwiseSpaceDeterminationGeneratorParam bank_param_ptr);

        /// <summary>
        /// Resizes the native list. The wrapper reads the count back after each call and treats an
        /// unchanged value as failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setSpaceDeterminationGeneratorParamCount(System.UInt64 count);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start();

        /// <summary>
        /// Read-only string supplied by the runtime; it has no managed setter or storage.
        /// </summary>
        public extern System.String CurrentSpaceName { get; }

        /// <summary>
        /// Another read-only runtime string, read on each access.
        /// </summary>
        public extern System.String ActiveGenerators { get; }
    }
}
