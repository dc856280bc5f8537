/*
 * Presents two arrays reached through internal calls, joint params and motion switch elements, as
 * writable IList views, next to extern switch group settings. A view keeps only its owner and
 * forwards each operation to the owner's count, get and set calls, so it caches nothing and
 * several views agree. Resizing means setting the count and reading it back. An unchanged count is
 * taken as failure and raised as OutOfMemoryException, after removals have put the entries back.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class WwiseMotionSwitchParam {
        /// <summary>
        /// Builds a new view on every access; since a view copies nothing, all views of one owner
        /// show the same entries.
        /// </summary>
        public WrappedArrayContainer_JointParam JointParam
        {
            get
            {
                return new WrappedArrayContainer_JointParam(this);
            }
        }

        /// <summary>
        /// IList adapter over the joint param array; it rereads the owner's count at the start of
        /// each operation instead of tracking a length.
        /// </summary>
        public class WrappedArrayContainer_JointParam : System.Collections.Generic.IList<WwiseJointParam>
        {
            /// <summary>
            /// Set once by the constructor; a null owner is accepted here and fails only on first
            /// use.
            /// </summary>
            private WwiseMotionSwitchParam _this;

            public WrappedArrayContainer_JointParam(WwiseMotionSwitchParam v)
            {
                this._this = v;
            }

            public System.Collections.Generic.IEnumerator<WwiseJointParam> GetEnumerator()
            {
                // As an iterator, this reads the count on the first MoveNext and keeps it, so
                // items added during a loop are skipped and a shrink mid-loop still asks for the
                // old indices.
                for (int length = (int)_this.getJointParamCount(), i = 0; i < length; i++)
                {
                    yield return _this.getJointParam((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            public void Add(WwiseJointParam item)
            {
                // Grows before writing: with three entries the count is set to 4 and the item then
                // goes to index 3.
                int inital = (int)_this.getJointParamCount();
                _this.setJointParamCount((ulong)(inital + 1));

                // The read-back is the only failure signal; if the count stayed put, no resize
                // happened and nothing has been written.
                if ((int)_this.getJointParamCount() == inital)
                {
                    throw new System.OutOfMemoryException();
                }

                _this.setJointParam((ulong)inital, item);
            }

            public void Clear()
            {
                var length = _this.getJointParamCount();
                _this.setJointParamCount(0);

                // If a non-empty list still has its old length, the resize failed; an already empty
                // list is left as is.
                if (length != 0 && _this.getJointParamCount() == length)
                {
                    throw new System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Goes through IndexOf, so matching is by ==; WwiseJointParam declares no operator, so
            /// a separate object with the same name and hash does not match.
            /// </summary>
            public bool Contains(WwiseJointParam item)
            {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// dst must have room for Count entries from arrayIndex; a shorter array makes the
            /// indexing throw partway, after earlier slots are filled.
            /// </summary>
            public void CopyTo(WwiseJointParam[] dst, int arrayIndex)
            {
                int count = 0;

                int length = (int)_this.getJointParamCount();

                for (int i = 0; i < length; ++i)
                {
                    dst[arrayIndex + count] = _this.getJointParam((ulong)i);
                    ++count;
                }
            }

            /// <summary>
            /// Scans for the first entry equal by reference and removes only that one, leaving
            /// later duplicates in place.
            /// </summary>
            public bool Remove(WwiseJointParam item)
            {
                int length = (int)_this.getJointParamCount();

                for (int i = 0; i < length; ++i)
                {
                    if (item != _this.getJointParam((ulong)i)) continue;

                    WwiseJointParam removed_item = item;

                    // Moves each later entry down one and nulls the last slot before shrinking;
                    // for [A,B,C] removing B gives [A,C,null], then the count is set to 2.
                    for (int j = i; j < length; ++j)
                    {
                        _this.setJointParam((ulong)j, j != length - 1 ? _this.getJointParam((ulong)(j + 1)) : null);
                    }

                    _this.setJointParamCount((ulong)(length - 1));

                    // A changed count means success; an unchanged one means the shrink failed and
                    // the shift must be undone before throwing.
                    if ((int)_this.getJointParamCount() != length) return true;

                    // Undo walks backwards: in the example, slot 2 gets C back from slot 1, then
                    // slot 1 gets B, restoring [A,B,C].
                    for (int j = length - 2; j >= i; --j)
                    {
                        _this.setJointParam((ulong)(j + 1), _this.getJointParam((ulong)j));
                    }

                    _this.setJointParam((ulong)i, removed_item);

                    throw new System.OutOfMemoryException();
                }

                // Returns false when no element matched.
                return false;
            }

            /// <summary>
            /// Reread from the owner on each call, so it reflects changes made through any view.
            /// </summary>
            public int Count
            {
                get
                {
                    return (int)_this.getJointParamCount();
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
            /// Linear scan with == from index 0; the first hit wins, and a null item finds the
            /// first slot that reads back null.
            /// </summary>
            public int IndexOf(WwiseJointParam item)
            {
                int length = (int)_this.getJointParamCount();
                
                for (int i = 0; i < length; ++i)
                {
                    if (item == _this.getJointParam((ulong)i))
                    {
                        return i;
                    }
                }

                return -1;
            }

            /// <summary>
            /// Resizes first, then moves entries up; for [A,B,C] inserting X at 1 the count becomes
            /// 4, slot 3 gets C, slot 2 gets B and slot 1 gets X, giving [A,X,B,C].
            /// </summary>
            public void Insert(int index, WwiseJointParam item)
            {
                int length = (int)_this.getJointParamCount();
                _this.setJointParamCount((ulong)(length + 1));

                if ((int)_this.getJointParamCount() == length)
                {
                    throw new System.OutOfMemoryException();
                }

                // When index equals the old length no moves happen and the item is appended.
                for (int i = length - 1; i >= index; --i)
                {
                    _this.setJointParam((ulong)(i + 1), _this.getJointParam((ulong)i));
                }

                _this.setJointParam((ulong)index, item);
            }

            /// <summary>
            /// Removes the entry at index itself, even when an equal reference comes earlier.
            /// </summary>
            public void RemoveAt(int index)
            {
                // The range check comes before any change, so a bad index leaves the list as it
                // was.
                int length = (int)_this.getJointParamCount();

                if (index < 0 || index >= length)
                {
                    throw new System.ArgumentOutOfRangeException();
                }

                WwiseJointParam removed_item = _this.getJointParam((ulong)index);

                for (int j = index; j < length; ++j)
                {
                    _this.setJointParam((ulong)j, j != length - 1 ? _this.getJointParam((ulong)(j + 1)) : null);
                }

                _this.setJointParamCount((ulong)(length - 1));

                // Returns quietly once the count moved; otherwise it restores the entries and
                // throws, as Remove does.
                if ((int)_this.getJointParamCount() != length) return;

                for (int j = length - 2; j >= index; --j)
                {
                    _this.setJointParam((ulong)(j + 1), _this.getJointParam((ulong)j));
                }

                _this.setJointParam((ulong)index, removed_item);

                throw new System.OutOfMemoryException();
            }

            /// <summary>
            /// Both accessors check index against the current count, so only 0 to Count-1 is valid
            /// and anything else throws ArgumentOutOfRangeException before any internal call.
            /// </summary>
            public WwiseJointParam this[int index]
            {
                get
                {
                    int length = (int)_this.getJointParamCount();

                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }

                    return _this.getJointParam((ulong)index);
                }

                set
                {
                    int length = (int)_this.getJointParamCount();

                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }

                    // Overwrites one slot in place; the count is untouched, so this never resizes.
                    _this.setJointParam((ulong)index, value);
                }
            }
        }
        /// <summary>
        /// Raw indexed read behind every fetch the JointParam view makes; bounds checks exist only
        /// in the view's indexer and RemoveAt.
        /// </summary>
        [System.Obsolete("method via::wwise::WwiseMotionSwitchParam::getJointParam() is deprecated. use wrapped property via::wwise.WwiseMotionSwitchParam.JointParam instead.")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern WwiseJointParam getJointParam(ulong index);
        /// <summary>
        /// The JointParam view's only size source, cast to int wherever it is used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getJointParamCount();
        /// <summary>
        /// Like JointParam, returns a fresh view over the same owner on every access.
        /// </summary>
        public WrappedArrayContainer_MotionSwitchElement MotionSwitchElement
        {
            get
            {
                return new WrappedArrayContainer_MotionSwitchElement(this);
            }
        }

        /// <summary>
        /// Same algorithms as the joint param view, driven by the motion switch element count, get
        /// and set calls.
        /// </summary>
        public class WrappedArrayContainer_MotionSwitchElement : System.Collections.Generic.IList<WwiseMotionSwitchElement>
        {
            private WwiseMotionSwitchParam _this;

            public WrappedArrayContainer_MotionSwitchElement(WwiseMotionSwitchParam v)
            {
                this._this = v;
            }

            public System.Collections.Generic.IEnumerator<WwiseMotionSwitchElement> GetEnumerator()
            {
                // The length is captured once at the start of enumeration; later size changes do
                // not alter how many indices are visited.
                for (int length = (int)_this.getMotionSwitchElementCount(), i = 0; i < length; i++)
                {
                    yield return _this.getMotionSwitchElement((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            public void Add(WwiseMotionSwitchElement item)
            {
                // Append path: read count n, request n+1, and write slot n only once the count has
                // moved; an empty list goes to count 1 and slot 0.
                int inital = (int)_this.getMotionSwitchElementCount();
                _this.setMotionSwitchElementCount((ulong)(inital + 1));

                if ((int)_this.getMotionSwitchElementCount() == inital)
                {
                    throw new System.OutOfMemoryException();
                }

                _this.setMotionSwitchElement((ulong)inital, item);
            }

            public void Clear()
            {
                var length = _this.getMotionSwitchElementCount();
                _this.setMotionSwitchElementCount(0);

                // Throws when a non-empty list keeps its count; an already empty list is left as
                // is.
                if (length != 0 && _this.getMotionSwitchElementCount() == length)
                {
                    throw new System.OutOfMemoryException();
                }
            }

            public bool Contains(WwiseMotionSwitchElement item)
            {
                return IndexOf(item) != -1;
            }

            public void CopyTo(WwiseMotionSwitchElement[] dst, int arrayIndex)
            {
                // count mirrors i, so with arrayIndex 2 and three entries, dst slots 2, 3 and 4
                // are filled in order.
                int count = 0;

                int length = (int)_this.getMotionSwitchElementCount();

                for (int i = 0; i < length; ++i)
                {
                    dst[arrayIndex + count] = _this.getMotionSwitchElement((ulong)i);
                    ++count;
                }
            }

            /// <summary>
            /// First reference match only; returns false if nothing matched.
            /// </summary>
            public bool Remove(WwiseMotionSwitchElement item)
            {
                int length = (int)_this.getMotionSwitchElementCount();

                for (int i = 0; i < length; ++i)
                {
                    if (item != _this.getMotionSwitchElement((ulong)i)) continue;

                    WwiseMotionSwitchElement removed_item = item;

                    // Closes the gap by shifting later entries down and nulling the final slot;
                    // for [A,B] removing A yields [B,null] before the count becomes 1.
                    for (int j = i; j < length; ++j)
                    {
                        _this.setMotionSwitchElement((ulong)j, j != length - 1 ? _this.getMotionSwitchElement((ulong)(j + 1)) : null);
                    }

                    _this.setMotionSwitchElementCount((ulong)(length - 1));

                    // Success is read from the count having changed; if it is still the old length
                    // the shift is reversed and OutOfMemoryException follows.
                    if ((int)_this.getMotionSwitchElementCount() != length) return true;

                    for (int j = length - 2; j >= i; --j)
                    {
                        _this.setMotionSwitchElement((ulong)(j + 1), _this.getMotionSwitchElement((ulong)j));
                    }

                    _this.setMotionSwitchElement((ulong)i, removed_item);

                    throw new System.OutOfMemoryException();
                }

                return false;
            }

            public int Count
            {
                get
                {
                    return (int)_this.getMotionSwitchElementCount();
                }
            }

            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }

            public int IndexOf(WwiseMotionSwitchElement item)
            {
                int length = (int)_this.getMotionSwitchElementCount();
                
                for (int i = 0; i < length; ++i)
                {
                    if (item == _this.getMotionSwitchElement((ulong)i))
                    {
                        return i;
                    }
                }

                return -1;
            }

            public void Insert(int index, WwiseMotionSwitchElement item)
            {
                int length = (int)_this.getMotionSwitchElementCount();
                _this.setMotionSwitchElementCount((ulong)(length + 1));

                if ((int)_this.getMotionSwitchElementCount() == length)
                {
                    throw new System.OutOfMemoryException();
                }

                // Copies run from the top down so no entry is overwritten before it moves; for
                // [A,B] inserting X at 0 this goes [A,B,B], [A,A,B], then [X,A,B].
                for (int i = length - 1; i >= index; --i)
                {
                    _this.setMotionSwitchElement((ulong)(i + 1), _this.getMotionSwitchElement((ulong)i));
                }

                _this.setMotionSwitchElement((ulong)index, item);
            }

            /// <summary>
            /// Removes the entry at index itself, even when an equal reference comes earlier.
            /// </summary>
            public void RemoveAt(int index)
            {
                // Any index below 0 or at or past the count is rejected before anything moves.
                int length = (int)_this.getMotionSwitchElementCount();

                if (index < 0 || index >= length)
                {
                    throw new System.ArgumentOutOfRangeException();
                }

                WwiseMotionSwitchElement removed_item = _this.getMotionSwitchElement((ulong)index);

                for (int j = index; j < length; ++j)
                {
                    _this.setMotionSwitchElement((ulong)j, j != length - 1 ? _this.getMotionSwitchElement((ulong)(j + 1)) : null);
                }

                _this.setMotionSwitchElementCount((ulong)(length - 1));

                if ((int)_this.getMotionSwitchElementCount() != length) return;

                for (int j = length - 2; j >= index; --j)
                {
                    _this.setMotionSwitchElement((ulong)(j + 1), _this.getMotionSwitchElement((ulong)j));
                }

                _this.setMotionSwitchElement((ulong)index, removed_item);

                throw new System.OutOfMemoryException();
            }

            /// <summary>
            /// index must lie in 0 to Count-1 for both get and set; set replaces one slot without
            /// resizing.
            /// </summary>
            public WwiseMotionSwitchElement this[int index]
            {
                get
                {
                    int length = (int)_this.getMotionSwitchElementCount();

                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }

                    return _this.getMotionSwitchElement((ulong)index);
                }

                set
                {
                    int length = (int)_this.getMotionSwitchElementCount();

                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }

                    _this.setMotionSwitchElement((ulong)index, value);
                }
            }
        }
        /// <summary>
        /// Raw element read used by the MotionSwitchElement view for each fetch.
        /// </summary>
        [System.Obsolete("method via::wwise::WwiseMotionSwitchParam::getMotionSwitchElement() is deprecated. use wrapped property via::wwise.WwiseMotionSwitchParam.MotionSwitchElement instead.")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern WwiseMotionSwitchElement getMotionSwitchElement(ulong index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getMotionSwitchElementCount();
        /// <summary>
        /// Raw write used by the JointParam view's Add, Insert, indexer setter and removals,
        /// including the null written into the vacated last slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseMotionSwitchParam::setJointParam() is deprecated. use wrapped property via::wwise.WwiseMotionSwitchParam.JointParam instead.")]
        public extern void setJointParam(ulong index, WwiseJointParam joint_param_ptr);
        /// <summary>
        /// Resize request; the views confirm its effect only by reading the count back, treating an
        /// unchanged value as failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setJointParamCount(ulong count);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseMotionSwitchParam::setMotionSwitchElement() is deprecated. use wrapped property via::wwise.WwiseMotionSwitchParam.MotionSwitchElement instead.")]
        public extern void setMotionSwitchElement(ulong index, WwiseMotionSwitchElement element_ptr);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setMotionSwitchElementCount(ulong count);
        /// <summary>
        /// Getter only, unlike the other switch properties in this class, which all have setters.
        /// </summary>
        public extern uint CurrentSwitchId { get; }
        /// <summary>
        /// The switch group and the unmatched-case switch are each given as a string and a uint id.
        /// </summary>
        public extern string SwitchGroupIdName { get; set; }
        public extern uint SwitchGroupId { get; set; }
        public extern string SwitchIdNameInCaseOfUnmatch { get; set; }
        public extern uint SwitchIdInCaseOfUnmatch { get; set; }
        public extern bool AllJoint { get; set; }
        public extern bool Anytime { get; set; }
        public extern string CurrentValue { get; set; }
    }
}
