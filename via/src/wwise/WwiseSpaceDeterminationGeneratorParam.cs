/*
 * Keeps a GameObjectRef and a list of space elements that lives behind count, get and set internal
 * calls and is shown as the writable SpaceList view. The view holds only its owner, so each
 * operation rereads the count and works on the live entries. Resizes are checked by reading the
 * count back, and an unchanged count turns into OutOfMemoryException, with removals first
 * restoring the entries they shifted.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class WwiseSpaceDeterminationGeneratorParam {
        /// <summary>
        /// No caching: each read of SpaceList constructs another view over the same owner.
        /// </summary>
        public WrappedArrayContainer_SpaceList SpaceList
        {
            get
            {
                return new WrappedArrayContainer_SpaceList(this);
            }
        }

        /// <summary>
        /// IList over the space list; its length is whatever getSpaceListCount returns at the start
        /// of each call.
        /// </summary>
        public class WrappedArrayContainer_SpaceList : System.Collections.Generic.IList<WwiseSpaceDeterminationGeneratorElement>
        {
            private WwiseSpaceDeterminationGeneratorParam _this;

            public WrappedArrayContainer_SpaceList(WwiseSpaceDeterminationGeneratorParam v)
            {
                this._this = v;
            }

            public System.Collections.Generic.IEnumerator<WwiseSpaceDeterminationGeneratorElement> GetEnumerator()
            {
                // The count is sampled once, on the first MoveNext, and fixes how many indices the
                // loop visits.
                for (int length = (int)_this.getSpaceListCount(), i = 0; i < length; i++)
                {
                    yield return _this.getSpaceList((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            public void Add(WwiseSpaceDeterminationGeneratorElement item)
            {
                // Grows by one, then fills the new last slot; with two entries the count goes to 3
                // and the item lands in slot 2.
                int inital = (int)_this.getSpaceListCount();
                _this.setSpaceListCount((ulong)(inital + 1));

                // If the read-back still shows the old count the resize failed, and the throw
                // comes before any write.
                if ((int)_this.getSpaceListCount() == inital)
                {
                    throw new System.OutOfMemoryException();
                }

                _this.setSpaceList((ulong)inital, item);
            }

            public void Clear()
            {
                var length = _this.getSpaceListCount();
                _this.setSpaceListCount(0);

                // Unchanged count means the clear failed, unless the list was already empty.
                if (length != 0 && _this.getSpaceListCount() == length)
                {
                    throw new System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Matching goes through IndexOf and ==; WwiseSpaceDeterminationGeneratorElement has no
            /// operator of its own, so separate objects with equal name and hash do not match.
            /// </summary>
            public bool Contains(WwiseSpaceDeterminationGeneratorElement item)
            {
                return IndexOf(item) != -1;
            }

            public void CopyTo(WwiseSpaceDeterminationGeneratorElement[] dst, int arrayIndex)
            {
                int count = 0;

                // dst needs space for every entry from arrayIndex onward; too short an array
                // throws partway through, with earlier slots already written.
                int length = (int)_this.getSpaceListCount();

                for (int i = 0; i < length; ++i)
                {
                    dst[arrayIndex + count] = _this.getSpaceList((ulong)i);
                    ++count;
                }
            }

            /// <summary>
            /// Removes the first entry equal by reference; returns false with no match.
            /// </summary>
            public bool Remove(WwiseSpaceDeterminationGeneratorElement item)
            {
                int length = (int)_this.getSpaceListCount();

                for (int i = 0; i < length; ++i)
                {
                    if (item != _this.getSpaceList((ulong)i)) continue;

                    WwiseSpaceDeterminationGeneratorElement removed_item = item;

                    // Shifts every later entry down and writes null to the last slot; for [A,B,C]
                    // removing A gives [B,C,null] before the count drops to 2.
                    for (int j = i; j < length; ++j)
                    {
                        _this.setSpaceList((ulong)j, j != length - 1 ? _this.getSpaceList((ulong)(j + 1)) : null);
                    }

                    _this.setSpaceListCount((ulong)(length - 1));

                    // Any change in the count counts as success; an unchanged count leads to the
                    // rollback below.
                    if ((int)_this.getSpaceListCount() != length) return true;

                    // Rollback copies slots up from length-2 down to i, then puts the item back at
                    // i: in the example [B,C,null] returns to [A,B,C].
                    for (int j = length - 2; j >= i; --j)
                    {
                        _this.setSpaceList((ulong)(j + 1), _this.getSpaceList((ulong)j));
                    }

                    _this.setSpaceList((ulong)i, removed_item);

                    throw new System.OutOfMemoryException();
                }

                return false;
            }

            public int Count
            {
                get
                {
                    return (int)_this.getSpaceListCount();
                }
            }

            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }

            /// <summary>
            /// Returns the first index whose entry == item, or -1 after checking all current
            /// entries.
            /// </summary>
            public int IndexOf(WwiseSpaceDeterminationGeneratorElement item)
            {
                int length = (int)_this.getSpaceListCount();
                
                for (int i = 0; i < length; ++i)
                {
                    if (item == _this.getSpaceList((ulong)i))
                    {
                        return i;
                    }
                }

                return -1;
            }

            public void Insert(int index, WwiseSpaceDeterminationGeneratorElement item)
            {
                // The count is raised before any entry moves, so a failed resize throws with the
                // list unchanged.
                int length = (int)_this.getSpaceListCount();
                _this.setSpaceListCount((ulong)(length + 1));

                if ((int)_this.getSpaceListCount() == length)
                {
                    throw new System.OutOfMemoryException();
                }

                // Moves run from the top down; inserting X at 0 into [A] goes [A,A] then [X,A],
                // and an index equal to the old length simply appends.
                for (int i = length - 1; i >= index; --i)
                {
                    _this.setSpaceList((ulong)(i + 1), _this.getSpaceList((ulong)i));
                }

                _this.setSpaceList((ulong)index, item);
            }

            /// <summary>
            /// Removes the element at index itself, even when an equal reference comes earlier.
            /// </summary>
            public void RemoveAt(int index)
            {
                // The index is validated before anything changes, so an out-of-range call leaves
                // the list intact.
                int length = (int)_this.getSpaceListCount();

                if (index < 0 || index >= length)
                {
                    throw new System.ArgumentOutOfRangeException();
                }

                // Holds the stored entry so a failed shrink can put the same object back at index.
                WwiseSpaceDeterminationGeneratorElement removed_item = _this.getSpaceList((ulong)index);

                for (int j = index; j < length; ++j)
                {
                    _this.setSpaceList((ulong)j, j != length - 1 ? _this.getSpaceList((ulong)(j + 1)) : null);
                }

                _this.setSpaceListCount((ulong)(length - 1));

                if ((int)_this.getSpaceListCount() != length) return;

                for (int j = length - 2; j >= index; --j)
                {
                    _this.setSpaceList((ulong)(j + 1), _this.getSpaceList((ulong)j));
                }

                _this.setSpaceList((ulong)index, removed_item);

                throw new System.OutOfMemoryException();
            }

            /// <summary>
            /// Get and set both accept only 0 to Count-1; set overwrites a slot and never resizes.
            /// </summary>
            public WwiseSpaceDeterminationGeneratorElement this[int index]
            {
                get
                {
                    int length = (int)_this.getSpaceListCount();

                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }

                    return _this.getSpaceList((ulong)index);
                }

                set
                {
                    int length = (int)_this.getSpaceListCount();

                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }

                    _this.setSpaceList((ulong)index, value);
                }
            }
        }
        /// <summary>
        /// Raw indexed read behind every element fetch the SpaceList view makes.
        /// </summary>
        [System.Obsolete("method via::wwise::WwiseSpaceDeterminationGeneratorParam::getSpaceList() is deprecated. use wrapped property via::wwise.WwiseSpaceDeterminationGeneratorParam.SpaceList instead.")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern WwiseSpaceDeterminationGeneratorElement getSpaceList(ulong index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getSpaceListCount();
        /// <summary>
        /// A single extern GameObjectRef property, separate from the space list.
        /// </summary>
        public extern GameObjectRef GameObject { get; set; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseSpaceDeterminationGeneratorParam::setSpaceList() is deprecated. use wrapped property via::wwise.WwiseSpaceDeterminationGeneratorParam.SpaceList instead.")]
        public extern void setSpaceList(ulong index, WwiseSpaceDeterminationGeneratorElement space);
        /// <summary>
        /// Resize call; the view detects failure only by finding the count unchanged afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setSpaceListCount(ulong count);
    }
}
