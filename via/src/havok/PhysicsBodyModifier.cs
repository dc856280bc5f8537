/*
 * Gives managed code two IList views over arrays held in native code: body names and target ids.
 * Each array is reached only through runtime-implemented index getters and setters plus a count
 * getter and setter. The nested view classes build the full list contract from those four calls
 * and cache nothing. Operations that change length resize through the count setter and read the
 * count back. An unchanged count is reported as OutOfMemoryException, and the removals put
 * elements back before throwing.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.havok {
    [NativeType]
    public abstract class PhysicsBodyModifier : PhysicsModifier {
        /// <summary>
        /// The BodyName view still calls this despite the obsolete mark. Every read it makes uses
        /// an index below the count it read at the start of that operation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [global::System.Obsolete("method via::havok::PhysicsBodyModifier::getBodyName() is deprecated. use wrapped property via::havok.PhysicsBodyModifier.BodyName instead.")]
        extern public string getBodyName(uint idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public uint getBodyNameCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [global::System.Obsolete("method via::havok::PhysicsBodyModifier::getTargetId() is deprecated. use wrapped property via::havok.PhysicsBodyModifier.TargetId instead.")]
        extern public int getTargetId(uint idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public uint getTargetIdCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [global::System.Obsolete("method via::havok::PhysicsBodyModifier::setBodyName() is deprecated. use wrapped property via::havok.PhysicsBodyModifier.BodyName instead.")]
        extern public void setBodyName(uint idx, string bodyName);

        /// <summary>
        /// The views treat this as a resize request and read the count back afterwards, because a
        /// count that did not move is their only sign that the resize failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setBodyNameCount(uint size);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [global::System.Obsolete("method via::havok::PhysicsBodyModifier::setTargetId() is deprecated. use wrapped property via::havok.PhysicsBodyModifier.TargetId instead.")]
        extern public void setTargetId(uint idx, int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setTargetIdCount(uint size);

        /// <summary>
        /// Both setup overrides are implemented by the runtime, and RagdollControllerModifier
        /// overrides setupRagdoll again with its own runtime implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public override bool setupRagdoll(Ragdoll comp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public override bool setupRigidBody(RigidBody comp);

        protected PhysicsBodyModifier() : base() {}

        /// <summary>
        /// Each read builds a fresh view holding only a reference to this modifier, so two reads
        /// give different objects that see the same native data.
        /// </summary>
        public WrappedArrayContainer_BodyName BodyName { get { return new WrappedArrayContainer_BodyName(this); } }

        public class WrappedArrayContainer_BodyName : global::System.Collections.Generic.IList<string> {
            /// <summary>
            /// The only state is this reference, so the view reflects native changes at once, and
            /// two views of one modifier always agree.
            /// </summary>
            PhysicsBodyModifier _object;

            public WrappedArrayContainer_BodyName(PhysicsBodyModifier v) {
                _object = v;
            }

            /// <summary>
            /// Being an iterator, this reads the count on the first MoveNext, not when called, and
            /// keeps that count for the whole loop; names added during the loop are not visited.
            /// </summary>
            public global::System.Collections.Generic.IEnumerator<string> GetEnumerator() {
                int length = (int)_object.getBodyNameCount();
                for (int i = 0; i < length; ++i)
                    yield return _object.getBodyName((uint)i);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

            /// <summary>
            /// Grows first, then writes: with [a, b], the count goes from 2 to 3 and item lands in
            /// slot 2. If the count still reads 2, the exception is thrown before anything is
            /// written.
            /// </summary>
            public void Add(string item) {
                var count = (int)_object.getBodyNameCount();
                _object.setBodyNameCount((uint)(count + 1));
                if ((int)_object.getBodyNameCount() == count)
                    throw new global::System.OutOfMemoryException();
                _object.setBodyName((uint)count, item);
            }

            /// <summary>
            /// Empties the array by setting the count to zero, with no per-slot writes.
            /// </summary>
            public void Clear() {
                var count = (int)_object.getBodyNameCount();
                _object.setBodyNameCount(0);
                // A list that was already empty keeps its count at zero, which is not a failure.
                if (count != 0 && (int)_object.getBodyNameCount() == count)
                    throw new global::System.OutOfMemoryException();
            }

            public bool Contains(string item) {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// Copies every name in order into dst, starting at arrayIndex, so dst needs Count free
            /// slots from there. A short dst throws IndexOutOfRangeException from the array write
            /// after the earlier slots are filled.
            /// </summary>
            public void CopyTo(string[] dst, int arrayIndex) {
                var j = 0;
                var srcLength = (int)_object.getBodyNameCount();
                for (var i = 0; i < srcLength; i++, j++)
                    dst[arrayIndex + j] = _object.getBodyName((uint)i);
            }

            public bool Remove(string item) {
                var count = (int)_object.getBodyNameCount();
                for (var i = 0; i < count; i++) {
                    // Only the first match is removed, and the result is false when nothing
                    // matched.
                    if (item == _object.getBodyName((uint)i)) {
                        // item equals the stored name under string ==, so keeping item is enough
                        // to restore slot i if shrinking fails.
                        var saved = item;
                        {
                            // Shifts the tail down by one and clears the last slot before
                            // shrinking. Removing b from [a, b, c] gives [a, c, null] at count 3,
                            // then count 2 gives [a, c].
                            for (var j = i; j < count; j++)
                                _object.setBodyName((uint)j, j == count - 1 ? default : _object.getBodyName((uint)(j + 1)));
                        }
                        _object.setBodyNameCount((uint)(count - 1));
                        // Unlike Add, success here is tested as the count having changed.
                        if ((int)_object.getBodyNameCount() != count)
                            return true;
                        {
                            // Undo path: shifting up from the end rebuilds [a, c, c], then slot i
                            // gets b back, which restores [a, b, c] before the exception.
                            for (var j = count - 2; j >= i; j--)
                                _object.setBodyName((uint)j + 1, _object.getBodyName((uint)j));
                        }
                        _object.setBodyName((uint)i, saved);
                        throw new global::System.OutOfMemoryException();
                    }
                }
                return false;
            }

            /// <summary>
            /// Read live from native code on every access and never cached.
            /// </summary>
            public int Count { get { return (int)_object.getBodyNameCount(); } }

            /// <summary>
            /// False because every mutator in this view is implemented, unlike the
            /// controller-strength view, which reports true.
            /// </summary>
            public bool IsReadOnly { get { return false; } }

            /// <summary>
            /// Linear scan using string ==, which compares contents ordinally and case-sensitively.
            /// It returns the first matching index, or -1.
            /// </summary>
            public int IndexOf(string item) {
                var length = (int)_object.getBodyNameCount();
                for (var i = 0; i < length; i++)
                    if (item == _object.getBodyName((uint)i))
                        return i;
                return -1;
            }

            /// <summary>
            /// Grows first, so a failed resize throws with the array untouched. It then moves
            /// elements up from the end so none is overwritten before it is copied. Inserting x at
            /// 0 into [a, b] goes [a, b, ?] to [a, b, b] to [a, a, b] to [x, a, b]. An index equal
            /// to Count skips the loop and appends.
            /// </summary>
            public void Insert(int index, string item) {
                var count = (int)_object.getBodyNameCount();
                _object.setBodyNameCount((uint)(count + 1));
                if ((int)_object.getBodyNameCount() == count)
                    throw new global::System.OutOfMemoryException();
                for (var i = count - 1; i >= index; i--)
                    _object.setBodyName((uint)i + 1, _object.getBodyName((uint)i));
                _object.setBodyName((uint)index, item);
            }

            /// <summary>
            /// Unlike Insert, the index is checked against the live count before anything changes.
            /// </summary>
            public void RemoveAt(int index) {
                var count = (int)_object.getBodyNameCount();
                if (index < 0 || index >= count)
                    throw new global::System.ArgumentOutOfRangeException();
                // Kept so the undo path can put the name back if shrinking fails.
                var removed = _object.getBodyName((uint)(index));
                // Same shift as Remove, with null written into the vacated last slot before the
                // count drops.
                for (int j = index; j < count; j++)
                    _object.setBodyName((uint)(j), j == count - 1 ? null : _object.getBodyName((uint)(j + 1)));
                _object.setBodyNameCount((uint)(count - 1));
                // An unchanged count means the shrink failed; the loop and the restore undo the
                // shift exactly as in Remove.
                if ((int)_object.getBodyNameCount() == count) {
                    for (int j = count - 2; j >= index; j--)
                        _object.setBodyName((uint)(j + 1), _object.getBodyName((uint)(j)));
                    _object.setBodyName((uint)(index), removed);
                    throw new global::System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Both accessors check index against the live count before the cast to uint, so -1
            /// throws ArgumentOutOfRangeException instead of wrapping to 4294967295.
            /// </summary>
            public string this[int index] {
                get {
                    var count = (int)_object.getBodyNameCount();
                    if (index < 0 || index >= count)
                        throw new global::System.ArgumentOutOfRangeException();
                    return _object.getBodyName((uint)index);
                }
                set {
                    var count = (int)_object.getBodyNameCount();
                    if (index < 0 || index >= count)
                        throw new global::System.ArgumentOutOfRangeException();
                    _object.setBodyName((uint)index, value);
                }
            }
        }

        public WrappedArrayContainer_TargetId TargetId { get { return new WrappedArrayContainer_TargetId(this); } }

        /// <summary>
        /// Same rules as the body-name view. Removing a value that is not present returns
        /// false.
        /// </summary>
        public class WrappedArrayContainer_TargetId : global::System.Collections.Generic.IList<int> {
            /// <summary>
            /// Holds only the modifier; nothing is cached between calls.
            /// </summary>
            PhysicsBodyModifier _object;

            public WrappedArrayContainer_TargetId(PhysicsBodyModifier v) {
                _object = v;
            }

            /// <summary>
            /// The count is read once, on the first MoveNext, so a target id added mid-loop is not
            /// visited.
            /// </summary>
            public global::System.Collections.Generic.IEnumerator<int> GetEnumerator() {
                int length = (int)_object.getTargetIdCount();
                for (int i = 0; i < length; ++i)
                    yield return _object.getTargetId((uint)i);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

            /// <summary>
            /// Grows, checks that the count moved, then writes: with [7, 9], Add(4) sets the count
            /// to 3 and writes 4 to slot 2.
            /// </summary>
            public void Add(int item) {
                var count = (int)_object.getTargetIdCount();
                _object.setTargetIdCount((uint)(count + 1));
                if ((int)_object.getTargetIdCount() == count)
                    throw new global::System.OutOfMemoryException();
                _object.setTargetId((uint)count, item);
            }

            public void Clear() {
                var count = (int)_object.getTargetIdCount();
                _object.setTargetIdCount(0);
                if (count != 0 && (int)_object.getTargetIdCount() == count)
                    throw new global::System.OutOfMemoryException();
            }

            public bool Contains(int item) {
                return IndexOf(item) != -1;
            }

            public void CopyTo(int[] dst, int arrayIndex) {
                var j = 0;
                var srcLength = (int)_object.getTargetIdCount();
                for (var i = 0; i < srcLength; i++, j++)
                    dst[arrayIndex + j] = _object.getTargetId((uint)i);
            }

            public bool Remove(int item) {
                var count = (int)_object.getTargetIdCount();
                for (var i = 0; i < count; i++) {
                    if (item == _object.getTargetId((uint)i)) {
                        // Storing item is enough to restore the slot, since it equals the removed
                        // id.
                        var saved = item;
                        {
                            // The shift down writes default, which is 0 for int, to the last slot.
                            // Removing 9 from [7, 9, 4] gives [7, 4, 0], then count 2 gives [7,
                            // 4].
                            for (var j = i; j < count; j++)
                                _object.setTargetId((uint)j, j == count - 1 ? default : _object.getTargetId((uint)(j + 1)));
                        }
                        // Success is a count that changed; otherwise the two steps below rebuild
                        // [7, 9, 4] and throw.
                        _object.setTargetIdCount((uint)(count - 1));
                        if ((int)_object.getTargetIdCount() != count)
                            return true;
                        {
                            for (var j = count - 2; j >= i; j--)
                                _object.setTargetId((uint)j + 1, _object.getTargetId((uint)j));
                        }
                        _object.setTargetId((uint)i, saved);
                        throw new global::System.OutOfMemoryException();
                    }
                }
                return false;
            }

            public int Count { get { return (int)_object.getTargetIdCount(); } }

            public bool IsReadOnly { get { return false; } }

            /// <summary>
            /// Plain integer comparison that returns the first match, so with [5, 5] IndexOf(5) is
            /// 0.
            /// </summary>
            public int IndexOf(int item) {
                var length = (int)_object.getTargetIdCount();
                for (var i = 0; i < length; i++)
                    if (item == _object.getTargetId((uint)i))
                        return i;
                return -1;
            }

            /// <summary>
            /// Resizes before shifting, so a failed grow leaves the ids untouched; an index equal
            /// to Count appends.
            /// </summary>
            public void Insert(int index, int item) {
                var count = (int)_object.getTargetIdCount();
                _object.setTargetIdCount((uint)(count + 1));
                if ((int)_object.getTargetIdCount() == count)
                    throw new global::System.OutOfMemoryException();
                for (var i = count - 1; i >= index; i--)
                    _object.setTargetId((uint)i + 1, _object.getTargetId((uint)i));
                _object.setTargetId((uint)index, item);
            }

            /// <summary>
            /// Checks the index first and keeps the removed id. It then writes 0 into the vacated
            /// last slot and undoes the shift if the count did not drop.
            /// </summary>
            public void RemoveAt(int index) {
                var count = (int)_object.getTargetIdCount();
                if (index < 0 || index >= count)
                    throw new global::System.ArgumentOutOfRangeException();
                var removed = _object.getTargetId((uint)(index));
                for (int j = index; j < count; j++)
                    _object.setTargetId((uint)(j), j == count - 1 ? 0 : _object.getTargetId((uint)(j + 1)));
                _object.setTargetIdCount((uint)(count - 1));
                if ((int)_object.getTargetIdCount() == count) {
                    for (int j = count - 2; j >= index; j--)
                        _object.setTargetId((uint)(j + 1), _object.getTargetId((uint)(j)));
                    _object.setTargetId((uint)(index), removed);
                    throw new global::System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// The getter and setter check against the live count, so an index that was valid
            /// before a removal now throws instead of reaching native code.
            /// </summary>
            public int this[int index] {
                get {
                    var count = (int)_object.getTargetIdCount();
                    if (index < 0 || index >= count)
                        throw new global::System.ArgumentOutOfRangeException();
                    return _object.getTargetId((uint)index);
                }
                set {
                    var count = (int)_object.getTargetIdCount();
                    if (index < 0 || index >= count)
                        throw new global::System.ArgumentOutOfRangeException();
                    _object.setTargetId((uint)index, value);
                }
            }
        }

    }
}
