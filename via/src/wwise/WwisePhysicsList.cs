/*
 * Exposes a runtime-implemented list object that holds three indexed arrays of physics-related
 * parameter objects, and adapts each array to IList<T> through a nested container class. The
 * extern methods do the storage work inside the runtime. Each container keeps only a reference to
 * its owning list and reads the native count afresh on every call, so containers from separate
 * property accesses see the same data. Growth and shrinking go through the count setters, after
 * which the containers read the count back and treat an unchanged value as a failed resize,
 * throwing OutOfMemoryException. Removals shift entries down before shrinking and undo the shift
 * if the shrink fails.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;

using via;
using via.attribute;

namespace via.wwise {
    /// <summary>
    /// Abstract, with only a protected constructor, so instances come from derived types. The
    /// lifecycle overrides and every other extern member are implemented within the runtime, not in
    /// C#.
    /// </summary>
    [NativeType]
    public abstract class WwisePhysicsList : Wwise {
        /// <summary>
        /// None of the containers below call this; their writes go through setBodyMaterial.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void copyBodyMaterial(ulong index, WwiseBodyMaterialParam body_material_param_ptr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void copyPhysicsParam(ulong index, WwisePhysicsParam physics_param_ptr);
        /// <summary>
        /// The BodyMaterial container calls this only with indices below a count it has just read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]        [Obsolete("method via::wwise::WwisePhysicsList::getBodyMaterial() is deprecated. use wrapped property via::wwise.WwisePhysicsList.BodyMaterial instead.")]
        public extern WwiseBodyMaterialParam getBodyMaterial(ulong index);
        /// <summary>
        /// Read at the start of every BodyMaterial container operation, where the ulong result is
        /// cast to int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getBodyMaterialCount();
        [MethodImpl(MethodImplOptions.InternalCall)]        [Obsolete("method via::wwise::WwisePhysicsList::getPhysicsParam() is deprecated. use wrapped property via::wwise.WwisePhysicsList.PhysicsParam instead.")]
        public extern WwisePhysicsParam getPhysicsParam(ulong index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getPhysicsParamCount();
        [MethodImpl(MethodImplOptions.InternalCall)]        [Obsolete("method via::wwise::WwisePhysicsList::getPhysicsValues() is deprecated. use wrapped property via::wwise.WwisePhysicsList.PhysicsValues instead.")]
        public extern WwisePhysicsValues getPhysicsValues(ulong index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getPhysicsValuesCount();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void onUnload();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void reset();
        [MethodImpl(MethodImplOptions.InternalCall)]        [Obsolete("method via::wwise::WwisePhysicsList::setBodyMaterial() is deprecated. use wrapped property via::wwise.WwisePhysicsList.BodyMaterial instead.")]
        public extern void setBodyMaterial(ulong index, WwiseBodyMaterialParam body_material_param_ptr);
        /// <summary>
        /// The BodyMaterial container calls this with count + 1 for Add and Insert, count - 1 for
        /// removals and 0 for Clear. It then reads the count back to detect a resize that did not
        /// happen.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setBodyMaterialCount(ulong count);
        [MethodImpl(MethodImplOptions.InternalCall)]        [Obsolete("method via::wwise::WwisePhysicsList::setPhysicsParam() is deprecated. use wrapped property via::wwise.WwisePhysicsList.PhysicsParam instead.")]
        public extern void setPhysicsParam(ulong index, WwisePhysicsParam physics_param_ptr);
        /// <summary>
        /// Resized the same way as the body-material array, by the PhysicsParam container.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setPhysicsParamCount(ulong count);
        [MethodImpl(MethodImplOptions.InternalCall)]        [Obsolete("method via::wwise::WwisePhysicsList::setPhysicsValues() is deprecated. use wrapped property via::wwise.WwisePhysicsList.PhysicsValues instead.")]
        public extern void setPhysicsValues(ulong index, WwisePhysicsValues physics_Values_ptr);
        /// <summary>
        /// Resized the same way, by the PhysicsValues container.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setPhysicsValuesCount(ulong count);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void start();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void update();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void updateFriction(vec3 position, uint body_id, float mass, float friction_factor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void updateVelocity(vec3 position, uint body_id, float mass, float linear_velocity, float angular_velocity);

        protected WwisePhysicsList() {
        }

        /// <summary>
        /// Builds a new container on every access. The container caches nothing, so several
        /// containers can wrap the same list, and each one sees changes made through the others.
        /// </summary>
        public WrappedArrayContainer_PhysicsValues PhysicsValues { get { return new WrappedArrayContainer_PhysicsValues(this); } }
        /// <summary>
        /// IList view over the physics-values array of one list. Every member forwards to
        /// getPhysicsValues, setPhysicsValues and the two count methods.
        /// </summary>
        public class WrappedArrayContainer_PhysicsValues : System.Collections.Generic.IList<WwisePhysicsValues> {
            /// <summary>
            /// The list whose native array this container reads and writes. It is set once by the
            /// constructor and never reassigned.
            /// </summary>
            WwisePhysicsList _object;
            public WrappedArrayContainer_PhysicsValues(WwisePhysicsList v) {
                _object = v;
            }

            
            /// <summary>
            /// Iterator methods run lazily, so the count is read on the first MoveNext, not when
            /// GetEnumerator is called. The loop bound is then fixed, so entries appended during
            /// enumeration are not visited.
            /// </summary>
            public IEnumerator<WwisePhysicsValues> GetEnumerator() {
                int length = (int)_object.getPhysicsValuesCount();
                for (int i = 0; i < length; i++) {
                    yield return _object.getPhysicsValues((ulong)i);
                }
            }

            /// <summary>
            /// The non-generic enumerator forwards to the generic iterator, so both interfaces
            /// yield the same sequence.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            /// <summary>
            /// Grows first and writes second. With a count of 2, the count is set to 3 and the item
            /// is stored at index 2. If the count still reads 2, the item is never written.
            /// </summary>
            public void Add(WwisePhysicsValues item) {
                int length = (int)_object.getPhysicsValuesCount();
                _object.setPhysicsValuesCount((ulong)(length + 1));
                if ((int)_object.getPhysicsValuesCount() == length)
                    throw new System.OutOfMemoryException();
                _object.setPhysicsValues((ulong)length, item);
            }

            /// <summary>
            /// Sets the count straight to 0 instead of removing entries one at a time. The
            /// prevLength != 0 test keeps an already empty list from counting as a failed resize,
            /// since its count rightly stays 0.
            /// </summary>
            public void Clear() {
                int prevLength = (int)_object.getPhysicsValuesCount();
                _object.setPhysicsValuesCount(0);
                if (prevLength != 0 && (int)_object.getPhysicsValuesCount() == prevLength)
                    throw new System.OutOfMemoryException();
            }

            /// <summary>
            /// Shares IndexOf's reference matching, so a null item is found when some slot holds
            /// null.
            /// </summary>
            public bool Contains(WwisePhysicsValues item) {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// Copies every entry in order into dst, starting at arrayIndex. Each write is an
            /// ordinary array store, so a destination that runs out of room throws
            /// IndexOutOfRangeException after the earlier slots are filled.
            /// </summary>
            public void CopyTo(WwisePhysicsValues[] dst, int arrayIndex) {
                int i = 0;
                int length = (int)_object.getPhysicsValuesCount();
                for (int j = 0; j < length; j++, i++)
                    dst[arrayIndex + i] = _object.getPhysicsValues((ulong)j);
            }

            /// <summary>
            /// Matching is by reference, never by value equality, and only the first match is
            /// removed. When nothing matches the method returns false.
            /// </summary>
            public bool Remove(WwisePhysicsValues item) {
                int length = (int)_object.getPhysicsValuesCount();
                for (int i = 0; i < length; i++) {
                    if ((object)item == (object)_object.getPhysicsValues((ulong)i)) {
                        // The matched item is kept in tmp because the shift below overwrites slot
                        // i, and the rollback needs it to restore that slot.
                        WwisePhysicsValues tmp = item;
                        // Shift down. For [A,B,C,D] with B at i = 1, this loop leaves
                        // [A,C,D,null], nulling the last slot before the count shrinks.
                        for (int j = i; j < length; j++)
                            _object.setPhysicsValues((ulong)j, (j != (length-1)) ? _object.getPhysicsValues((ulong)(j+1)) : null);

                        // The shrink counts as successful as soon as the count read back differs
                        // from the old length.
                        _object.setPhysicsValuesCount((ulong)(length - 1));
                        if ((int)_object.getPhysicsValuesCount() != length)
                            return true;

                        // Rollback after a failed shrink. Walking down from length - 2 turns
                        // [A,C,D,null] into [A,C,C,D], then slot i gets B back, giving [A,B,C,D]
                        // before the exception.
                        for (int j = length - 2; j >= i; j--)
                            _object.setPhysicsValues((ulong)(j+1), _object.getPhysicsValues((ulong)j));
                        _object.setPhysicsValues((ulong)i, tmp);
                        throw new System.OutOfMemoryException();
                    }
                }
                return false;
            }

            /// <summary>
            /// A live read on every access, so it reflects changes made through other containers or
            /// the extern setters.
            /// </summary>
            public int Count {
                get { return (int)_object.getPhysicsValuesCount(); }
            }

            /// <summary>
            /// Always false, since every mutating member is implemented by forwarding to the native
            /// setters.
            /// </summary>
            public bool IsReadOnly {
                get { return false; }
            }

            /// <summary>
            /// The object casts bypass any == operator the element type might define, so only
            /// reference identity counts. It returns the first matching index, or -1.
            /// </summary>
            public int IndexOf(WwisePhysicsValues item) {
                int length = (int)_object.getPhysicsValuesCount();
                for (int i = 0; i < length; i++) {
                    if ((object)item == (object)_object.getPhysicsValues((ulong)i))
                        return i;
                }
                return -1;
            }

            /// <summary>
            /// Example: [A,B,C] with Insert(1, X) grows to four slots, copies C to 3 and B to 2,
            /// then stores X at 1, giving [A,X,B,C]. With index equal to the length, the loop does
            /// not run and the item lands at the end, as in Add.
            /// </summary>
            public void Insert(int index, WwisePhysicsValues item) {
                int length = (int)_object.getPhysicsValuesCount();
                _object.setPhysicsValuesCount((ulong)(length + 1));
                if ((int)_object.getPhysicsValuesCount() == length)
                    throw new System.OutOfMemoryException();

                // The shift runs downward from the last entry, so each slot is read before it is
                // overwritten.
                for (int i = length - 1; i >= index; i--)
                    _object.setPhysicsValues((ulong)(i + 1), _object.getPhysicsValues((ulong)i));
                _object.setPhysicsValues((ulong)(index), item);
            }

            /// <summary>
            /// Unlike Remove, this rejects a bad index before touching the array, and it finds its
            /// target by position instead of by search.
            /// </summary>
            public void RemoveAt(int index) {
                int length = (int)_object.getPhysicsValuesCount();
                if (index < 0 || index >= length)
                    throw new ArgumentOutOfRangeException();
                // This removes the slot at index itself, even if that object also sits at an
                // earlier index.
                WwisePhysicsValues tmp = _object.getPhysicsValues((ulong)(index));
                for (int j = index; j < length; j++)
                    _object.setPhysicsValues((ulong)j, (j != (length-1)) ? _object.getPhysicsValues((ulong)(j+1)) : null);

                // Same shrink-then-verify as Remove. If the count does not change, tmp lets the
                // rollback put the removed entry back at index before throwing.
                _object.setPhysicsValuesCount((ulong)(length - 1));
                if ((int)_object.getPhysicsValuesCount() != length)
                    return;

                for (int j = length - 2; j >= index; j--)
                    _object.setPhysicsValues((ulong)(j+1), _object.getPhysicsValues((ulong)j));
                _object.setPhysicsValues((ulong)index, tmp);
                throw new System.OutOfMemoryException();
            }

            /// <summary>
            /// Both accessors re-read the count and reject indices outside 0 to Count - 1 before
            /// forwarding. The setter replaces a slot and never changes the count.
            /// </summary>
            public WwisePhysicsValues this[int index] {
                get {
                    int length = (int)_object.getPhysicsValuesCount();
                    if (index < 0 || index >= length)
                        throw new ArgumentOutOfRangeException();
                    return _object.getPhysicsValues((ulong)(index));
                }
                set {
                    int length = (int)_object.getPhysicsValuesCount();
                    if (index < 0 || index >= length)
                        throw new ArgumentOutOfRangeException();
                    _object.setPhysicsValues((ulong)(index), value);
                }
            }
        }
        /// <summary>
        /// Like PhysicsValues, this returns a new stateless container per access, backed here by
        /// the physics-param extern methods.
        /// </summary>
        public WrappedArrayContainer_PhysicsParam PhysicsParam { get { return new WrappedArrayContainer_PhysicsParam(this); } }
        /// <summary>
        /// Mirrors the PhysicsValues container step for step; only the extern calls it forwards to
        /// differ.
        /// </summary>
        public class WrappedArrayContainer_PhysicsParam : System.Collections.Generic.IList<WwisePhysicsParam> {
            WwisePhysicsList _object;
            public WrappedArrayContainer_PhysicsParam(WwisePhysicsList v) {
                _object = v;
            }

            
            /// <summary>
            /// The bound is fixed when the first MoveNext reads the count.
            /// </summary>
            public IEnumerator<WwisePhysicsParam> GetEnumerator() {
                int length = (int)_object.getPhysicsParamCount();
                for (int i = 0; i < length; i++) {
                    yield return _object.getPhysicsParam((ulong)i);
                }
            }

            IEnumerator IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            /// <summary>
            /// Grows to count + 1, checks that the count actually moved, then writes at the old
            /// length.
            /// </summary>
            public void Add(WwisePhysicsParam item) {
                int length = (int)_object.getPhysicsParamCount();
                _object.setPhysicsParamCount((ulong)(length + 1));
                if ((int)_object.getPhysicsParamCount() == length)
                    throw new System.OutOfMemoryException();
                _object.setPhysicsParam((ulong)length, item);
            }

            /// <summary>
            /// An empty list is excluded from the failure check because its count stays 0 even on
            /// success.
            /// </summary>
            public void Clear() {
                int prevLength = (int)_object.getPhysicsParamCount();
                _object.setPhysicsParamCount(0);
                if (prevLength != 0 && (int)_object.getPhysicsParamCount() == prevLength)
                    throw new System.OutOfMemoryException();
            }

            public bool Contains(WwisePhysicsParam item) {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// Copies entries 0 to Count - 1 into dst at arrayIndex onward, in order.
            /// </summary>
            public void CopyTo(WwisePhysicsParam[] dst, int arrayIndex) {
                int i = 0;
                int length = (int)_object.getPhysicsParamCount();
                for (int j = 0; j < length; j++, i++)
                    dst[arrayIndex + i] = _object.getPhysicsParam((ulong)j);
            }

            /// <summary>
            /// Removes only the first reference match and returns false when nothing matched. A
            /// failed shrink undoes the shift and throws.
            /// </summary>
            public bool Remove(WwisePhysicsParam item) {
                int length = (int)_object.getPhysicsParamCount();
                for (int i = 0; i < length; i++) {
                    if ((object)item == (object)_object.getPhysicsParam((ulong)i)) {
                        // Saved because the shift overwrites slot i and a failed shrink must
                        // restore it.
                        WwisePhysicsParam tmp = item;
                        // Example with [P,Q,R] and P at i = 0: the slots become [Q,R,null], and
                        // then the count is set to 2.
                        for (int j = i; j < length; j++)
                            _object.setPhysicsParam((ulong)j, (j != (length-1)) ? _object.getPhysicsParam((ulong)(j+1)) : null);

                        _object.setPhysicsParamCount((ulong)(length - 1));
                        if ((int)_object.getPhysicsParamCount() != length)
                            return true;

                        // Undoing that example: slot 2 gets R, slot 1 gets Q, and slot 0 gets P
                        // back, restoring [P,Q,R].
                        for (int j = length - 2; j >= i; j--)
                            _object.setPhysicsParam((ulong)(j+1), _object.getPhysicsParam((ulong)j));
                        _object.setPhysicsParam((ulong)i, tmp);
                        throw new System.OutOfMemoryException();
                    }
                }
                return false;
            }

            public int Count {
                get { return (int)_object.getPhysicsParamCount(); }
            }

            public bool IsReadOnly {
                get { return false; }
            }

            /// <summary>
            /// Linear scan by reference identity. Duplicates report only their lowest index.
            /// </summary>
            public int IndexOf(WwisePhysicsParam item) {
                int length = (int)_object.getPhysicsParamCount();
                for (int i = 0; i < length; i++) {
                    if ((object)item == (object)_object.getPhysicsParam((ulong)i))
                        return i;
                }
                return -1;
            }

            /// <summary>
            /// Grows by one before shifting, so slot length exists when the first move writes into
            /// it.
            /// </summary>
            public void Insert(int index, WwisePhysicsParam item) {
                int length = (int)_object.getPhysicsParamCount();
                _object.setPhysicsParamCount((ulong)(length + 1));
                if ((int)_object.getPhysicsParamCount() == length)
                    throw new System.OutOfMemoryException();

                for (int i = length - 1; i >= index; i--)
                    _object.setPhysicsParam((ulong)(i + 1), _object.getPhysicsParam((ulong)i));
                _object.setPhysicsParam((ulong)(index), item);
            }

            /// <summary>
            /// Removes the slot at index itself, even when an earlier slot holds the same reference.
            /// </summary>
            public void RemoveAt(int index) {
                int length = (int)_object.getPhysicsParamCount();
                if (index < 0 || index >= length)
                    throw new ArgumentOutOfRangeException();
                // Read before the shift, so the rollback can put this entry back at index.
                WwisePhysicsParam tmp = _object.getPhysicsParam((ulong)(index));
                for (int j = index; j < length; j++)
                    _object.setPhysicsParam((ulong)j, (j != (length-1)) ? _object.getPhysicsParam((ulong)(j+1)) : null);

                // Any change in the count counts as success; otherwise the shift is undone and
                // OutOfMemoryException follows.
                _object.setPhysicsParamCount((ulong)(length - 1));
                if ((int)_object.getPhysicsParamCount() != length)
                    return;

                for (int j = length - 2; j >= index; j--)
                    _object.setPhysicsParam((ulong)(j+1), _object.getPhysicsParam((ulong)j));
                _object.setPhysicsParam((ulong)index, tmp);
                throw new System.OutOfMemoryException();
            }

            /// <summary>
            /// The index is checked against the live count on both get and set.
            /// </summary>
            public WwisePhysicsParam this[int index] {
                get {
                    int length = (int)_object.getPhysicsParamCount();
                    if (index < 0 || index >= length)
                        throw new ArgumentOutOfRangeException();
                    return _object.getPhysicsParam((ulong)(index));
                }
                set {
                    int length = (int)_object.getPhysicsParamCount();
                    if (index < 0 || index >= length)
                        throw new ArgumentOutOfRangeException();
                    _object.setPhysicsParam((ulong)(index), value);
                }
            }
        }
        /// <summary>
        /// Returns a new container per access over the body-material array.
        /// </summary>
        public WrappedArrayContainer_BodyMaterial BodyMaterial { get { return new WrappedArrayContainer_BodyMaterial(this); } }
        /// <summary>
        /// Same IList algorithms as the other two containers, built on getBodyMaterial,
        /// setBodyMaterial and the body-material count methods.
        /// </summary>
        public class WrappedArrayContainer_BodyMaterial : System.Collections.Generic.IList<WwiseBodyMaterialParam> {
            WwisePhysicsList _object;
            public WrappedArrayContainer_BodyMaterial(WwisePhysicsList v) {
                _object = v;
            }

            
            /// <summary>
            /// The count is read on the first MoveNext and not re-read while iterating.
            /// </summary>
            public IEnumerator<WwiseBodyMaterialParam> GetEnumerator() {
                int length = (int)_object.getBodyMaterialCount();
                for (int i = 0; i < length; i++) {
                    yield return _object.getBodyMaterial((ulong)i);
                }
            }

            IEnumerator IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            /// <summary>
            /// Example: a count of 5 becomes 6, and the item goes into slot 5.
            /// </summary>
            public void Add(WwiseBodyMaterialParam item) {
                int length = (int)_object.getBodyMaterialCount();
                _object.setBodyMaterialCount((ulong)(length + 1));
                if ((int)_object.getBodyMaterialCount() == length)
                    throw new System.OutOfMemoryException();
                _object.setBodyMaterial((ulong)length, item);
            }

            /// <summary>
            /// Shrinks straight to zero; an unchanged count is an error only when the list was not
            /// already empty.
            /// </summary>
            public void Clear() {
                int prevLength = (int)_object.getBodyMaterialCount();
                _object.setBodyMaterialCount(0);
                if (prevLength != 0 && (int)_object.getBodyMaterialCount() == prevLength)
                    throw new System.OutOfMemoryException();
            }

            public bool Contains(WwiseBodyMaterialParam item) {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// Writes Count entries starting at dst[arrayIndex].
            /// </summary>
            public void CopyTo(WwiseBodyMaterialParam[] dst, int arrayIndex) {
                int i = 0;
                int length = (int)_object.getBodyMaterialCount();
                for (int j = 0; j < length; j++, i++)
                    dst[arrayIndex + i] = _object.getBodyMaterial((ulong)j);
            }

            /// <summary>
            /// Matching is by reference, and false is returned when nothing matches. If the native
            /// count does not drop, the tail is restored and OutOfMemoryException is thrown.
            /// </summary>
            public bool Remove(WwiseBodyMaterialParam item) {
                int length = (int)_object.getBodyMaterialCount();
                for (int i = 0; i < length; i++) {
                    if ((object)item == (object)_object.getBodyMaterial((ulong)i)) {
                        // Held so that a failed shrink can restore slot i after the shift.
                        WwiseBodyMaterialParam tmp = item;
                        // Each entry after i moves down one slot, and the final slot is set to
                        // null.
                        for (int j = i; j < length; j++)
                            _object.setBodyMaterial((ulong)j, (j != (length-1)) ? _object.getBodyMaterial((ulong)(j+1)) : null);

                        _object.setBodyMaterialCount((ulong)(length - 1));
                        if ((int)_object.getBodyMaterialCount() != length)
                            return true;

                        // Rebuilds the original order from the top down, then restores slot i from
                        // tmp.
                        for (int j = length - 2; j >= i; j--)
                            _object.setBodyMaterial((ulong)(j+1), _object.getBodyMaterial((ulong)j));
                        _object.setBodyMaterial((ulong)i, tmp);
                        throw new System.OutOfMemoryException();
                    }
                }
                return false;
            }

            public int Count {
                get { return (int)_object.getBodyMaterialCount(); }
            }

            public bool IsReadOnly {
                get { return false; }
            }

            /// <summary>
            /// Reference comparison through object, returning the first hit or -1.
            /// </summary>
            public int IndexOf(WwiseBodyMaterialParam item) {
                int length = (int)_object.getBodyMaterialCount();
                for (int i = 0; i < length; i++) {
                    if ((object)item == (object)_object.getBodyMaterial((ulong)i))
                        return i;
                }
                return -1;
            }

            /// <summary>
            /// The count must grow before the loop below copies slot length - 1 into slot length.
            /// </summary>
            public void Insert(int index, WwiseBodyMaterialParam item) {
                int length = (int)_object.getBodyMaterialCount();
                _object.setBodyMaterialCount((ulong)(length + 1));
                if ((int)_object.getBodyMaterialCount() == length)
                    throw new System.OutOfMemoryException();

                for (int i = length - 1; i >= index; i--)
                    _object.setBodyMaterial((ulong)(i + 1), _object.getBodyMaterial((ulong)i));
                _object.setBodyMaterial((ulong)(index), item);
            }

            /// <summary>
            /// The entry at index itself is removed, even with a duplicate reference earlier in the list.
            /// </summary>
            public void RemoveAt(int index) {
                int length = (int)_object.getBodyMaterialCount();
                if (index < 0 || index >= length)
                    throw new ArgumentOutOfRangeException();
                // Kept so the rollback can return this entry to index if the shrink fails.
                WwiseBodyMaterialParam tmp = _object.getBodyMaterial((ulong)(index));
                for (int j = index; j < length; j++)
                    _object.setBodyMaterial((ulong)j, (j != (length-1)) ? _object.getBodyMaterial((ulong)(j+1)) : null);

                // If the count changed, the removal stands; otherwise the shift is undone and
                // OutOfMemoryException is thrown.
                _object.setBodyMaterialCount((ulong)(length - 1));
                if ((int)_object.getBodyMaterialCount() != length)
                    return;

                for (int j = length - 2; j >= index; j--)
                    _object.setBodyMaterial((ulong)(j+1), _object.getBodyMaterial((ulong)j));
                _object.setBodyMaterial((ulong)index, tmp);
                throw new System.OutOfMemoryException();
            }

            /// <summary>
            /// Out-of-range indices throw ArgumentOutOfRangeException before any native call.
            /// </summary>
            public WwiseBodyMaterialParam this[int index] {
                get {
                    int length = (int)_object.getBodyMaterialCount();
                    if (index < 0 || index >= length)
                        throw new ArgumentOutOfRangeException();
                    return _object.getBodyMaterial((ulong)(index));
                }
                set {
                    int length = (int)_object.getBodyMaterialCount();
                    if (index < 0 || index >= length)
                        throw new ArgumentOutOfRangeException();
                    _object.setBodyMaterial((ulong)(index), value);
                }
            }
        }
    }
}
