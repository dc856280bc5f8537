/*
 * Exposes runtime-implemented Wwise components to managed code: four list components, a listener
 * and a marker trigger, whose extern members have InternalCall bodies supplied by the runtime.
 * Each list keeps its entries natively and offers a count getter and setter plus indexed get and
 * set. A nested IList wrapper, built fresh by a property on every read, turns those four calls
 * into list operations. The wrapper holds only its owner and rereads the count as it works.
 * Resizes are confirmed by reading the count back: an unchanged count throws OutOfMemoryException,
 * and Remove and RemoveAt first shift entries back.
 */
using System;
using System.Collections.Generic;
using via.attribute;
using via.wwise;

namespace via.wwise {
    #region via::wwise::WwiseJointMaterialList
    /// <summary>
    /// Runtime-backed list of WwiseJointMaterialParam entries with its storage held natively. The
    /// count getter, the count setter and the indexed get and set are the only members the
    /// JointMaterialParam wrapper uses. Any change to how those four behave therefore changes every
    /// list operation.
    /// </summary>
    [NativeType]
    public class WwiseJointMaterialList : Wwise {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void copyJointMaterialParam(UInt64 index, WwiseJointMaterialParam joint_material_param_ptr);

        // via::wwise::WwiseJointMaterialParam getJointMaterialParam(via::uint64)
        [Obsolete("method via::wwise::WwiseJointMaterialList::getJointMaterialParam() is deprecated. use wrapped property via::wwise.WwiseJointMaterialList.JointMaterialParam instead.")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern WwiseJointMaterialParam getJointMaterialParam(UInt64 index);

        /// <summary>
        /// The wrapper's list operations call this afresh rather than caching it, so they always
        /// see the current native length. Each caller casts the UInt64 result to int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern UInt64 getJointMaterialParamCount();

        /// <summary>
        /// onUnload, reset, start and update override virtual members of Wwise with
        /// runtime-implemented bodies. The wrapper below never calls them, so list edits do not run
        /// any of these steps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onUnload();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void reset();

        [Obsolete("method via::wwise::WwiseJointMaterialList::setJointMaterialParam() is deprecated. use wrapped property via::wwise.WwiseJointMaterialList.JointMaterialParam instead.")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setJointMaterialParam(UInt64 index, WwiseJointMaterialParam joint_material_param_ptr);

        /// <summary>
        /// Resizes the native list but returns nothing. The wrapper checks success by reading the
        /// count back right after: a count still equal to its old value means the resize did not
        /// happen.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setJointMaterialParamCount(UInt64 count);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void update();

        /// <summary>
        /// Each read allocates a new wrapper around this object. Wrappers hold no entries of their
        /// own, so two wrappers from separate reads see and change the same native list.
        /// </summary>
        public WrappedArrayContainer_JointMaterialParam JointMaterialParam { get { return new WrappedArrayContainer_JointMaterialParam(this); } }
        /// <summary>
        /// IList view over the owning list, using Int32 indices here and UInt64 natively. Every
        /// read or write goes straight through to the owner, and range checks use the count at the
        /// moment of the call.
        /// </summary>
        public class WrappedArrayContainer_JointMaterialParam : IList<WwiseJointMaterialParam> {
            /// <summary>
            /// The only state: the owning component. All elements and the count are fetched from it
            /// on demand.
            /// </summary>
            private WwiseJointMaterialList _object;

            // wrapper class and indexer/iterator

            public WrappedArrayContainer_JointMaterialParam(WwiseJointMaterialList v) {
                // A null owner is accepted here and only fails, with NullReferenceException, at
                // the first member that reads the count.
                _object = v;
            }

            /// <summary>
            /// Lazy iterator: nothing runs until the first MoveNext, and the count is read once at
            /// that point, so entries added afterwards are not visited. Each step fetches one entry
            /// by index; with a count of 3 it yields indices 0, 1 and 2.
            /// </summary>
            public IEnumerator<WwiseJointMaterialParam> GetEnumerator() {
                var len = (int)_object.getJointMaterialParamCount();
                for (int i = 0; i < len; i++) {
                    yield return _object.getJointMaterialParam((ulong)i);
                }
            }
            /// <summary>
            /// Non-generic IEnumerable path; it returns the same lazy iterator.
            /// </summary>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

            /// <summary>
            /// Appends by growing first and writing second. With a count of 2, the count is set to
            /// 3 and read back, and the item is stored at index 2 only if the count actually
            /// changed.
            /// </summary>
            public void Add(WwiseJointMaterialParam item) {
                var orgLen = (int)_object.getJointMaterialParamCount();
                _object.setJointMaterialParamCount((UInt64)(orgLen + 1));
                // If the count did not change, the resize failed. Throwing before the write keeps
                // the list exactly as it was.
                if ((int)_object.getJointMaterialParamCount() == orgLen) { throw new System.OutOfMemoryException(); }
                _object.setJointMaterialParam((UInt64)orgLen, item);
            }
            /// <summary>
            /// Empties the list by setting the count to 0 and reading it back.
            /// </summary>
            public void Clear() {
                var orgLen = (int)_object.getJointMaterialParamCount();
                _object.setJointMaterialParamCount(0);
                // The orgLen != 0 guard matters. Clearing an already empty list leaves the count
                // at 0, equal to orgLen, which would otherwise be read as a failed resize and
                // throw.
                if (orgLen != 0 && (int)_object.getJointMaterialParamCount() == orgLen) { throw new System.OutOfMemoryException(); }
            }
            /// <summary>
            /// Delegates to IndexOf, so it has the same == matching and the same linear cost.
            /// </summary>
            public Boolean Contains(WwiseJointMaterialParam item) { return IndexOf(item) != -1; }
            /// <summary>
            /// Copies entries in index order to dst starting at arrayIndex. k always equals i, so
            /// entry i lands at dst[arrayIndex + i]; with 3 entries and arrayIndex 2, dst[2] to
            /// dst[4] are written. An array too short raises IndexOutOfRangeException after the
            /// earlier slots are already written. With a count of 0, dst is never touched.
            /// </summary>
            public void CopyTo(WwiseJointMaterialParam[] dst, Int32 arrayIndex) {
                var k = 0;
                var len = (int)_object.getJointMaterialParamCount();
                for (var i = 0; i < len; i++) {
                    dst[arrayIndex + k] = _object.getJointMaterialParam((UInt64)i);
                    k += 1;
                }
            }
            /// <summary>
            /// Removes the first entry that matches item, shifting the rest left, clearing the old
            /// last slot and shrinking the count by one. Returns true on removal.
            /// </summary>
            public Boolean Remove(WwiseJointMaterialParam item) {
                var len = (int)_object.getJointMaterialParamCount();
                for (var i = 0; i < len; i++) {
                    // Matching uses the element type's == operator. For a class with no overload
                    // that is reference identity, so an equal-looking but separate object does not
                    // match. A null item matches the first null entry.
                    if (item == _object.getJointMaterialParam((UInt64)i)) {
                        // Kept so the removed slot can be refilled if the shrink fails. Since it
                        // matched by ==, it stands in for the stored entry.
                        var backup = item;
                        // Left shift from the match to the end, writing null into the last slot.
                        // With entries [A,B,C,D] and B at i=1, slot 1 gets C, slot 2 gets D and
                        // slot 3 gets null.
                        for (var j = i; j < len; j += 1) {
                            _object.setJointMaterialParam((UInt64)j, (j != len - 1) ? _object.getJointMaterialParam((UInt64)(j + 1)) : null);
                        }
                        // Shrinking comes after the shift so that the slot dropped is the emptied
                        // last one; [A,C,D,null] becomes [A,C,D].
                        _object.setJointMaterialParamCount((UInt64)(len - 1));
                        // An unchanged count means the shrink failed after the entries were
                        // already shifted, so the list must be rebuilt before throwing.
                        if ((int)_object.getJointMaterialParamCount() == len) {
                            // Right shift that undoes the left shift. It walks from the end down
                            // so that no entry is overwritten before it is read. With len 4 and i
                            // 1, slot 3 gets D back from slot 2, then slot 2 gets C from slot 1.
                            for (var j = len - 2; j >= i; j -= 1) {
                                _object.setJointMaterialParam((UInt64)(j + 1), _object.getJointMaterialParam((UInt64)j));
                            }
                            // Refills the gap at i, giving [A,B,C,D] again before the exception
                            // leaves.
                            _object.setJointMaterialParam((UInt64)i, backup);
                            throw new System.OutOfMemoryException();
                        }
                        // Only the first match is removed; later duplicates stay in the list.
                        return true;
                    }
                }
                // Returns false when no match was found.
                return false;
            }

            /// <summary>
            /// Live count from the owner, cast from UInt64 to Int32.
            /// </summary>
            public Int32 Count { get { return (int)_object.getJointMaterialParamCount(); } }
            /// <summary>
            /// False because every mutating member is implemented through the owner's setters.
            /// </summary>
            public Boolean IsReadOnly { get { return false; } }
            /// <summary>
            /// Linear scan from index 0 using the same == rule as Remove. Returns the first
            /// matching index or -1; for [A,B,A], IndexOf(A) is 0.
            /// </summary>
            public Int32 IndexOf(WwiseJointMaterialParam item) {
                var len = (int)_object.getJointMaterialParamCount();
                for (var i = 0; i < len; i++) {
                    if (item == _object.getJointMaterialParam((UInt64)i)) {
                        return i;
                    }
                }
                return -1;
            }
            /// <summary>
            /// Makes room by growing the count, then shifts entries from index onward one slot
            /// right and writes item at index.
            /// </summary>
            public void Insert(Int32 index, WwiseJointMaterialParam item) {
                var len = (int)_object.getJointMaterialParamCount();
                // The resize happens before any shift so that slot len exists as a target for the
                // last entry.
                _object.setJointMaterialParamCount((UInt64)(len + 1));
                // Failure check as in Add. Nothing has been moved yet, so the list is unchanged
                // when this throws.
                if ((int)_object.getJointMaterialParamCount() == len) { throw new System.OutOfMemoryException(); }
                // Walks from the old last entry down to index so that each entry is read before it
                // is overwritten. With count 3 and index 1, slot 3 gets slot 2, slot 2 gets slot
                // 1, then slot 1 gets item. With index equal to len the loop does not run and the
                // item is appended.
                for (var i = len - 1; i >= index; i -= 1) {
                    _object.setJointMaterialParam((UInt64)(i + 1), _object.getJointMaterialParam((UInt64)i));
                }
                _object.setJointMaterialParam((UInt64)index, item);
            }
            /// <summary>
            /// After the range check, the entry at index itself is removed, even when there are
            /// duplicates. Later entries shift left by one, as in Remove.
            /// </summary>
            public void RemoveAt(Int32 index) {
                var len = (int)_object.getJointMaterialParamCount();
                // Negative indices are rejected here, before the cast to UInt64 would turn -1 into
                // a very large native index.
                if (index < 0 || index >= len) { throw new System.ArgumentOutOfRangeException(); }
                // Unlike Remove, the backup is read from the list itself, so a rollback restores
                // the exact stored entry.
                var backup = _object.getJointMaterialParam((UInt64)index);
                // Same left shift as in Remove, starting at index and leaving null in the last
                // slot.
                for (var j = index; j < len; j += 1) {
                    _object.setJointMaterialParam((UInt64)j, (j != len - 1) ? _object.getJointMaterialParam((UInt64)(j + 1)) : null);
                }
                // Shrink after the shift; a count of 5 becomes 4, with the old slot 4 already
                // null.
                _object.setJointMaterialParamCount((UInt64)(len - 1));
                // Failed shrink: entries are shifted right again and the saved entry is restored
                // before throwing, leaving the list as it was before the call.
                if ((int)_object.getJointMaterialParamCount() == len) {
                    for (var j = len - 2; j >= index; j -= 1) {
                        _object.setJointMaterialParam((UInt64)(j + 1), _object.getJointMaterialParam((UInt64)j));
                    }
                    _object.setJointMaterialParam((UInt64)index, backup);
                    throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// Index access with a range check against the live count on both get and set. Setting
            /// replaces the entry in place and never changes the count.
            /// </summary>
            public WwiseJointMaterialParam this[Int32 index] {
                get {
                    var len = (int)_object.getJointMaterialParamCount();
                    // The valid range is 0 to count-1, so with count 0 every index throws.
                    if (index < 0 || index >= len) { throw new System.ArgumentOutOfRangeException(); }
                    return _object.getJointMaterialParam((UInt64)index);
                }
                set {
                    var len = (int)_object.getJointMaterialParamCount();
                    if (index < 0 || index >= len) { throw new System.ArgumentOutOfRangeException(); }
                    _object.setJointMaterialParam((UInt64)index, value);
                }
            }
        }
    }
    #endregion
    #region via::wwise::WwiseListener
    /// <summary>
    /// Listener component whose members all pass straight to the runtime: an index choosing one of
    /// eight listener slots, four Boolean options, an offset vector and lifecycle overrides. No
    /// managed state or logic is kept here.
    /// </summary>
    [NativeType]
    public class WwiseListener : Wwise {
        // via::wwise::WwiseListener::ListenerIndex getListenerIndex()
        // void setListenerIndex(via::wwise::WwiseListener::ListenerIndex)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern ListenerIndex getListenerIndex();

        /// <summary>
        /// Takes one of the ListenerIndex values; getListenerIndex reads it back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setListenerIndex(ListenerIndex listener_index);

        /// <summary>
        /// onDisable, onEnable, reset and update override virtual members of Wwise; their bodies
        /// are implemented by the runtime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onDisable();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onEnable();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void reset();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void update();

        /// <summary>
        /// Listener slot numbers ListenerIndex_0 to ListenerIndex_7, with values 0 to 7, stored as
        /// Int32.
        /// </summary>
        [NativeType]
        public enum ListenerIndex : Int32 {
            ListenerIndex_0 = 0,
            ListenerIndex_1 = 1,
            ListenerIndex_2 = 2,
            ListenerIndex_3 = 3,
            ListenerIndex_4 = 4,
            ListenerIndex_5 = 5,
            ListenerIndex_6 = 6,
            ListenerIndex_7 = 7,
        }

        // bool getSynchronizeFoV()
        // void setSynchronizeFoV(bool)
        public extern Boolean SynchronizeFoV { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        // bool getSynchronizeNearClipPlane()
        // void setSynchronizeNearClipPlane(bool)
        public extern Boolean SynchronizeNearClipPlane { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        // bool getEnabledAxisY()
        // void setEnabledAxisY(bool)
        public extern Boolean EnabledAxisY { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        // bool getInvertedAxisZ()
        // void setInvertedAxisZ(bool)
        public extern Boolean InvertedAxisZ { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        // via::vec3 getOffset()
        // void setOffset(via::vec3)
        public extern via.vec3 Offset { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
    #endregion
    #region via::wwise::WwiseMaterialObsOclList
    /// <summary>
    /// Runtime-backed list of MaterialObsOclParam entries, built like the joint material list:
    /// count get and set plus indexed get and set, wrapped as an IList by the MaterialObsOclParam
    /// property. Its overrides are onDisable, onEnable, onUnload, reset and start.
    /// </summary>
    [NativeType]
    public class WwiseMaterialObsOclList : Wwise {
        // via::wwise::MaterialObsOclParam getMaterialObsOclParam(via::uint64)
        [Obsolete("method via::wwise::WwiseMaterialObsOclList::getMaterialObsOclParam() is deprecated. use wrapped property via::wwise.WwiseMaterialObsOclList.MaterialObsOclParam instead.")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern MaterialObsOclParam getMaterialObsOclParam(UInt64 index);

        /// <summary>
        /// The wrapper's list operations read this on each call, so no length is cached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern UInt64 getMaterialObsOclParamCount();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onDisable();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onEnable();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onUnload();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void reset();

        [Obsolete("method via::wwise::WwiseMaterialObsOclList::setMaterialObsOclParam() is deprecated. use wrapped property via::wwise.WwiseMaterialObsOclList.MaterialObsOclParam instead.")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setMaterialObsOclParam(UInt64 index, MaterialObsOclParam material_obs_ocl_param_ptr);

        /// <summary>
        /// The wrapper confirms each resize by reading the count back and treats an unchanged value
        /// as failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setMaterialObsOclParamCount(UInt64 count);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start();

        /// <summary>
        /// A fresh wrapper is made on every read, and all wrappers share the same native entries.
        /// </summary>
        public WrappedArrayContainer_MaterialObsOclParam MaterialObsOclParam { get { return new WrappedArrayContainer_MaterialObsOclParam(this); } }
        /// <summary>
        /// IList view that behaves like WrappedArrayContainer_JointMaterialParam, with
        /// MaterialObsOclParam elements.
        /// </summary>
        public class WrappedArrayContainer_MaterialObsOclParam : IList<MaterialObsOclParam> {
            private WwiseMaterialObsOclList _object;

            // wrapper class and indexer/iterator

            public WrappedArrayContainer_MaterialObsOclParam(WwiseMaterialObsOclList v) {
                _object = v;
            }

            /// <summary>
            /// The count is read once when iteration starts, followed by one indexed fetch per
            /// step.
            /// </summary>
            public IEnumerator<MaterialObsOclParam> GetEnumerator() {
                var len = (int)_object.getMaterialObsOclParamCount();
                for (int i = 0; i < len; i++) {
                    yield return _object.getMaterialObsOclParam((ulong)i);
                }
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

            /// <summary>
            /// Grows first and checks that the count moved before storing item at the old length.
            /// </summary>
            public void Add(MaterialObsOclParam item) {
                var orgLen = (int)_object.getMaterialObsOclParamCount();
                _object.setMaterialObsOclParamCount((UInt64)(orgLen + 1));
                if ((int)_object.getMaterialObsOclParamCount() == orgLen) { throw new System.OutOfMemoryException(); }
                _object.setMaterialObsOclParam((UInt64)orgLen, item);
            }
            public void Clear() {
                var orgLen = (int)_object.getMaterialObsOclParamCount();
                _object.setMaterialObsOclParamCount(0);
                // Skips the failure check for an already empty list, where a count of 0 is the
                // expected result.
                if (orgLen != 0 && (int)_object.getMaterialObsOclParamCount() == orgLen) { throw new System.OutOfMemoryException(); }
            }
            public Boolean Contains(MaterialObsOclParam item) { return IndexOf(item) != -1; }
            /// <summary>
            /// Writes entry i at dst[arrayIndex + i]; nothing is written when the list is empty.
            /// </summary>
            public void CopyTo(MaterialObsOclParam[] dst, Int32 arrayIndex) {
                var k = 0;
                var len = (int)_object.getMaterialObsOclParamCount();
                for (var i = 0; i < len; i++) {
                    dst[arrayIndex + k] = _object.getMaterialObsOclParam((UInt64)i);
                    k += 1;
                }
            }
            /// <summary>
            /// Removes the first entry equal to item by shifting later entries left, nulling the
            /// last slot, and then shrinking. If the shrink does not take, entries are moved back
            /// and OutOfMemoryException is thrown. The result is false when nothing matched.
            /// </summary>
            public Boolean Remove(MaterialObsOclParam item) {
                var len = (int)_object.getMaterialObsOclParamCount();
                for (var i = 0; i < len; i++) {
                    // First match by ==; with reference semantics only the identical object
                    // matches.
                    if (item == _object.getMaterialObsOclParam((UInt64)i)) {
                        var backup = item;
                        // Left shift ending with null in the last slot. For [A,B,C], removing A
                        // gives [B,C,null] before the shrink.
                        for (var j = i; j < len; j += 1) {
                            _object.setMaterialObsOclParam((UInt64)j, (j != len - 1) ? _object.getMaterialObsOclParam((UInt64)(j + 1)) : null);
                        }
                        _object.setMaterialObsOclParamCount((UInt64)(len - 1));
                        // If the count is still len, entries are shifted right from the end and
                        // backup goes to i. For the [A,B,C] case, slot 2 gets C, slot 1 gets B and
                        // slot 0 gets A.
                        if ((int)_object.getMaterialObsOclParamCount() == len) {
                            for (var j = len - 2; j >= i; j -= 1) {
                                _object.setMaterialObsOclParam((UInt64)(j + 1), _object.getMaterialObsOclParam((UInt64)j));
                            }
                            _object.setMaterialObsOclParam((UInt64)i, backup);
                            throw new System.OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public Int32 Count { get { return (int)_object.getMaterialObsOclParamCount(); } }
            public Boolean IsReadOnly { get { return false; } }
            /// <summary>
            /// Returns the first index whose entry is == item, or -1.
            /// </summary>
            public Int32 IndexOf(MaterialObsOclParam item) {
                var len = (int)_object.getMaterialObsOclParamCount();
                for (var i = 0; i < len; i++) {
                    if (item == _object.getMaterialObsOclParam((UInt64)i)) {
                        return i;
                    }
                }
                return -1;
            }
            /// <summary>
            /// Resize, confirm, then shift right from the end down to index and store item at
            /// index.
            /// </summary>
            public void Insert(Int32 index, MaterialObsOclParam item) {
                var len = (int)_object.getMaterialObsOclParamCount();
                _object.setMaterialObsOclParamCount((UInt64)(len + 1));
                if ((int)_object.getMaterialObsOclParamCount() == len) { throw new System.OutOfMemoryException(); }
                for (var i = len - 1; i >= index; i -= 1) {
                    _object.setMaterialObsOclParam((UInt64)(i + 1), _object.getMaterialObsOclParam((UInt64)i));
                }
                _object.setMaterialObsOclParam((UInt64)index, item);
            }
            /// <summary>
            /// Checks the range, then takes out the entry at index; later entries shift left.
            /// </summary>
            public void RemoveAt(Int32 index) {
                var len = (int)_object.getMaterialObsOclParamCount();
                // Rejects an index below 0 or at or above the count before anything changes.
                if (index < 0 || index >= len) { throw new System.ArgumentOutOfRangeException(); }
                // Saved so that a failed shrink can restore it to its slot.
                var backup = _object.getMaterialObsOclParam((UInt64)index);
                for (var j = index; j < len; j += 1) {
                    _object.setMaterialObsOclParam((UInt64)j, (j != len - 1) ? _object.getMaterialObsOclParam((UInt64)(j + 1)) : null);
                }
                _object.setMaterialObsOclParamCount((UInt64)(len - 1));
                // Rollback path: undo the shift, restore backup, then throw.
                if ((int)_object.getMaterialObsOclParamCount() == len) {
                    for (var j = len - 2; j >= index; j -= 1) {
                        _object.setMaterialObsOclParam((UInt64)(j + 1), _object.getMaterialObsOclParam((UInt64)j));
                    }
                    _object.setMaterialObsOclParam((UInt64)index, backup);
                    throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// Bounds-checked get and set against the live count; set never resizes.
            /// </summary>
            public MaterialObsOclParam this[Int32 index] {
                get {
                    var len = (int)_object.getMaterialObsOclParamCount();
                    if (index < 0 || index >= len) { throw new System.ArgumentOutOfRangeException(); }
                    return _object.getMaterialObsOclParam((UInt64)index);
                }
                set {
                    var len = (int)_object.getMaterialObsOclParamCount();
                    if (index < 0 || index >= len) { throw new System.ArgumentOutOfRangeException(); }
                    _object.setMaterialObsOclParam((UInt64)index, value);
                }
            }
        }
    }
    #endregion
    #region via::wwise::WwiseMaterialSwitchList
    /// <summary>
    /// Runtime-backed list of WwiseMaterialSwitchParam entries with the same count-plus-index
    /// interface and IList wrapper as the other lists. It adds an initialize call and an
    /// Initialized flag, both implemented by the runtime.
    /// </summary>
    [NativeType]
    public class WwiseMaterialSwitchList : Wwise {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void copyMaterialSwitchParam(UInt64 index, WwiseMaterialSwitchParam material_switch_param_ptr);

        // via::wwise::WwiseMaterialSwitchParam getMaterialSwitchParam(via::uint64)
        [Obsolete("method via::wwise::WwiseMaterialSwitchList::getMaterialSwitchParam() is deprecated. use wrapped property via::wwise.WwiseMaterialSwitchList.MaterialSwitchParam instead.")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern WwiseMaterialSwitchParam getMaterialSwitchParam(UInt64 index);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern UInt64 getMaterialSwitchParamCount();

        /// <summary>
        /// Runtime-implemented; the wrapper never calls it or reads Initialized.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void initialize();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onUnload();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void reset();

        [Obsolete("method via::wwise::WwiseMaterialSwitchList::setMaterialSwitchParam() is deprecated. use wrapped property via::wwise.WwiseMaterialSwitchList.MaterialSwitchParam instead.")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setMaterialSwitchParam(UInt64 index, WwiseMaterialSwitchParam material_switch_param_ptr);

        /// <summary>
        /// Resize call whose outcome the wrapper checks by reading getMaterialSwitchParamCount
        /// back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setMaterialSwitchParamCount(UInt64 count);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start();

        // bool getInitialized()
        // void setInitialized(bool)
        public extern Boolean Initialized { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A new wrapper is made on every read.
        /// </summary>
        public WrappedArrayContainer_MaterialSwitchParam MaterialSwitchParam { get { return new WrappedArrayContainer_MaterialSwitchParam(this); } }
        /// <summary>
        /// Same IList behaviour as the other wrappers in this namespace, over
        /// WwiseMaterialSwitchParam.
        /// </summary>
        public class WrappedArrayContainer_MaterialSwitchParam : IList<WwiseMaterialSwitchParam> {
            private WwiseMaterialSwitchList _object;

            // wrapper class and indexer/iterator

            public WrappedArrayContainer_MaterialSwitchParam(WwiseMaterialSwitchList v) {
                _object = v;
            }

            /// <summary>
            /// The count is taken once, at the first MoveNext.
            /// </summary>
            public IEnumerator<WwiseMaterialSwitchParam> GetEnumerator() {
                var len = (int)_object.getMaterialSwitchParamCount();
                for (int i = 0; i < len; i++) {
                    yield return _object.getMaterialSwitchParam((ulong)i);
                }
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

            /// <summary>
            /// Append: grow by one, confirm the change, then store at the old length.
            /// </summary>
            public void Add(WwiseMaterialSwitchParam item) {
                var orgLen = (int)_object.getMaterialSwitchParamCount();
                _object.setMaterialSwitchParamCount((UInt64)(orgLen + 1));
                if ((int)_object.getMaterialSwitchParamCount() == orgLen) { throw new System.OutOfMemoryException(); }
                _object.setMaterialSwitchParam((UInt64)orgLen, item);
            }
            public void Clear() {
                var orgLen = (int)_object.getMaterialSwitchParamCount();
                _object.setMaterialSwitchParamCount(0);
                // Guard against treating an empty list's unchanged count of 0 as a failed clear.
                if (orgLen != 0 && (int)_object.getMaterialSwitchParamCount() == orgLen) { throw new System.OutOfMemoryException(); }
            }
            public Boolean Contains(WwiseMaterialSwitchParam item) { return IndexOf(item) != -1; }
            /// <summary>
            /// Copies in index order and needs count free slots in dst from arrayIndex onward.
            /// </summary>
            public void CopyTo(WwiseMaterialSwitchParam[] dst, Int32 arrayIndex) {
                var k = 0;
                var len = (int)_object.getMaterialSwitchParamCount();
                for (var i = 0; i < len; i++) {
                    dst[arrayIndex + k] = _object.getMaterialSwitchParam((UInt64)i);
                    k += 1;
                }
            }
            /// <summary>
            /// Removal by == match. The first match is removed, later entries move left, the old
            /// last slot becomes null, and the count drops by one. The method returns false when
            /// nothing matched.
            /// </summary>
            public Boolean Remove(WwiseMaterialSwitchParam item) {
                var len = (int)_object.getMaterialSwitchParamCount();
                for (var i = 0; i < len; i++) {
                    if (item == _object.getMaterialSwitchParam((UInt64)i)) {
                        var backup = item;
                        for (var j = i; j < len; j += 1) {
                            _object.setMaterialSwitchParam((UInt64)j, (j != len - 1) ? _object.getMaterialSwitchParam((UInt64)(j + 1)) : null);
                        }
                        // Shrink after the shift. If it does not take, the loop below shifts right
                        // from len-2 down to i and puts item back at i before throwing.
                        _object.setMaterialSwitchParamCount((UInt64)(len - 1));
                        if ((int)_object.getMaterialSwitchParamCount() == len) {
                            for (var j = len - 2; j >= i; j -= 1) {
                                _object.setMaterialSwitchParam((UInt64)(j + 1), _object.getMaterialSwitchParam((UInt64)j));
                            }
                            _object.setMaterialSwitchParam((UInt64)i, backup);
                            throw new System.OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public Int32 Count { get { return (int)_object.getMaterialSwitchParamCount(); } }
            public Boolean IsReadOnly { get { return false; } }
            /// <summary>
            /// Linear search: the first hit wins, and -1 is returned when nothing matches.
            /// </summary>
            public Int32 IndexOf(WwiseMaterialSwitchParam item) {
                var len = (int)_object.getMaterialSwitchParamCount();
                for (var i = 0; i < len; i++) {
                    if (item == _object.getMaterialSwitchParam((UInt64)i)) {
                        return i;
                    }
                }
                return -1;
            }
            /// <summary>
            /// Inserting at index equal to the count acts like Add after the resize. Otherwise,
            /// entries from index onward move up one slot first.
            /// </summary>
            public void Insert(Int32 index, WwiseMaterialSwitchParam item) {
                var len = (int)_object.getMaterialSwitchParamCount();
                _object.setMaterialSwitchParamCount((UInt64)(len + 1));
                if ((int)_object.getMaterialSwitchParamCount() == len) { throw new System.OutOfMemoryException(); }
                for (var i = len - 1; i >= index; i -= 1) {
                    _object.setMaterialSwitchParam((UInt64)(i + 1), _object.getMaterialSwitchParam((UInt64)i));
                }
                _object.setMaterialSwitchParam((UInt64)index, item);
            }
            /// <summary>
            /// Removes the entry at index, after the range check.
            /// </summary>
            public void RemoveAt(Int32 index) {
                var len = (int)_object.getMaterialSwitchParamCount();
                // Range check against the live count, done before anything is changed.
                if (index < 0 || index >= len) { throw new System.ArgumentOutOfRangeException(); }
                // The entry is saved before the shift overwrites it.
                var backup = _object.getMaterialSwitchParam((UInt64)index);
                for (var j = index; j < len; j += 1) {
                    _object.setMaterialSwitchParam((UInt64)j, (j != len - 1) ? _object.getMaterialSwitchParam((UInt64)(j + 1)) : null);
                }
                // Shrink last; an unchanged count triggers the restore below.
                _object.setMaterialSwitchParamCount((UInt64)(len - 1));
                if ((int)_object.getMaterialSwitchParamCount() == len) {
                    for (var j = len - 2; j >= index; j -= 1) {
                        _object.setMaterialSwitchParam((UInt64)(j + 1), _object.getMaterialSwitchParam((UInt64)j));
                    }
                    _object.setMaterialSwitchParam((UInt64)index, backup);
                    throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// Checked indexer; get and set both reject indices outside 0 to count-1.
            /// </summary>
            public WwiseMaterialSwitchParam this[Int32 index] {
                get {
                    var len = (int)_object.getMaterialSwitchParamCount();
                    if (index < 0 || index >= len) { throw new System.ArgumentOutOfRangeException(); }
                    return _object.getMaterialSwitchParam((UInt64)index);
                }
                set {
                    var len = (int)_object.getMaterialSwitchParamCount();
                    if (index < 0 || index >= len) { throw new System.ArgumentOutOfRangeException(); }
                    _object.setMaterialSwitchParam((UInt64)index, value);
                }
            }
        }
    }
    #endregion
    #region via::wwise::WwiseMarkerStateList
    /// <summary>
    /// Runtime-backed list of WwiseMarkerStateParam entries, exposed as an IList through
    /// MarkerStateParam in the same way as the other lists. Its own overrides are onUnload, reset
    /// and start.
    /// </summary>
    [NativeType]
    public class WwiseMarkerStateList : Wwise {
        // via::wwise::WwiseMarkerStateParam getMarkerStateParam(via::uint64)
        [Obsolete("method via::wwise::WwiseMarkerStateList::getMarkerStateParam() is deprecated. use wrapped property via::wwise.WwiseMarkerStateList.MarkerStateParam instead.")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern WwiseMarkerStateParam getMarkerStateParam(UInt64 index);

        /// <summary>
        /// Source of the live length that the wrapper's list operations read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern UInt64 getMarkerStateParamCount();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onUnload();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void reset();

        [Obsolete("method via::wwise::WwiseMarkerStateList::setMarkerStateParam() is deprecated. use wrapped property via::wwise.WwiseMarkerStateList.MarkerStateParam instead.")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setMarkerStateParam(UInt64 index, WwiseMarkerStateParam marker_state_param_ptr);

        /// <summary>
        /// Resize; the wrapper judges success by reading the count back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setMarkerStateParamCount(UInt64 count);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start();

        /// <summary>
        /// A fresh wrapper is made on each read.
        /// </summary>
        public WrappedArrayContainer_MarkerStateParam MarkerStateParam { get { return new WrappedArrayContainer_MarkerStateParam(this); } }
        /// <summary>
        /// Wrapper with the same grow, shift and rollback rules as the others, over
        /// WwiseMarkerStateParam.
        /// </summary>
        public class WrappedArrayContainer_MarkerStateParam : IList<WwiseMarkerStateParam> {
            private WwiseMarkerStateList _object;

            // wrapper class and indexer/iterator

            public WrappedArrayContainer_MarkerStateParam(WwiseMarkerStateList v) {
                _object = v;
            }

            /// <summary>
            /// The count is fixed at the start of iteration.
            /// </summary>
            public IEnumerator<WwiseMarkerStateParam> GetEnumerator() {
                var len = (int)_object.getMarkerStateParamCount();
                for (int i = 0; i < len; i++) {
                    yield return _object.getMarkerStateParam((ulong)i);
                }
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

            /// <summary>
            /// Grows, then writes; with a count of 0 the item lands at index 0.
            /// </summary>
            public void Add(WwiseMarkerStateParam item) {
                var orgLen = (int)_object.getMarkerStateParamCount();
                _object.setMarkerStateParamCount((UInt64)(orgLen + 1));
                if ((int)_object.getMarkerStateParamCount() == orgLen) { throw new System.OutOfMemoryException(); }
                _object.setMarkerStateParam((UInt64)orgLen, item);
            }
            public void Clear() {
                var orgLen = (int)_object.getMarkerStateParamCount();
                _object.setMarkerStateParamCount(0);
                // An empty list clears to 0 without being seen as a failure.
                if (orgLen != 0 && (int)_object.getMarkerStateParamCount() == orgLen) { throw new System.OutOfMemoryException(); }
            }
            public Boolean Contains(WwiseMarkerStateParam item) { return IndexOf(item) != -1; }
            /// <summary>
            /// dst[arrayIndex + i] receives entry i.
            /// </summary>
            public void CopyTo(WwiseMarkerStateParam[] dst, Int32 arrayIndex) {
                var k = 0;
                var len = (int)_object.getMarkerStateParamCount();
                for (var i = 0; i < len; i++) {
                    dst[arrayIndex + k] = _object.getMarkerStateParam((UInt64)i);
                    k += 1;
                }
            }
            /// <summary>
            /// The first == match is removed by a left shift, the last slot is set to null, and the
            /// list is shrunk. A failed shrink moves entries back and throws. The result is false
            /// when nothing matched.
            /// </summary>
            public Boolean Remove(WwiseMarkerStateParam item) {
                var len = (int)_object.getMarkerStateParamCount();
                for (var i = 0; i < len; i++) {
                    if (item == _object.getMarkerStateParam((UInt64)i)) {
                        var backup = item;
                        // For [A,B], removing B at i=1 means the loop only sets slot 1 to null;
                        // the count then drops to 1.
                        for (var j = i; j < len; j += 1) {
                            _object.setMarkerStateParam((UInt64)j, (j != len - 1) ? _object.getMarkerStateParam((UInt64)(j + 1)) : null);
                        }
                        _object.setMarkerStateParamCount((UInt64)(len - 1));
                        // Failed shrink: the loop from len-2 down to i restores order, and backup
                        // goes back to slot i. In the [A,B] case the loop does not run.
                        if ((int)_object.getMarkerStateParamCount() == len) {
                            for (var j = len - 2; j >= i; j -= 1) {
                                _object.setMarkerStateParam((UInt64)(j + 1), _object.getMarkerStateParam((UInt64)j));
                            }
                            _object.setMarkerStateParam((UInt64)i, backup);
                            throw new System.OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public Int32 Count { get { return (int)_object.getMarkerStateParamCount(); } }
            public Boolean IsReadOnly { get { return false; } }
            /// <summary>
            /// First index matching by ==, otherwise -1.
            /// </summary>
            public Int32 IndexOf(WwiseMarkerStateParam item) {
                var len = (int)_object.getMarkerStateParamCount();
                for (var i = 0; i < len; i++) {
                    if (item == _object.getMarkerStateParam((UInt64)i)) {
                        return i;
                    }
                }
                return -1;
            }
            /// <summary>
            /// Resize first, then shift right from the old end down to index, then store.
            /// </summary>
            public void Insert(Int32 index, WwiseMarkerStateParam item) {
                var len = (int)_object.getMarkerStateParamCount();
                _object.setMarkerStateParamCount((UInt64)(len + 1));
                if ((int)_object.getMarkerStateParamCount() == len) { throw new System.OutOfMemoryException(); }
                for (var i = len - 1; i >= index; i -= 1) {
                    _object.setMarkerStateParam((UInt64)(i + 1), _object.getMarkerStateParam((UInt64)i));
                }
                _object.setMarkerStateParam((UInt64)index, item);
            }
            /// <summary>
            /// Range check, then removal of the entry at index by a left shift.
            /// </summary>
            public void RemoveAt(Int32 index) {
                var len = (int)_object.getMarkerStateParamCount();
                // Range check; a negative index never reaches the UInt64 cast.
                if (index < 0 || index >= len) { throw new System.ArgumentOutOfRangeException(); }
                // Saved entry for the rollback path.
                var backup = _object.getMarkerStateParam((UInt64)index);
                for (var j = index; j < len; j += 1) {
                    _object.setMarkerStateParam((UInt64)j, (j != len - 1) ? _object.getMarkerStateParam((UInt64)(j + 1)) : null);
                }
                _object.setMarkerStateParamCount((UInt64)(len - 1));
                // Unchanged count after shrinking: shift back, restore, throw.
                if ((int)_object.getMarkerStateParamCount() == len) {
                    for (var j = len - 2; j >= index; j -= 1) {
                        _object.setMarkerStateParam((UInt64)(j + 1), _object.getMarkerStateParam((UInt64)j));
                    }
                    _object.setMarkerStateParam((UInt64)index, backup);
                    throw new System.OutOfMemoryException();
                }
            }
            /// <summary>
            /// Indexer checked against the live count; writing does not resize.
            /// </summary>
            public WwiseMarkerStateParam this[Int32 index] {
                get {
                    var len = (int)_object.getMarkerStateParamCount();
                    if (index < 0 || index >= len) { throw new System.ArgumentOutOfRangeException(); }
                    return _object.getMarkerStateParam((UInt64)index);
                }
                set {
                    var len = (int)_object.getMarkerStateParamCount();
                    if (index < 0 || index >= len) { throw new System.ArgumentOutOfRangeException(); }
                    _object.setMarkerStateParam((UInt64)index, value);
                }
            }
        }
    }
    #endregion
    #region via::wwise::WwiseMarkerTrigger
    /// <summary>
    /// Marker trigger component whose only members are runtime-implemented onUnload and start
    /// overrides.
    /// </summary>
    [NativeType]
    public class WwiseMarkerTrigger : Wwise {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onUnload();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start();
    }
    #endregion
}
