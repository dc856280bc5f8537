/*
 * Holds a runtime-side physics parameter: a list of uint body ids, a list of trigger parameters, a
 * value type, a contact point flag, and value and timing fields, all stored behind internal calls.
 * Two nested wrappers present the body id array and the trigger parameter array as ILists,
 * translating list calls into the matching count, get and set accessors. Both wrappers read the
 * count afresh on every call. Both treat a resize whose count reads back unchanged as out of
 * memory, and Remove and RemoveAt undo their shifts before throwing. BodyId and TriggerParam each
 * build a new wrapper per access, and each wrapper holds only the owner.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise {
    [NativeType]
    public class WwisePhysicsParam {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void descendingSort();

        /// <summary>
        /// Deprecated, but the BodyId wrapper still reads every id through this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwisePhysicsParam::getBodyId() is deprecated. use wrapped property via::wwise.WwisePhysicsParam.BodyId instead.")]
        public extern uint getBodyId(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getBodyIdCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwisePhysicsParam::getTriggerParam() is deprecated. use wrapped property via::wwise.WwisePhysicsParam.TriggerParam instead.")]
        public extern WwisePhysicsTriggerParam getTriggerParam(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getTriggerParamCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwisePhysicsParam::setBodyId() is deprecated. use wrapped property via::wwise.WwisePhysicsParam.BodyId instead.")]
        public extern void setBodyId(ulong index, uint body_id);

        /// <summary>
        /// The BodyId wrapper relies on reading the count back after this call to detect a resize
        /// that did not happen.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setBodyIdCount(ulong count);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwisePhysicsParam::setTriggerParam() is deprecated. use wrapped property via::wwise.WwisePhysicsParam.TriggerParam instead.")]
        public extern void setTriggerParam(ulong index, WwisePhysicsTriggerParam trigger_param_ptr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setTriggerParamCount(ulong count);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void sort();

        public extern PhysicsValueType ValueType { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern bool ContactPoint { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern float CurrentValue { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern float AntiRepeatingTimer { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern bool Posted { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern float ElapsedTime { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An IList view over the body id array. Ids are plain numbers, so IndexOf, Contains and
        /// Remove compare values, and nothing here stops the same id from appearing twice.
        /// </summary>
        public class WrappedArrayContainer_BodyId : IList<uint> {
            private WwisePhysicsParam _object;

            public WrappedArrayContainer_BodyId(WwisePhysicsParam v) {
                _object = v;
            }

            public IEnumerator<uint> GetEnumerator() {
                // The count is captured when enumeration begins, and each id is read from the
                // runtime only as it is yielded.
                var count = (int)_object.getBodyIdCount();
                for (var i = 0; i < count; i++) {
                    yield return _object.getBodyId((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            public void Add(uint item) {
                var count = (int)_object.getBodyIdCount();
                // Growing comes first so the new last slot can be written. With 2 ids the count
                // becomes 3, and the new id goes into slot 2.
                _object.setBodyIdCount((ulong)count + 1);
                // A count that did not move means the grow failed, and the throw happens before
                // anything is written.
                if ((int)_object.getBodyIdCount() == count) {
                    throw new System.OutOfMemoryException();
                }
                _object.setBodyId((ulong)count, item);
            }

            public void Clear( ) {
                var count = (int)_object.getBodyIdCount();
                _object.setBodyIdCount(0);
                // Clearing an empty list cannot change the count, so the count != 0 guard keeps
                // that case from throwing.
                if (count != 0 && (int)_object.getBodyIdCount() == count) {
                    throw new System.OutOfMemoryException();
                }
            }

            public bool Contains(uint item) {
                return !(IndexOf(item) == -1);
            }

            /// <summary>
            /// Fills dst starting at arrayIndex with Count ids. A short array throws from the
            /// element access part-way through, leaving the earlier slots written.
            /// </summary>
            public void CopyTo(uint[] dst, int arrayIndex) {
                var j = 0;
                var count = (int)_object.getBodyIdCount();
                for (var i = 0; i < count; i++) {
                    dst[arrayIndex + j] = _object.getBodyId((ulong)i);
                    j++;
                }
            }

            public bool Remove(uint item) {
                var count = (int)_object.getBodyIdCount();
                for (var i = 0; i < count; i++) {
                    // Matching is numeric, and the first slot holding the id is the one removed,
                    // even if later slots hold the same id.
                    if (item == _object.getBodyId((ulong)i)) {
                        var retitem = item;
                        for (var j = i; j < count; j++) {
                            // Later ids shift down and the freed last slot is zeroed before the
                            // shrink. Removing 7 from [5,7,9] gives [5,9,0], and the count then
                            // becomes 2.
                            _object.setBodyId((ulong)j, j != count - 1 ? _object.getBodyId((ulong)(j + 1)) : 0);
                        }
                        _object.setBodyIdCount((ulong)(count - 1));
                        // If the shrink did not happen, the ids move back up: [5,9,0] becomes
                        // [5,9,9], then slot i gets 7 again, restoring [5,7,9] before the throw.
                        if ((int)_object.getBodyIdCount() == count) {
                            for (var j = count - 2; j >= i; j--) {
                                _object.setBodyId((ulong)(j + 1), _object.getBodyId((ulong)j));
                            }
                            _object.setBodyId((ulong)i, retitem);
                            throw new System.OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public int Count {
                get { return (int)_object.getBodyIdCount(); }
            }

            public bool IsReadOnly {
                get { return false; }
            }

            public int IndexOf(uint item) {
                var count = (int)_object.getBodyIdCount();
                for (var i = 0; i < count; i++) {
                    // A linear scan that returns the lowest index holding the id, or -1 when no
                    // slot matches.
                    if (item == _object.getBodyId((ulong)i)) {
                        return i;
                    }
                }
                return -1;
            }

            /// <summary>
            /// The array grows by one first. Items from index up to the old end then move right,
            /// working down from the old end.
            /// </summary>
            public void Insert(int index, uint item) {
                var count = (int)_object.getBodyIdCount();
                _object.setBodyIdCount((ulong)count + 1);
                // An unchanged count means the grow failed, and the throw comes before any id
                // moves.
                if ((int)_object.getBodyIdCount() == count) {
                    throw new System.OutOfMemoryException();
                }
                // Inserting 4 at 0 into [5,7] grows to 3 slots, then goes [5,7,7], [5,5,7], and
                // finally [4,5,7].
                for (var i = count - 1; i >= index; i--) {
                    _object.setBodyId((ulong)(i + 1), _object.getBodyId((ulong)i));
                }
                _object.setBodyId((ulong)index, item);
            }

            /// <summary>
            /// The index is checked here. The id at index itself is then deleted, even if an equal
            /// id sits earlier; later ids move left by one.
            /// </summary>
            public void RemoveAt(int index) {
                var count = (int)_object.getBodyIdCount();
                if (index < 0 || index >= count) {
                    throw new System.ArgumentOutOfRangeException();
                }
                // The stored id is saved so the rollback can restore it if the shrink fails.
                var retitem = _object.getBodyId((ulong)index);
                for (var j = index; j < count; j++) {
                    _object.setBodyId((ulong)j, j != count - 1 ? _object.getBodyId((ulong)(j + 1)) : 0);
                }
                _object.setBodyIdCount((ulong)(count - 1));
                // On a failed shrink the shift is reversed from slot count-2 down to index, so for
                // index 0 in [5,7,9] the steps are [7,9,0], [7,9,9], [7,7,9], then [5,7,9].
                if ((int)_object.getBodyIdCount() == count) {
                    for (var j = count - 2; j >= index; j--) {
                        _object.setBodyId((ulong)(j + 1), _object.getBodyId((ulong)j));
                    }
                    _object.setBodyId((ulong)index, retitem);
                    throw new System.OutOfMemoryException();
                }
            }

            public uint this[int index] {
                get {
                    // The index is checked against the live count, so valid indexes run from 0 to
                    // Count-1 at the time of the call.
                    var count = (int)_object.getBodyIdCount();
                    if (index < 0 || index >= count) {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    return _object.getBodyId((ulong)index);
                }

                set {
                    var count = (int)_object.getBodyIdCount();
                    if (index < 0 || index >= count) {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    _object.setBodyId((ulong)index, value);
                }
            }
        }
        /// <summary>
        /// Returns a new wrapper on each access. It holds only this owner, so edits through it go
        /// straight to the runtime array.
        /// </summary>
        public WrappedArrayContainer_BodyId BodyId {
            get { return new WrappedArrayContainer_BodyId(this); }
        }

        /// <summary>
        /// Has the same shape as the body id wrapper, but the entries are object references, so the
        /// freed slot is set to null and matching uses == on WwisePhysicsTriggerParam.
        /// </summary>
        public class WrappedArrayContainer_TriggerParam : IList<WwisePhysicsTriggerParam> {
            private WwisePhysicsParam _object;

            public WrappedArrayContainer_TriggerParam(WwisePhysicsParam v) {
                _object = v;
            }

            public IEnumerator<WwisePhysicsTriggerParam> GetEnumerator() {
                // The count is read once when enumeration begins, and each entry is fetched live
                // as it is yielded.
                var count = (int)_object.getTriggerParamCount();
                for (var i = 0; i < count; i++) {
                    yield return _object.getTriggerParam((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            public void Add(WwisePhysicsTriggerParam item) {
                var count = (int)_object.getTriggerParamCount();
                // Grows first, then writes the item into the old end slot, so with 1 entry the
                // item lands in slot 1.
                _object.setTriggerParamCount((ulong)count + 1);
                // An unchanged count is reported as out of memory before any entry is written.
                if ((int)_object.getTriggerParamCount() == count) {
                    throw new System.OutOfMemoryException();
                }
                _object.setTriggerParam((ulong)count, item);
            }

            public void Clear( ) {
                var count = (int)_object.getTriggerParamCount();
                _object.setTriggerParamCount(0);
                // An empty list passes without throwing, because its count cannot change.
                if (count != 0 && (int)_object.getTriggerParamCount() == count) {
                    throw new System.OutOfMemoryException();
                }
            }

            public bool Contains(WwisePhysicsTriggerParam item) {
                return !(IndexOf(item) == -1);
            }

            /// <summary>
            /// dst must have Count free slots from arrayIndex on. Otherwise the array access throws
            /// after some slots are already written.
            /// </summary>
            public void CopyTo(WwisePhysicsTriggerParam[] dst, int arrayIndex) {
                var j = 0;
                var count = (int)_object.getTriggerParamCount();
                for (var i = 0; i < count; i++) {
                    dst[arrayIndex + j] = _object.getTriggerParam((ulong)i);
                    j++;
                }
            }

            public bool Remove(WwisePhysicsTriggerParam item) {
                var count = (int)_object.getTriggerParamCount();
                for (var i = 0; i < count; i++) {
                    // The first slot whose entry compares equal to item with == is the one
                    // removed.
                    if (item == _object.getTriggerParam((ulong)i)) {
                        var retitem = item;
                        for (var j = i; j < count; j++) {
                            // Later entries shift down and the last slot is set to null before the
                            // shrink, so removing B from [A,B,C] gives [A,C,null].
                            _object.setTriggerParam((ulong)j, j != count - 1 ? _object.getTriggerParam((ulong)(j + 1)) : null);
                        }
                        _object.setTriggerParamCount((ulong)(count - 1));
                        // On a failed shrink the entries move back up, and slot i receives
                        // retitem. That is the argument passed in, not the entry read from the
                        // slot.
                        if ((int)_object.getTriggerParamCount() == count) {
                            for (var j = count - 2; j >= i; j--) {
                                _object.setTriggerParam((ulong)(j + 1), _object.getTriggerParam((ulong)j));
                            }
                            _object.setTriggerParam((ulong)i, retitem);
                            throw new System.OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public int Count {
                get { return (int)_object.getTriggerParamCount(); }
            }

            public bool IsReadOnly {
                get { return false; }
            }

            public int IndexOf(WwisePhysicsTriggerParam item) {
                var count = (int)_object.getTriggerParamCount();
                for (var i = 0; i < count; i++) {
                    // Returns the first index whose entry compares equal with ==, or -1.
                    if (item == _object.getTriggerParam((ulong)i)) {
                        return i;
                    }
                }
                return -1;
            }

            public void Insert(int index, WwisePhysicsTriggerParam item) {
                var count = (int)_object.getTriggerParamCount();
                // Grows before moving anything, so the shift below has room. A failed grow throws
                // with the array untouched.
                _object.setTriggerParamCount((ulong)count + 1);
                if ((int)_object.getTriggerParamCount() == count) {
                    throw new System.OutOfMemoryException();
                }
                // Copies from the old last slot downward so no entry is overwritten before it
                // moves. Inserting X at 1 into [A,B] gives [A,B,B], then [A,X,B].
                for (var i = count - 1; i >= index; i--) {
                    _object.setTriggerParam((ulong)(i + 1), _object.getTriggerParam((ulong)i));
                }
                _object.setTriggerParam((ulong)index, item);
            }

            /// <summary>
            /// Removes the entry at index itself; later entries shift left, as in Remove.
            /// </summary>
            public void RemoveAt(int index) {
                var count = (int)_object.getTriggerParamCount();
                if (index < 0 || index >= count) {
                    throw new System.ArgumentOutOfRangeException();
                }
                // Unlike Remove, RemoveAt saves the entry actually stored at index, so that exact
                // object goes back if the shrink fails.
                var retitem = _object.getTriggerParam((ulong)index);
                for (var j = index; j < count; j++) {
                    _object.setTriggerParam((ulong)j, j != count - 1 ? _object.getTriggerParam((ulong)(j + 1)) : null);
                }
                _object.setTriggerParamCount((ulong)(count - 1));
                // Undoing from count-2 down to index restores the original order before the
                // out-of-memory throw.
                if ((int)_object.getTriggerParamCount() == count) {
                    for (var j = count - 2; j >= index; j--) {
                        _object.setTriggerParam((ulong)(j + 1), _object.getTriggerParam((ulong)j));
                    }
                    _object.setTriggerParam((ulong)index, retitem);
                    throw new System.OutOfMemoryException();
                }
            }

            public WwisePhysicsTriggerParam this[int index] {
                get {
                    // The bounds are taken from the count read right now, so valid indexes run
                    // from 0 to Count-1.
                    var count = (int)_object.getTriggerParamCount();
                    if (index < 0 || index >= count) {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    return _object.getTriggerParam((ulong)index);
                }

                set {
                    var count = (int)_object.getTriggerParamCount();
                    if (index < 0 || index >= count) {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    _object.setTriggerParam((ulong)index, value);
                }
            }
        }
        /// <summary>
        /// Each access returns a new wrapper over this owner. No entries are copied.
        /// </summary>
        public WrappedArrayContainer_TriggerParam TriggerParam {
            get { return new WrappedArrayContainer_TriggerParam(this); }
        }
    }
}
