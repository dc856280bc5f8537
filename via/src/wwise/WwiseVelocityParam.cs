/*
 * Holds a runtime-side velocity parameter: a list of velocity trigger parameters, plus joint name
 * and hash, position, velocity, timing and state flags, and a game object reference, all behind
 * internal calls. The nested wrapper presents the trigger parameter array as an IList through the
 * count, get and set accessors, reading the count afresh on every call. Resizes are verified by
 * reading the count back. On a failed shrink, Remove and RemoveAt undo their shifts before
 * throwing. TriggerParam builds a new wrapper on every access, and each wrapper holds only the
 * owner.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise {
    [NativeType]
    public class WwiseVelocityParam {
        /// <summary>
        /// Deprecated, but the TriggerParam wrapper still reads every entry through this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseVelocityParam::getTriggerParam() is deprecated. use wrapped property via::wwise.WwiseVelocityParam.TriggerParam instead.")]
        public extern WwiseVelocityTriggerParam getTriggerParam(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getTriggerParamCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseVelocityParam::setTriggerParam() is deprecated. use wrapped property via::wwise.WwiseVelocityParam.TriggerParam instead.")]
        public extern void setTriggerParam(ulong index, WwiseVelocityTriggerParam trigger_param_ptr);

        /// <summary>
        /// The wrapper checks this call by reading the count back, and treats an unchanged count as
        /// a failed resize.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setTriggerParamCount(ulong count);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void sort();

        public extern string JointName { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern uint JointHash { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern float AntiRepeatingTimer { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern bool WholeTrigger { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern vec3 Position { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern float Velocity { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern bool IsValid { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern bool IsEnable { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern GameObject GameObjectPtr { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern bool Posted { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public extern float ElapsedTime { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A live IList view over the owner's trigger parameter array. Entries are references, so
        /// freed slots are set to null and matching uses ==.
        /// </summary>
        public class WrappedArrayContainer_TriggerParam : IList<WwiseVelocityTriggerParam> {
            private WwiseVelocityParam _object;

            public WrappedArrayContainer_TriggerParam(WwiseVelocityParam v) {
                _object = v;
            }

            public IEnumerator<WwiseVelocityTriggerParam> GetEnumerator() {
                // The count is read once at the start of enumeration, and each entry is fetched
                // from the runtime as it is yielded.
                var count = (int)_object.getTriggerParamCount();
                for (var i = 0; i < count; i++) {
                    yield return _object.getTriggerParam((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            public void Add(WwiseVelocityTriggerParam item) {
                var count = (int)_object.getTriggerParamCount();
                // Growing first creates the slot the item is written to. With 2 entries the count
                // becomes 3, and the item goes into slot 2.
                _object.setTriggerParamCount((ulong)count + 1);
                // A count that did not change means the grow failed, and the throw happens before
                // any write.
                if ((int)_object.getTriggerParamCount() == count) {
                    throw new System.OutOfMemoryException();
                }
                _object.setTriggerParam((ulong)count, item);
            }

            /// <summary>
            /// Setting the count to zero is judged by re-reading the count. No change from a
            /// non-empty list is reported as out of memory.
            /// </summary>
            public void Clear( ) {
                var count = (int)_object.getTriggerParamCount();
                _object.setTriggerParamCount(0);
                if (count != 0 && (int)_object.getTriggerParamCount() == count) {
                    throw new System.OutOfMemoryException();
                }
            }

            public bool Contains(WwiseVelocityTriggerParam item) {
                return !(IndexOf(item) == -1);
            }

            /// <summary>
            /// Writes Count entries starting at dst[arrayIndex]. A short dst throws from the array
            /// access with the earlier slots already written.
            /// </summary>
            public void CopyTo(WwiseVelocityTriggerParam[] dst, int arrayIndex) {
                var j = 0;
                var count = (int)_object.getTriggerParamCount();
                for (var i = 0; i < count; i++) {
                    dst[arrayIndex + j] = _object.getTriggerParam((ulong)i);
                    j++;
                }
            }

            public bool Remove(WwiseVelocityTriggerParam item) {
                var count = (int)_object.getTriggerParamCount();
                for (var i = 0; i < count; i++) {
                    // Only the first slot whose entry compares equal with == is removed.
                    if (item == _object.getTriggerParam((ulong)i)) {
                        var retitem = item;
                        for (var j = i; j < count; j++) {
                            // Later entries shift down and the last slot is set to null before the
                            // shrink. For [A,B,C], removing B gives [A,C,null], and the count then
                            // becomes 2.
                            _object.setTriggerParam((ulong)j, j != count - 1 ? _object.getTriggerParam((ulong)(j + 1)) : null);
                        }
                        _object.setTriggerParamCount((ulong)(count - 1));
                        // If the shrink failed, entries move back up from slot count-2 and slot i
                        // gets retitem, which is the argument passed in. [A,C,null] becomes
                        // [A,C,C], then [A,B,C].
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

            public int IndexOf(WwiseVelocityTriggerParam item) {
                var count = (int)_object.getTriggerParamCount();
                for (var i = 0; i < count; i++) {
                    // A linear scan that returns the lowest index whose entry compares equal, or
                    // -1.
                    if (item == _object.getTriggerParam((ulong)i)) {
                        return i;
                    }
                }
                return -1;
            }

            /// <summary>
            /// Grows by one before moving entries. Moves run from the end down to index, each into slot i + 1.
            /// </summary>
            public void Insert(int index, WwiseVelocityTriggerParam item) {
                var count = (int)_object.getTriggerParamCount();
                _object.setTriggerParamCount((ulong)count + 1);
                // An unchanged count means the grow failed, so it throws before any entry moves
                // and the list stays as it was.
                if ((int)_object.getTriggerParamCount() == count) {
                    throw new System.OutOfMemoryException();
                }
                // Inserting X at 1 into [A,B] grows to three slots, then goes [A,B,B] and finally
                // [A,X,B].
                for (var i = count - 1; i >= index; i--) {
                    _object.setTriggerParam((ulong)(i + 1), _object.getTriggerParam((ulong)i));
                }
                _object.setTriggerParam((ulong)index, item);
            }

            /// <summary>
            /// Bounds-checked, then the entry at index is removed and the rest shift left.
            /// </summary>
            public void RemoveAt(int index) {
                var count = (int)_object.getTriggerParamCount();
                if (index < 0 || index >= count) {
                    throw new System.ArgumentOutOfRangeException();
                }
                // The stored entry at index is saved so that exact object can be put back if the
                // shrink fails.
                var retitem = _object.getTriggerParam((ulong)index);
                for (var j = index; j < count; j++) {
                    _object.setTriggerParam((ulong)j, j != count - 1 ? _object.getTriggerParam((ulong)(j + 1)) : null);
                }
                _object.setTriggerParamCount((ulong)(count - 1));
                // A failed shrink is undone by copying entries back up from slot count-2 to index,
                // then restoring the saved entry, before the throw.
                if ((int)_object.getTriggerParamCount() == count) {
                    for (var j = count - 2; j >= index; j--) {
                        _object.setTriggerParam((ulong)(j + 1), _object.getTriggerParam((ulong)j));
                    }
                    _object.setTriggerParam((ulong)index, retitem);
                    throw new System.OutOfMemoryException();
                }
            }

            public WwiseVelocityTriggerParam this[int index] {
                get {
                    var count = (int)_object.getTriggerParamCount();
                    // Both accessors check against the count read at that moment, so valid indexes
                    // run from 0 to Count-1.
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
        public WrappedArrayContainer_TriggerParam TriggerParam {
            // Returns a fresh wrapper on each access. It holds only this owner, so its edits go
            // straight to the runtime array.
            get { return new WrappedArrayContainer_TriggerParam(this); }
        }
    }
}
