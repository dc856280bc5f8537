/*
 * Reaches two runtime-side arrays, actions and conditions, only through count, get-at-index and
 * set-at-index calls, and exposes each one as an IList through the Actions and Conditions
 * properties. The nested containers keep no items of their own. Each list operation reads the
 * current count and then edits slots one at a time through the index calls. If a count setter is
 * called and the count then reads back unchanged, the operation moves back any slots it shifted
 * and throws OutOfMemoryException. The two containers run the same steps apart from element type.
 */
namespace via.fsm
{
    using System;
    using System.Runtime.CompilerServices;

    [via.attribute.NativeType]
    public class SceneFsmData
    {
        #region List wrappers
        /// <summary>
        /// Builds a new wrapper on each get. The wrapper keeps only a reference to this object, so
        /// separate wrappers edit the same live array.
        /// </summary>
        public WrappedArrayContainer_Actions Actions
        {
            get
            {
                return new WrappedArrayContainer_Actions(this);
            }
        }

        public WrappedArrayContainer_Conditions Conditions
        {
            get
            {
                return new WrappedArrayContainer_Conditions(this);
            }
        }
        #endregion

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern void clear();
        /// <summary>
        /// Takes a uint index; the list wrappers reach it by casting their int index.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall), Obsolete("method via::fsm::SceneFsmData::getActions() is deprecated. use wrapped property via::fsm.SceneFsmData.Actions instead.")]
        public extern Action getActions(uint index);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern uint getActionsCount();
        [MethodImplAttribute(MethodImplOptions.InternalCall), Obsolete("method via::fsm::SceneFsmData::getConditions() is deprecated. use wrapped property via::fsm.SceneFsmData.Conditions instead.")]
        public extern Condition getConditions(uint index);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern uint getConditionsCount();
        [MethodImplAttribute(MethodImplOptions.InternalCall), Obsolete("method via::fsm::SceneFsmData::setActions() is deprecated. use wrapped property via::fsm.SceneFsmData.Actions instead.")]
        public extern void setActions(uint index, Action act_ptr);
        /// <summary>
        /// Resizes the action array; the wrappers read the count back after each call and treat an
        /// unchanged count as a failed resize.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern void setActionsCount(uint cnt);
        [MethodImplAttribute(MethodImplOptions.InternalCall), Obsolete("method via::fsm::SceneFsmData::setConditions() is deprecated. use wrapped property via::fsm.SceneFsmData.Conditions instead.")]
        public extern void setConditions(uint index, Condition cond_ptr);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern void setConditionsCount(uint cnt);

        // Properties
        public extern uint ResourceID { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// IList view over the action array. Its only state is _object, and each member re-reads
        /// the count rather than caching it.
        /// </summary>
        public class WrappedArrayContainer_Actions : System.Collections.Generic.IList<Action>
        {
            SceneFsmData _object;
            public WrappedArrayContainer_Actions(SceneFsmData v) { _object = v; }
            /// <summary>
            /// The count is read once when enumeration starts, so items added during the loop are
            /// not visited.
            /// </summary>
            public System.Collections.Generic.IEnumerator<Action> GetEnumerator()
            {
                var len = _object.getActionsCount();
                for (int i = 0; i < len; ++i)
                {
                    yield return _object.getActions((uint)i);
                }
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

            /// <summary>
            /// Grows the count by one and writes the new item at the old length. For example, with
            /// 3 items the count is set to 4 and read back as 4, and the item is stored at index 3.
            /// </summary>
            public void Add(Action item)
            {
                var original_len = _object.getActionsCount();
                _object.setActionsCount(original_len + 1);
                var len = _object.getActionsCount();
                // A count still equal to the old length means the resize did not take, so this
                // throws before writing any slot.
                if (len == original_len)
                {
                    throw new System.OutOfMemoryException();
                }
                _object.setActions(original_len, item);
            }
            /// <summary>
            /// Clearing a list that is already empty leaves the count unchanged, which is not a
            /// failure.
            /// </summary>
            public void Clear()
            {
                var original_len = _object.getActionsCount();
                _object.setActionsCount(0);
                var len = _object.getActionsCount();
                if (original_len != 0 && len == original_len)
                {
                    throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// Linear scan through IndexOf, comparing each slot with ==.
            /// </summary>
            public bool Contains(Action item) { return IndexOf(item) != -1; }
            /// <summary>
            /// dst needs room for Count items from arrayIndex onward. Otherwise the array write
            /// throws IndexOutOfRangeException partway through, after the earlier items have
            /// already been copied.
            /// </summary>
            public void CopyTo(Action[] dst, int arrayIndex) {
                int j = 0;
                var len = _object.getActionsCount();
                for (int i = 0; i < len; ++i)
                {
                    dst[arrayIndex + j] = _object.getActions((uint)i);
                    ++j;
                }
            }
            /// <summary>
            /// Removes only the first slot that is == item; later duplicates stay.
            /// </summary>
            public bool Remove(Action item)
            {
                var len = _object.getActionsCount();
                for (int i = 0; i < len; ++i)
                {
                    if (item == _object.getActions((uint)i))
                    {
                        var original_obj = item;
                        // Moves each later item down one slot and nulls the last one, so shrinking
                        // the count drops an empty slot. For example, with len 4 and a match at 1,
                        // the slots become [0],[2],[3],null.
                        for (int j = i; j < len; ++j) { _object.setActions((uint)j, (j == len - 1) ? null : _object.getActions((uint)(j + 1))); }
                        _object.setActionsCount(len - 1);
                        // Any change in the count counts as success; an unchanged count means the
                        // shrink failed, and the undo below runs.
                        if (_object.getActionsCount() != len)
                        {
                            return true;
                        }
                        // The undo runs from the high end, so each slot is copied up before it is
                        // overwritten. The removed item then goes back at i, so the array is
                        // exactly as before when the exception is thrown.
                        for (int j = (int)len - 2; j >= i; --j) { _object.setActions((uint)(j + 1), _object.getActions((uint)j)); }
                        _object.setActions((uint)i, original_obj);
                        throw new System.OutOfMemoryException();
                    }
                };
                // Returns false when the item was not found.
                return false;
            }
            /// <summary>
            /// Casts the runtime uint count to int.
            /// </summary>
            public int Count { get { var len = _object.getActionsCount(); return (int)len; } }
            public bool IsReadOnly { get { return false; } }
            /// <summary>
            /// Returns the lowest index whose slot is == item, or -1; passing null finds the first
            /// null slot.
            /// </summary>
            public int IndexOf(Action item)
            {
                var len = _object.getActionsCount();
                for (int i = 0; i < len; ++i)
                {
                    if (item == _object.getActions((uint)i))
                    {
                        return i;
                    }
                };
                return -1;
            }
            /// <summary>
            /// Grows the count first, then moves the items at index and above up one slot. For
            /// example, with 3 items and index 1: [3]=[2], [2]=[1], then [1]=item. When index
            /// equals the old count the loop does nothing and the item is appended.
            /// </summary>
            public void Insert(int index, Action item)
            {
                var len = _object.getActionsCount();
                _object.setActionsCount(len + 1);
                // The resize is checked before any slot moves, so a failure leaves the items
                // untouched.
                if (_object.getActionsCount() == len)
                {
                    throw new System.OutOfMemoryException();
                }
                // Shift from the high end downward.
                for (int i = (int)len - 1; i >= index; --i) { _object.setActions((uint)(i + 1), _object.getActions((uint)(i))); }
                _object.setActions((uint)index, item);
            }
            public void RemoveAt(int index)
            {
                var len = _object.getActionsCount();
                // Valid indices are 0 to len - 1. For example, with 3 items both -1 and 3 throw
                // before any slot changes.
                if ((index < 0) || ((uint)index >= len))
                {
                    throw new System.ArgumentOutOfRangeException();
                }
                // Removes the entry at index itself, even when an equal entry comes earlier.
                var original_obj = _object.getActions((uint)index);
                for (int j = index; j < len; ++j) { _object.setActions((uint)j, (j == len - 1) ? null : _object.getActions((uint)(j + 1))); }
                _object.setActionsCount(len - 1);
                if (_object.getActionsCount() == len)
                {
                    // Undo: shift the items back up and put the removed item back at index.
                    for (int j = (int)len - 2; j >= index; --j) { _object.setActions((uint)(j + 1), _object.getActions((uint)j)); }
                    _object.setActions((uint)index, original_obj);
                    throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// Both accessors check the index against the current count; the setter only replaces
            /// an existing slot and never grows the list.
            /// </summary>
            public Action this[int index]
            {
                get
                {
                    var len = _object.getActionsCount();
                    if ((index < 0) || ((uint)index >= len))
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    return _object.getActions((uint)index);
                }
                set
                {
                    var len = _object.getActionsCount();
                    if ((index < 0) || ((uint)index >= len))
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    _object.setActions((uint)index, value);
                }
            }
        }
        /// <summary>
        /// Condition counterpart of WrappedArrayContainer_Actions. It goes through getConditions,
        /// setConditions and the condition count, with the same steps and the same
        /// OutOfMemoryException handling.
        /// </summary>
        public class WrappedArrayContainer_Conditions : System.Collections.Generic.IList<Condition>
        {
            SceneFsmData _object;
            public WrappedArrayContainer_Conditions(SceneFsmData v) { _object = v; }
            public System.Collections.Generic.IEnumerator<Condition> GetEnumerator()
            {
                var len = _object.getConditionsCount();
                for (int i = 0; i < len; ++i)
                {
                    yield return _object.getConditions((uint)i);
                }
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

            /// <summary>
            /// Same grow-then-write order as the action Add. For example, with 0 conditions the
            /// count is set to 1 and the condition is stored at index 0.
            /// </summary>
            public void Add(Condition item)
            {
                var original_len = _object.getConditionsCount();
                _object.setConditionsCount(original_len + 1);
                var len = _object.getConditionsCount();
                if (len == original_len)
                {
                    throw new System.OutOfMemoryException();
                }
                _object.setConditions(original_len, item);
            }
            /// <summary>
            /// Clearing a list that is already empty does not throw, though the count does not change.
            /// </summary>
            public void Clear()
            {
                var original_len = _object.getConditionsCount();
                _object.setConditionsCount(0);
                var len = _object.getConditionsCount();
                if (original_len != 0 && len == original_len)
                {
                    throw new System.OutOfMemoryException();
                }
            }
            public bool Contains(Condition item) { return IndexOf(item) != -1; }
            /// <summary>
            /// Same precondition as the action CopyTo: dst must hold Count items from arrayIndex
            /// onward.
            /// </summary>
            public void CopyTo(Condition[] dst, int arrayIndex) {
                int j = 0;
                var len = _object.getConditionsCount();
                for (int i = 0; i < len; ++i)
                {
                    dst[arrayIndex + j] = _object.getConditions((uint)i);
                    ++j;
                }
            }
            /// <summary>
            /// Removes the first match only, compared with ==; the shift, shrink and undo steps
            /// mirror the action Remove.
            /// </summary>
            public bool Remove(Condition item)
            {
                var len = _object.getConditionsCount();
                for (int i = 0; i < len; ++i)
                {
                    if (item == _object.getConditions((uint)i))
                    {
                        var original_obj = item;
                        // For example, with len 2 and a match at 0, slot 0 takes slot 1's
                        // condition and slot 1 becomes null before the count drops to 1.
                        for (int j = i; j < len; ++j) { _object.setConditions((uint)j, (j == len - 1) ? null : _object.getConditions((uint)(j + 1))); }
                        _object.setConditionsCount(len - 1);
                        if (_object.getConditionsCount() != len)
                        {
                            return true;
                        }
                        // Restores the moved conditions from the high end, then puts the removed
                        // one back at i before throwing.
                        for (int j = (int)len - 2; j >= i; --j) { _object.setConditions((uint)(j + 1), _object.getConditions((uint)j)); }
                        _object.setConditions((uint)i, original_obj);
                        throw new System.OutOfMemoryException();
                    }
                };
                // Returns false when no match was found.
                return false;
            }
            public int Count { get { var len = _object.getConditionsCount(); return (int)len; } }
            public bool IsReadOnly { get { return false; } }
            public int IndexOf(Condition item)
            {
                var len = _object.getConditionsCount();
                for (int i = 0; i < len; ++i)
                {
                    if (item == _object.getConditions((uint)i))
                    {
                        return i;
                    }
                };
                return -1;
            }
            /// <summary>
            /// For example, with 2 conditions and index 0, the count is set to 3, then [2]=[1],
            /// [1]=[0], and finally [0]=item.
            /// </summary>
            public void Insert(int index, Condition item)
            {
                var len = _object.getConditionsCount();
                _object.setConditionsCount(len + 1);
                if (_object.getConditionsCount() == len)
                {
                    throw new System.OutOfMemoryException();
                }
                // Shift from the high end downward.
                for (int i = (int)len - 1; i >= index; --i) { _object.setConditions((uint)(i + 1), _object.getConditions((uint)(i))); }
                _object.setConditions((uint)index, item);
            }
            public void RemoveAt(int index)
            {
                var len = _object.getConditionsCount();
                if ((index < 0) || ((uint)index >= len))
                {
                    throw new System.ArgumentOutOfRangeException();
                }
                // The entry at index itself is removed, even when an equal entry comes earlier.
                var original_obj = _object.getConditions((uint)index);
                for (int j = index; j < len; ++j) { _object.setConditions((uint)j, (j == len - 1) ? null : _object.getConditions((uint)(j + 1))); }
                _object.setConditionsCount(len - 1);
                // An unchanged count means the shrink failed; the loop below puts each shifted
                // condition back before throwing.
                if (_object.getConditionsCount() == len)
                {
                    for (int j = (int)len - 2; j >= index; --j) { _object.setConditions((uint)(j + 1), _object.getConditions((uint)j)); }
                    _object.setConditions((uint)index, original_obj);
                    throw new System.OutOfMemoryException();
                }
            }
            public Condition this[int index]
            {
                get
                {
                    var len = _object.getConditionsCount();
                    if ((index < 0) || ((uint)index >= len))
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    return _object.getConditions((uint)index);
                }
                set
                {
                    var len = _object.getConditionsCount();
                    if ((index < 0) || ((uint)index >= len))
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    _object.setConditions((uint)index, value);
                }
            }
        }
    }
}
