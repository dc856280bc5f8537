/*
 * Exposes a navigation boundary shape whose state is held by the runtime and reached through
 * internal calls. It carries two lists of PickablePosition vertices, a list of per-link bool
 * flags, two single positions, a float size and an editable flag. Each list property returns a new
 * wrapper around this handle that implements IList by calling the indexed get/set and count
 * get/set internal calls. The wrapper keeps no copy of the data, so every read shows the runtime
 * state at that moment. Resizing sets the new count and then reads it back, and an unchanged count
 * is raised as OutOfMemoryException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.Contracts;
using System.Collections.Generic;
using via;
using via.attribute;
using via.navigation;
using via.render;
using via.timeline;

namespace via.navigation {
/// <summary>
/// Handle whose list and scalar properties all read and write runtime-side storage, with no managed
/// fields of its own.
/// </summary>
[NativeType]
public class ExtraLinkBoundaryHandle : MapBoundaryShapeHandle {
    // @property (list<PickablePosition>)
    public ExtraLinkBoundaryHandle.WrappedArrayContainer_Vertices0 Vertices0 {
        // Each access builds a new wrapper, but every wrapper forwards to this same handle, so all
        // of them see the same elements.
        get { return new ExtraLinkBoundaryHandle.WrappedArrayContainer_Vertices0(this); }
    }
    // @property (list<PickablePosition>)
    public ExtraLinkBoundaryHandle.WrappedArrayContainer_Vertices1 Vertices1 {
        get { return new ExtraLinkBoundaryHandle.WrappedArrayContainer_Vertices1(this); }
    }
    // @property (list<bool>)
    public ExtraLinkBoundaryHandle.WrappedArrayContainer_LinkEnabled LinkEnabled {
        get { return new ExtraLinkBoundaryHandle.WrappedArrayContainer_LinkEnabled(this); }
    }
    // @property
    public extern PickablePosition Pos0 {
        // The value exists only on the runtime side; the getter and setter are internal calls, and
        // no managed field caches it.
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        set;
    }
    // @property
    public extern PickablePosition Pos1 {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        set;
    }
    // @property
    public extern float AdditionalSize {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        set;
    }
    // @property
    public extern bool Editable {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        set;
    }
    /// <summary>
    /// Index-based accessor kept under Obsolete; the Vertices0 wrapper still calls it for every
    /// element it reads or writes.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [Obsolete("method via::navigation::ExtraLinkBoundaryHandle::getVertices0() is deprecated. use wrapped property via::navigation.ExtraLinkBoundaryHandle.Vertices0 instead.")]
    public extern PickablePosition getVertices0(UInt32 index);
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [Obsolete("method via::navigation::ExtraLinkBoundaryHandle::setVertices0() is deprecated. use wrapped property via::navigation.ExtraLinkBoundaryHandle.Vertices0 instead.")]
    public extern void setVertices0(UInt32 index, PickablePosition v);
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern UInt32 getVertices0Count();
    /// <summary>
    /// The wrappers treat a count that reads back unchanged after this call as a failed resize.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern void setVertices0Count(UInt32 cnt);
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [Obsolete("method via::navigation::ExtraLinkBoundaryHandle::getVertices1() is deprecated. use wrapped property via::navigation.ExtraLinkBoundaryHandle.Vertices1 instead.")]
    public extern PickablePosition getVertices1(UInt32 index);
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [Obsolete("method via::navigation::ExtraLinkBoundaryHandle::setVertices1() is deprecated. use wrapped property via::navigation.ExtraLinkBoundaryHandle.Vertices1 instead.")]
    public extern void setVertices1(UInt32 index, PickablePosition v);
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern UInt32 getVertices1Count();
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern void setVertices1Count(UInt32 cnt);
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [Obsolete("method via::navigation::ExtraLinkBoundaryHandle::getLinkEnabled() is deprecated. use wrapped property via::navigation.ExtraLinkBoundaryHandle.LinkEnabled instead.")]
    public extern bool getLinkEnabled(UInt32 index);
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [Obsolete("method via::navigation::ExtraLinkBoundaryHandle::setLinkEnabled() is deprecated. use wrapped property via::navigation.ExtraLinkBoundaryHandle.LinkEnabled instead.")]
    public extern void setLinkEnabled(UInt32 index, bool enabled);
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern UInt32 getLinkEnabledCount();
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern void setLinkEnabledCount(UInt32 cnt);
    /// <summary>
    /// IList view over the first vertex array that forwards every operation to the handle's indexed
    /// and count calls, holding only the handle reference.
    /// </summary>
    public class WrappedArrayContainer_Vertices0 : IList<PickablePosition> {
        private ExtraLinkBoundaryHandle _object = null;

        public WrappedArrayContainer_Vertices0(ExtraLinkBoundaryHandle v) {
            _object = v;
        }

        public IEnumerator<PickablePosition> GetEnumerator() {
            // The count is read once at the start, so a resize made during enumeration does not
            // change how many indices are visited.
            int count = (int)_object.getVertices0Count();
            for (int i = 0; i < count; ++i) {
                yield return _object.getVertices0((UInt32)i);
            }
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
        /// <summary>
        /// Grows the native array first and only then writes the new last slot; for example, count
        /// 2 becomes 3 and the item is stored at index 2.
        /// </summary>
        public void Add(PickablePosition item) {
            UInt32 count = _object.getVertices0Count();
            _object.setVertices0Count(count+1);
            // If the count did not change, nothing has been written yet, so throwing here leaves
            // the array as it was.
            if (_object.getVertices0Count() == count) throw new OutOfMemoryException();
            _object.setVertices0(count, item);
        }
        public void Clear() {
            UInt32 count = _object.getVertices0Count();
            // On an array that is already empty the count stays 0 after this call, which is not
            // treated as a failure.
            _object.setVertices0Count(0);
            if (count != 0 && _object.getVertices0Count() == count) throw new OutOfMemoryException();
        }
        public Boolean Contains(PickablePosition item) {
            return IndexOf(item) != -1;
        }
        /// <summary>
        /// Writes count elements starting at dst[arrayIndex]; a destination too short for them
        /// throws from the array indexer partway through the copy.
        /// </summary>
        public void CopyTo(PickablePosition[] dst, int arrayIndex) {
            int dstOffset = 0;
            int length = (int)_object.getVertices0Count();
            for (int i = 0; i < length; i++) {
                dst[arrayIndex+dstOffset] = _object.getVertices0((UInt32)i);
                dstOffset++;
            }
        }
        /// <summary>
        /// Matching is by reference, so an equal position that is a different object is not found,
        /// and the method returns false when nothing matched.
        /// </summary>
        public Boolean Remove(PickablePosition item) { // Object identity based.
            UInt32 count = _object.getVertices0Count();
            for (int i = 0; i < count; i++) {
                if (object.ReferenceEquals(item, _object.getVertices0((UInt32)i))) {
                    PickablePosition removed = item;
                    // Shifts the tail down over slot i and clears the last slot; with count 4 and
                    // i 1, slots become old 2, old 3, null, and then the count is set to 3.
                    for (int j = i; j < count; j++) {
                        _object.setVertices0((UInt32)j, j == count - 1 ? null : _object.getVertices0((UInt32)(j+1)));
                    }
                    _object.setVertices0Count(count-1);
                    // When the shrink failed, the shift is undone from the top down: slot j moves
                    // to j+1 for j from count-2 down to i, and the removed item goes back to slot
                    // i, so the original order is restored before the throw.
                    if (_object.getVertices0Count() == count) {
                        for (int j = (int)count - 2; j >= i; j--) {
                            _object.setVertices0((UInt32)(j+1), _object.getVertices0((UInt32)j));
                        }
                        _object.setVertices0((UInt32)i, removed); throw new OutOfMemoryException();
                    }
                    return true;
                }
            }
            return false;
        }
        public int Count {
            get { return (int)_object.getVertices0Count(); }
        }
        public Boolean IsReadOnly {
            get { return false; }
        }
        /// <summary>
        /// Linear scan that returns the first matching index, or -1 when the list is empty or
        /// nothing matches; Contains depends on that -1.
        /// </summary>
        public int IndexOf(PickablePosition item) { // Object identity based.
            int length = (int)_object.getVertices0Count();
            for (int i = 0; i < length; i++) {
                if (object.ReferenceEquals(item, _object.getVertices0((UInt32)i))) {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Grows the count before shifting, so the slot at the old count exists when the last
        /// element moves into it.
        /// </summary>
        public void Insert(int index, PickablePosition item) {
            UInt32 count = _object.getVertices0Count();
            _object.setVertices0Count(count+1);
            if (_object.getVertices0Count() == count) throw new OutOfMemoryException();
            // Shifting runs from the end toward index so that no element is overwritten before it
            // moves; with count 3 and index 1, slot 3 takes slot 2, slot 2 takes slot 1, and then
            // slot 1 receives the item.
            for (int i = (int)count - 1; i >= index; i--) {
                _object.setVertices0((UInt32)(i+1), _object.getVertices0((UInt32)i));
            }
            _object.setVertices0((UInt32)index, item);
        }
        /// <summary>
        /// Unlike Remove, this checks the index against the current count first and throws
        /// ArgumentOutOfRangeException for negative or too-large values.
        /// </summary>
        public void RemoveAt(int index) {
            int count = (int)_object.getVertices0Count();
            if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
            // Removes the slot at index by shifting the tail down one place.
            PickablePosition removed = _object.getVertices0((UInt32)index);
            for (int j = index; j < count; j++) {
                _object.setVertices0((UInt32)j, j == count - 1 ? null : _object.getVertices0((UInt32)(j+1)));
            }
            _object.setVertices0Count((UInt32)(count-1));
            // Rollback trace with count 4 and index 1: after the shift the slots hold a, c, d,
            // null; the loop makes them a, c, c, d, and restoring slot 1 gives a, b, c, d again.
            if (_object.getVertices0Count() == (UInt32)count) {
                for (int j = count - 1; j > index; j--) {
                    _object.setVertices0((UInt32)j, _object.getVertices0((UInt32)(j-1)));
                }
                _object.setVertices0((UInt32)index, removed); throw new OutOfMemoryException();
            }
        }
        /// <summary>
        /// Both accessors check the index against the count read on each call, so a range error is
        /// raised before any internal call.
        /// </summary>
        public PickablePosition this[int index] {
            get {
                int count = (int)_object.getVertices0Count();
                if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                return _object.getVertices0((UInt32)index);
            }
            set {
                int count = (int)_object.getVertices0Count();
                if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                _object.setVertices0((UInt32)index, value);
            }
        }
    }
    /// <summary>
    /// Same IList view as the first vertex wrapper, bound to the second vertex array's indexed and
    /// count internal calls.
    /// </summary>
    public class WrappedArrayContainer_Vertices1 : IList<PickablePosition> {
        private ExtraLinkBoundaryHandle _object = null;

        public WrappedArrayContainer_Vertices1(ExtraLinkBoundaryHandle v) {
            _object = v;
        }

        /// <summary>
        /// Reads the count once, so indices added or removed during iteration are not taken into
        /// account.
        /// </summary>
        public IEnumerator<PickablePosition> GetEnumerator() {
            int count = (int)_object.getVertices1Count();
            for (int i = 0; i < count; ++i) {
                yield return _object.getVertices1((UInt32)i);
            }
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
        /// <summary>
        /// The count is grown and read back before the new slot is written, so a failed resize
        /// throws without touching the elements.
        /// </summary>
        public void Add(PickablePosition item) {
            UInt32 count = _object.getVertices1Count();
            _object.setVertices1Count(count+1);
            if (_object.getVertices1Count() == count) throw new OutOfMemoryException();
            _object.setVertices1(count, item);
        }
        public void Clear() {
            UInt32 count = _object.getVertices1Count();
            // Clearing only sets the count; the element slots themselves are not nulled first.
            _object.setVertices1Count(0);
            if (count != 0 && _object.getVertices1Count() == count) throw new OutOfMemoryException();
        }
        public Boolean Contains(PickablePosition item) {
            return IndexOf(item) != -1;
        }
        /// <summary>
        /// The copy starts at arrayIndex in dst and runs for the current count of the second vertex
        /// array.
        /// </summary>
        public void CopyTo(PickablePosition[] dst, int arrayIndex) {
            int dstOffset = 0;
            int length = (int)_object.getVertices1Count();
            for (int i = 0; i < length; i++) {
                dst[arrayIndex+dstOffset] = _object.getVertices1((UInt32)i);
                dstOffset++;
            }
        }
        /// <summary>
        /// Removal is by reference and the method returns false when no element matched.
        /// </summary>
        public Boolean Remove(PickablePosition item) { // Object identity based.
            UInt32 count = _object.getVertices1Count();
            for (int i = 0; i < count; i++) {
                if (object.ReferenceEquals(item, _object.getVertices1((UInt32)i))) {
                    PickablePosition removed = item;
                    // The last slot is set to null before the count drops, so no stale reference
                    // is left past the new end.
                    for (int j = i; j < count; j++) {
                        _object.setVertices1((UInt32)j, j == count - 1 ? null : _object.getVertices1((UInt32)(j+1)));
                    }
                    _object.setVertices1Count(count-1);
                    // If the count did not shrink, the shifted elements are moved back up one
                    // place and the matched item is put back at index i before the exception is
                    // thrown.
                    if (_object.getVertices1Count() == count) {
                        for (int j = (int)count - 2; j >= i; j--) {
                            _object.setVertices1((UInt32)(j+1), _object.getVertices1((UInt32)j));
                        }
                        _object.setVertices1((UInt32)i, removed); throw new OutOfMemoryException();
                    }
                    return true;
                }
            }
            return false;
        }
        public int Count {
            get { return (int)_object.getVertices1Count(); }
        }
        public Boolean IsReadOnly {
            get { return false; }
        }
        /// <summary>
        /// Returns the first index holding this exact object, or -1; Contains is built on this
        /// result.
        /// </summary>
        public int IndexOf(PickablePosition item) { // Object identity based.
            int length = (int)_object.getVertices1Count();
            for (int i = 0; i < length; i++) {
                if (object.ReferenceEquals(item, _object.getVertices1((UInt32)i))) {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Same order as the first vertex Insert: grow, check that the count changed, shift the
        /// tail up from the end, then write at index.
        /// </summary>
        public void Insert(int index, PickablePosition item) {
            UInt32 count = _object.getVertices1Count();
            _object.setVertices1Count(count+1);
            if (_object.getVertices1Count() == count) throw new OutOfMemoryException();
            for (int i = (int)count - 1; i >= index; i--) {
                _object.setVertices1((UInt32)(i+1), _object.getVertices1((UInt32)i));
            }
            _object.setVertices1((UInt32)index, item);
        }
        /// <summary>
        /// Range is checked against the count before anything moves, so an invalid index changes
        /// nothing.
        /// </summary>
        public void RemoveAt(int index) {
            int count = (int)_object.getVertices1Count();
            if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
            // Removes the slot at index by shifting the tail down one place.
            PickablePosition removed = _object.getVertices1((UInt32)index);
            for (int j = index; j < count; j++) {
                _object.setVertices1((UInt32)j, j == count - 1 ? null : _object.getVertices1((UInt32)(j+1)));
            }
            _object.setVertices1Count((UInt32)(count-1));
            // Restores the element order and the removed value when the native count did not
            // shrink, then throws.
            if (_object.getVertices1Count() == (UInt32)count) {
                for (int j = count - 1; j > index; j--) {
                    _object.setVertices1((UInt32)j, _object.getVertices1((UInt32)(j-1)));
                }
                _object.setVertices1((UInt32)index, removed); throw new OutOfMemoryException();
            }
        }
        /// <summary>
        /// Bounds are checked against the count on each access; in-range reads and writes go
        /// straight to the indexed internal calls.
        /// </summary>
        public PickablePosition this[int index] {
            get {
                int count = (int)_object.getVertices1Count();
                if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                return _object.getVertices1((UInt32)index);
            }
            set {
                int count = (int)_object.getVertices1Count();
                if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                _object.setVertices1((UInt32)index, value);
            }
        }
    }
    /// <summary>
    /// IList view over the per-link flag array; it has the same resize and rollback steps as the
    /// vertex wrappers but compares values instead of references.
    /// </summary>
    public class WrappedArrayContainer_LinkEnabled : IList<Boolean> {
        private ExtraLinkBoundaryHandle _object = null;

        public WrappedArrayContainer_LinkEnabled(ExtraLinkBoundaryHandle v) {
            _object = v;
        }

        public IEnumerator<Boolean> GetEnumerator() {
            int count = (int)_object.getLinkEnabledCount();
            for (int i = 0; i < count; ++i) {
                yield return _object.getLinkEnabled((UInt32)i);
            }
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
        /// <summary>
        /// The new count is checked before the flag is written, so a failed grow stores nothing.
        /// </summary>
        public void Add(Boolean item) {
            UInt32 count = _object.getLinkEnabledCount();
            _object.setLinkEnabledCount(count+1);
            if (_object.getLinkEnabledCount() == count) throw new OutOfMemoryException();
            _object.setLinkEnabled(count, item);
        }
        public void Clear() {
            UInt32 count = _object.getLinkEnabledCount();
            _object.setLinkEnabledCount(0);
            if (count != 0 && _object.getLinkEnabledCount() == count) throw new OutOfMemoryException();
        }
        /// <summary>
        /// Object.Equals compares the boxed flags by value, so this is true whenever any slot holds
        /// the same bool.
        /// </summary>
        public Boolean Contains(Boolean item) {
            return IndexOf(item) != -1;
        }
        public void CopyTo(Boolean[] dst, int arrayIndex) {
            int dstOffset = 0;
            int length = (int)_object.getLinkEnabledCount();
            for (int i = 0; i < length; i++) {
                dst[arrayIndex+dstOffset] = _object.getLinkEnabled((UInt32)i);
                dstOffset++;
            }
        }
        /// <summary>
        /// Matches by value, so the first slot with the same flag is removed. The method returns
        /// false when no slot matched.
        /// </summary>
        public Boolean Remove(Boolean item) {
            UInt32 count = _object.getLinkEnabledCount();
            for (int i = 0; i < count; i++) {
                if (Object.Equals(item, _object.getLinkEnabled((UInt32)i))) {
                    Boolean removed = item;
                    for (int j = i; j < count; j++) {
                        // The bool version writes false into the vacated last slot where the
                        // vertex version writes null; for example, removing false from true,
                        // false, true gives true, true, false, and then the count becomes 2.
                        _object.setLinkEnabled((UInt32)j, j != count - 1 && _object.getLinkEnabled((UInt32)(j+1)));
                    }
                    _object.setLinkEnabledCount(count-1);
                    // On a failed shrink the flags are moved back up and the matched value is
                    // restored at i; because it equals the original by value, the array ends up
                    // unchanged.
                    if (_object.getLinkEnabledCount() == count) {
                        for (int j = (int)count - 2; j >= i; j--) {
                            _object.setLinkEnabled((UInt32)(j+1), _object.getLinkEnabled((UInt32)j));
                        }
                        _object.setLinkEnabled((UInt32)i, removed); throw new OutOfMemoryException();
                    }
                    return true;
                }
            }
            return false;
        }
        public int Count {
            get { return (int)_object.getLinkEnabledCount(); }
        }
        public Boolean IsReadOnly {
            get { return false; }
        }
        /// <summary>
        /// Returns the first slot whose flag equals item, so with several equal flags only the
        /// lowest index is reported.
        /// </summary>
        public int IndexOf(Boolean item) {
            int length = (int)_object.getLinkEnabledCount();
            for (int i = 0; i < length; i++) {
                if (Object.Equals(item, _object.getLinkEnabled((UInt32)i))) {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Growing first means the flag at the old last index has a slot to move into as the tail
        /// shifts up.
        /// </summary>
        public void Insert(int index, Boolean item) {
            UInt32 count = _object.getLinkEnabledCount();
            _object.setLinkEnabledCount(count+1);
            if (_object.getLinkEnabledCount() == count) throw new OutOfMemoryException();
            for (int i = (int)count - 1; i >= index; i--) {
                _object.setLinkEnabled((UInt32)(i+1), _object.getLinkEnabled((UInt32)i));
            }
            _object.setLinkEnabled((UInt32)index, item);
        }
        /// <summary>
        /// Throws ArgumentOutOfRangeException before reading when index is negative or not less
        /// than the count.
        /// </summary>
        public void RemoveAt(int index) {
            int count = (int)_object.getLinkEnabledCount();
            if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
            // Removes the slot at index by shifting the tail down one place.
            Boolean removed = _object.getLinkEnabled((UInt32)index);
            for (int j = index; j < count; j++) {
                // Each slot takes its right neighbour's flag, and the final slot is set to false
                // before the count is reduced.
                _object.setLinkEnabled((UInt32)j, j != count - 1 && _object.getLinkEnabled((UInt32)(j+1)));
            }
            _object.setLinkEnabledCount((UInt32)(count-1));
            // A count that stayed the same means the shrink failed, so the loop below shifts the
            // flags back and restores the removed one before throwing.
            if (_object.getLinkEnabledCount() == (UInt32)count) {
                for (int j = count - 1; j > index; j--) {
                    _object.setLinkEnabled((UInt32)j, _object.getLinkEnabled((UInt32)(j-1)));
                }
                _object.setLinkEnabled((UInt32)index, removed); throw new OutOfMemoryException();
            }
        }
        /// <summary>
        /// Accessors check index against the live count on every call, then forward to the indexed
        /// flag calls.
        /// </summary>
        public Boolean this[int index] {
            get {
                int count = (int)_object.getLinkEnabledCount();
                if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                return _object.getLinkEnabled((UInt32)index);
            }
            set {
                int count = (int)_object.getLinkEnabledCount();
                if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                _object.setLinkEnabled((UInt32)index, value);
            }
        }
    }
}
}
