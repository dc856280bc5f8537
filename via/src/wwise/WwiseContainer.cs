/*
 * Exposes a container component whose behavior is implemented by the host runtime: almost every
 * member is an InternalCall extern with no managed body. Callers fire triggers by numeric id or by
 * name, optionally with a target object, a position (vector or object plus joint), a request
 * record, seek time and flags, and can stop them by id, name, target or all at once. The only
 * managed logic is a nested IList<uint> adapter over the indexed trigger-id array, built from the
 * count, get and set externs. That adapter resizes the array through the count setter first and
 * detects failure by re-reading the count, throwing OutOfMemoryException when it is unchanged.
 */
namespace via.wwise
{
    /// <summary>
    /// Abstract and given only a protected constructor, so instances come from subclasses; apart
    /// from that constructor and the list adapter, every member here is carried out by the runtime.
    /// </summary>
    [via.attribute.NativeType()]
    public abstract class WwiseContainer : Wwise
    {
        /// <summary>
        /// InternalCall marks each extern so the runtime host binds it to native code; this pattern
        /// repeats for every method and property accessor below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void activateTriggeredByFsm();
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void addCollidersGameObject(GameObject game_object);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void awake();
        /// <summary>
        /// exists is overloaded by numeric id and by name, matching the two ways the trigger and
        /// stop overloads identify a trigger.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool exists(uint trigger_id);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool exists(string trigger_id_name);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getContainableAssetCount();
        /// <summary>
        /// Marked obsolete for outside callers, yet the TriggerIdByFsm adapter calls it for every
        /// element read; the index is a ulong, and the adapter casts its int positions to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseContainer::getTriggerIdByFsm() is deprecated. use wrapped property via::wwise.WwiseContainer.TriggerIdByFsm instead.")]
        public extern uint getTriggerIdByFsm(ulong index);
        /// <summary>
        /// The adapter reads this count fresh on every operation, casting it to int, and re-reads
        /// it after each resize to see whether the resize took effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ulong getTriggerIdByFsmCount();
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void getTriggerIdNameList(string[] trigger_list);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onUnload();
        /// <summary>
        /// Takes a numeric id only; it has no name-based overload.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void seekTrigger(uint trigger_id, float seek_time);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setContainableAssetCount(ulong count);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::wwise::WwiseContainer::setTriggerIdByFsm() is deprecated. use wrapped property via::wwise.WwiseContainer.TriggerIdByFsm instead.")]
        public extern void setTriggerIdByFsm(ulong index, uint id);
        /// <summary>
        /// The adapter calls this before writing shifted elements when growing, and after shifting
        /// when shrinking; a count that reads back unchanged afterwards is what the adapter treats
        /// as a failed resize.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setTriggerIdByFsmCount(ulong count);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start();
        /// <summary>
        /// Three stopAll overloads: no arguments, target and duration-type filters, and the same
        /// filters plus a threshold duration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void stopAll(via.wwise.TargetType target_type, via.wwise.EvaluatesEstimatedDurationType evaluates_estimated_duration_type);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void stopAll();
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void stopAll(via.wwise.TargetType target_type, via.wwise.EvaluatesEstimatedDurationType evaluates_estimated_duration_type, float threshold_duration);
        /// <summary>
        /// stopTriggered overloads combine id or name, an optional game object and an optional
        /// duration; stopTriggeredTarget below takes a target object in every overload.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void stopTriggered(string trigger_id_name, GameObject game_object_ptr);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void stopTriggered(uint trigger_id, GameObject game_object_ptr, float duration);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void stopTriggered(string trigger_id_name, GameObject game_object_ptr, float duration);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void stopTriggered(uint trigger_id);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void stopTriggered(string trigger_id_name);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void stopTriggered(uint trigger_id, float duration);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void stopTriggered(string trigger_id_name, float duration);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void stopTriggered(uint trigger_id, GameObject game_object_ptr);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void stopTriggeredTarget(uint trigger_id, GameObject target_game_object_ptr);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void stopTriggeredTarget(string trigger_id_name, GameObject target_game_object_ptr);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void stopTriggeredTarget(uint trigger_id, GameObject target_game_object_ptr, float duration);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void stopTriggeredTarget(string trigger_id_name, GameObject target_game_object_ptr, float duration);
        /// <summary>
        /// The trigger overloads cover each combination of optional target object, id or name, and
        /// position given as a vector, an object, or an object plus joint hash or joint name; only
        /// the numeric-id forms take a RequestInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(GameObject target_game_object_ptr, uint trigger_id, vec3 position, via.wwise.RequestInfo request_info_ptr);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(GameObject target_game_object_ptr, uint trigger_id, GameObject position_game_object_ptr, uint joint_hash, via.wwise.RequestInfo request_info_ptr);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(GameObject target_game_object_ptr, uint trigger_id, GameObject position_game_object_ptr, via.wwise.RequestInfo request_info_ptr);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(GameObject target_game_object_ptr, uint trigger_id, via.wwise.RequestInfo request_info_ptr);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(uint trigger_id, vec3 position, via.wwise.RequestInfo request_info_ptr);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(uint trigger_id, GameObject position_game_object_ptr, uint joint_hash, via.wwise.RequestInfo request_info_ptr);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(uint trigger_id, GameObject position_game_object_ptr, via.wwise.RequestInfo request_info_ptr);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(uint trigger_id, via.wwise.RequestInfo request_info_ptr);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(GameObject target_game_object_ptr, string trigger_id_name, vec3 position);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(GameObject target_game_object_ptr, uint trigger_id, vec3 position);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(GameObject target_game_object_ptr, string trigger_id_name, GameObject position_game_object_ptr, string joint_name);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(GameObject target_game_object_ptr, string trigger_id_name, GameObject position_game_object_ptr);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(GameObject target_game_object_ptr, uint trigger_id, GameObject position_game_object_ptr, uint joint_hash);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(GameObject target_game_object_ptr, uint trigger_id, GameObject position_game_object_ptr);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(GameObject target_game_object_ptr, string trigger_id_name);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(GameObject target_game_object_ptr, uint trigger_id);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(string trigger_id_name, vec3 position);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(uint trigger_id, vec3 position);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(string trigger_id_name, GameObject position_game_object_ptr);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(uint trigger_id, GameObject position_game_object_ptr, uint joint_hash);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(string trigger_id_name, GameObject position_game_object_ptr, string joint_name);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(uint trigger_id, GameObject position_game_object_ptr);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(string trigger_id_name);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(uint trigger_id);
        /// <summary>
        /// The fullest overload, taking positioning, FSM-origin and symmetry flags plus a seek
        /// time; the two after it stop at fewer of these trailing arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(GameObject target_game_object_ptr, uint trigger_id, GameObject position_game_object_ptr, uint joint_hash, via.wwise.RequestInfo request_info_ptr, bool is_positioned, bool from_fsm, bool symmetry, float seek_time);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(GameObject target_game_object_ptr, uint trigger_id, GameObject position_game_object_ptr, uint joint_hash, via.wwise.RequestInfo request_info_ptr, bool is_positioned, bool from_fsm);
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void trigger(GameObject target_game_object_ptr, uint trigger_id, GameObject position_game_object_ptr, uint joint_hash, via.wwise.RequestInfo request_info_ptr, bool is_positioned, bool from_fsm, bool symmetry);
        /// <summary>
        /// Takes only a numeric id and a RequestInfo; it has no target or position arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void triggerByFsm(uint trigger_id, via.wwise.RequestInfo request_info_ptr);
        
        /// <summary>
        /// Protected so only subclasses can construct it.
        /// </summary>
        protected WwiseContainer() { }

        /// <summary>
        /// Runtime-backed property with both setter and getter implemented natively; its type name
        /// is kept as it stands.
        /// </summary>
        public extern void__u32_ Received { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]set; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]get; }
        /// <summary>
        /// Obsolete, and has the same type as Triggered below; the following obsolete
        /// TriggerdPosition likewise has the same type as TriggeredPosition.
        /// </summary>
        [System.Obsolete]
        public extern void__via_GameObject____via_wwise_RequestInfo____via_string__u32_ Triggerd { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]set; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]get; }
        [System.Obsolete]
        public extern void__via_GameObject____via_wwise_RequestInfo____u32_ TriggerdPosition { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]set; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]get; }
        public extern void__via_GameObject____via_wwise_RequestInfo____via_string__u32_ Triggered { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]set; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]get; }
        public extern void__via_GameObject____via_wwise_RequestInfo____u32_ TriggeredPosition { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]set; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]get; }
        /// <summary>
        /// A bool property exposed alongside the activateTriggeredByFsm method.
        /// </summary>
        public extern bool ActivateTriggeredByFsm { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]set; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]get; }

        /// <summary>
        /// Each get builds a new adapter holding only a reference to this container, so separate
        /// adapters see and change the same native array and no element data is copied.
        /// </summary>
        public WrappedArrayContainer_TriggerIdByFsm TriggerIdByFsm { get { return new WrappedArrayContainer_TriggerIdByFsm(this); } }
        /// <summary>
        /// Presents the trigger-id array as a mutable IList&lt;uint&gt;; every operation goes
        /// straight to the count, get and set externs, so the list never caches a length or
        /// elements between calls.
        /// </summary>
        public class WrappedArrayContainer_TriggerIdByFsm : System.Collections.Generic.IList<uint>
        {
            /// <summary>
            /// The container whose array every operation reads and writes; set once by the
            /// constructor.
            /// </summary>
            private WwiseContainer _object;
            public WrappedArrayContainer_TriggerIdByFsm(WwiseContainer v) { _object = v; }

            /// <summary>
            /// Reads the count once at the start and fetches each element only when the iterator
            /// advances.
            /// </summary>
            public System.Collections.Generic.IEnumerator<uint> GetEnumerator() { for (int length = (int)_object.getTriggerIdByFsmCount(), i = 0; i < length; ++i) yield return _object.getTriggerIdByFsm((ulong)i); }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

            /// <summary>
            /// Grows the count by one, then writes the item at the old length; with 3 entries the
            /// count becomes 4 and the item lands at index 3. A count still reading 3 after the
            /// resize throws before anything is written.
            /// </summary>
            public void Add(uint item) { var prevSize = (int)_object.getTriggerIdByFsmCount(); _object.setTriggerIdByFsmCount((ulong)(prevSize + 1)); if ((int)_object.getTriggerIdByFsmCount() == prevSize) throw new System.OutOfMemoryException(); _object.setTriggerIdByFsm((ulong)prevSize, item); }
            /// <summary>
            /// Sets the count to zero; an already empty list never throws, since the check needs a
            /// nonzero previous size that stayed unchanged.
            /// </summary>
            public void Clear() { var prevSize = (int)_object.getTriggerIdByFsmCount(); _object.setTriggerIdByFsmCount(0); if (prevSize != 0 && (int)_object.getTriggerIdByFsmCount() == prevSize) throw new System.OutOfMemoryException(); }
            /// <summary>
            /// Linear search through IndexOf, so it finds any entry wherever it sits.
            /// </summary>
            public bool Contains(uint item) { return IndexOf(item) != -1; }
            /// <summary>
            /// i and j advance together, so entry j goes to dst[arrayIndex + j]; a destination too
            /// short for all entries from arrayIndex raises the array's own
            /// IndexOutOfRangeException partway through.
            /// </summary>
            public void CopyTo(uint[] dst, int arrayIndex) { for (int i = 0, arrayLength = (int)_object.getTriggerIdByFsmCount(), j = 0; j < arrayLength; ++i, ++j) dst[arrayIndex + i] = _object.getTriggerIdByFsm((ulong)j); }

            /// <summary>
            /// Removes only the first entry equal to item and returns true, or returns false when
            /// none matches.
            /// </summary>
            public bool Remove(uint item)
            {
                for (int arrayLength = (int)_object.getTriggerIdByFsmCount(), i = 0; i < arrayLength; ++i)
                {
                    if (item != _object.getTriggerIdByFsm((ulong)i))
                        continue;

                    // Keeps the removed value so the rollback below can restore it if the shrink
                    // fails.
                    var tempItem = item;
                    // Shifts every later entry down one slot and zeroes the last; for [5, 7, 9]
                    // removing 7 at index 1 gives [5, 9, 0] before the count shrinks to 2.
                    for (var j = i; j < arrayLength; ++j) _object.setTriggerIdByFsm((ulong)j, (j != arrayLength - 1 ? _object.getTriggerIdByFsm((ulong)(j + 1)) : 0));
                    _object.setTriggerIdByFsmCount((ulong)(arrayLength - 1));
                    // Success is judged only by the count having changed from its old value.
                    if ((int)_object.getTriggerIdByFsmCount() != arrayLength)
                        return true;
                    // Rollback when the count did not shrink: entries shift back up from the end
                    // and the saved value returns to its slot, so [5, 9, 0] becomes [5, 7, 9]
                    // again before the exception is thrown.
                    for (var j = arrayLength - 2; j >= i; --j) _object.setTriggerIdByFsm((ulong)(j + 1), _object.getTriggerIdByFsm((ulong)j));
                    _object.setTriggerIdByFsm((ulong)i, tempItem);
                    throw new System.OutOfMemoryException();
                }

                // Reached only when no entry matched; the count was never touched.
                return false;
            }

            /// <summary>
            /// The native count is a ulong cast to int here and in every other operation.
            /// </summary>
            public int Count { get { return (int)_object.getTriggerIdByFsmCount(); } }
            public bool IsReadOnly { get { return false; } }

            /// <summary>
            /// Returns the index of the first match, so with [4, 8, 4] IndexOf(4) is 0; -1 means no
            /// match.
            /// </summary>
            public int IndexOf(uint item)
            {
                for (int length = (int)_object.getTriggerIdByFsmCount(), i = 0; i < length; ++i)
                    if (item == _object.getTriggerIdByFsm((ulong)i))
                        return i;
                return -1;
            }

            public void Insert(int index, uint item)
            {
                // Grows first so the extra slot exists before any shifting; for [1, 2, 3]
                // Insert(1, 9) grows to 4, moves 3 then 2 up a slot, then writes 9, giving [1, 9,
                // 2, 3].
                var prevSize =(int) _object.getTriggerIdByFsmCount();
                _object.setTriggerIdByFsmCount((ulong)(prevSize + 1));
                // A failed grow throws before any entry has moved, so no rollback is needed,
                // unlike the removals.
                if ((int)_object.getTriggerIdByFsmCount() == prevSize)
                    throw new System.OutOfMemoryException();
                // Moves entries up one slot to make room at the index, starting from the last
                // entry and walking downward, so each slot is read before it is overwritten. The
                // new item is written last at the index.
                for (var i = prevSize - 1; i >= index; --i)
                    _object.setTriggerIdByFsm((ulong)(i + 1), _object.getTriggerIdByFsm((ulong)i));
                _object.setTriggerIdByFsm((ulong)index, item);
            }

            /// <summary>
            /// Range-checked removal by position, using the same shift, shrink and rollback steps
            /// as Remove.
            /// </summary>
            public void RemoveAt(int index)
            {
                var length = (int)_object.getTriggerIdByFsmCount();
                if (index < 0 || index >= length)
                    throw new System.ArgumentOutOfRangeException();
                // Removes by position, not by value: with duplicates such as [4, 8, 4],
                // RemoveAt(2) removes the entry at index 2, leaving [4, 8].
                var tempItem = _object.getTriggerIdByFsm((ulong)index);
                // Moves entries above the index down one slot and zeroes the last slot before the
                // count shrinks.
                for (var j = index; j < length; ++j) _object.setTriggerIdByFsm((ulong)j, (j != length - 1 ? _object.getTriggerIdByFsm((ulong)(j + 1)) : 0));
                _object.setTriggerIdByFsmCount((ulong)(length - 1));
                // A changed count means the shrink worked and the shifted entries stand.
                if ((int)_object.getTriggerIdByFsmCount() != length)
                    return;
                // The shrink failed, so the shift is undone from the top down and the saved value
                // restored, leaving the array as it was before the exception.
                for (var j = length - 2; j >= index; --j) _object.setTriggerIdByFsm((ulong)(j + 1), _object.getTriggerIdByFsm((ulong)j));
                _object.setTriggerIdByFsm((ulong)index, tempItem);
                throw new System.OutOfMemoryException();
            }

            /// <summary>
            /// Both accessors check the index against the current count and throw
            /// ArgumentOutOfRangeException outside 0 to count minus one; the setter overwrites in
            /// place and never resizes.
            /// </summary>
            public uint this[int index]
            {
                get
                {
                    var length = (int)_object.getTriggerIdByFsmCount();
                    if (index < 0 || index >= length)
                        throw new System.ArgumentOutOfRangeException();
                    return _object.getTriggerIdByFsm((ulong)index);
                }
                set
                {
                    var length = (int)_object.getTriggerIdByFsmCount();
                    if (index < 0 || index >= length)
                        throw new System.ArgumentOutOfRangeException();
                    _object.setTriggerIdByFsm((ulong)index, value);
                }
            }
        }
    }
}
