/*
 * Exposes a native camera animation with three tables: layers, motion banks and active motion
 * banks. Each is reached through raw extern count and index calls, and each is wrapped in an IList
 * that stores nothing and forwards every call to the native object. Only the layer list can be
 * changed. It grows or shrinks the native count first, reads the count back to detect a failed
 * resize, and rolls back its shifts before throwing. The two bank lists are read-only views whose
 * mutators throw. Banks can also be found by id, by id and type, or by a name hash, and the camera
 * can be blended toward a given pose or the previous camera.
 */
namespace via.motion {
    [via.attribute.NativeType]
    public class MotionCamera : Animation {
        /// <summary>
        /// The MotionBank list rejects Add, Insert and Remove, so its size is changed through this
        /// call instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void changeMotionBankSize(uint size);
        /// <summary>
        /// Three lookups follow: by bank id, by bank id plus bank type, and by a uint hash of a
        /// motion-list name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern MotionBank findMotionBank(uint bankId);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern MotionBank findMotionBank(uint bankId, uint bankType);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern MotionBank findMotionBankByNameHash(uint motlistNameHash);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::motion::MotionCamera::getActiveMotionBank() is deprecated. use wrapped property via::motion.MotionCamera.ActiveMotionBank instead.")]
        public extern MotionBank getActiveMotionBank(uint no);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern uint getActiveMotionBankCount();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::motion::MotionCamera::getLayer() is deprecated. use wrapped property via::motion.MotionCamera.Layer instead.")]
        public extern TreeCameraLayer getLayer(int idx);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int getLayerCount();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::motion::MotionCamera::getMotionBank() is deprecated. use wrapped property via::motion.MotionCamera.MotionBank instead.")]
        public extern MotionBank getMotionBank(uint no);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern uint getMotionBankCount();
        /// <summary>
        /// The two overloads take the target pose either as one mat4 world matrix or as a separate
        /// world position and rotation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void interpolate(float interpolation_frame, InterpolationCurve curve, mat4 world_mat);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void interpolate(float interpolation_frame, InterpolationCurve curve, vec3 world_pos, Quaternion world_rot);
        /// <summary>
        /// Takes no target pose, only a frame count and a curve.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void interpolateFromLastCamera(float interpolation_frame, InterpolationCurve curve);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Obsolete("method via::motion::MotionCamera::setLayer() is deprecated. use wrapped property via::motion.MotionCamera.Layer instead.")]
        public extern void setLayer(int idx, TreeCameraLayer layer_ptr);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setLayerCount(int size);

        /// <summary>
        /// TargetBankType is a uint, like the bankType parameter of the two-argument
        /// findMotionBank.
        /// </summary>
        public extern uint TargetBankType { get; set; }
        /// <summary>
        /// Interpolating and InterpolationRate are get-only and can't be assigned from script.
        /// </summary>
        public extern bool Interpolating { get; }
        public extern float InterpolationRate { get; }

        /// <summary>
        /// Each of the three list properties builds a fresh wrapper per access that caches nothing,
        /// so every read goes to the native tables.
        /// </summary>
        public WrappedArrayContainer_Layer Layer {
            get {
                return new WrappedArrayContainer_Layer(this);
            }
        }

        public WrappedArrayContainer_MotionBank MotionBank {
            get {
                return new WrappedArrayContainer_MotionBank(this);
            }
        }

        public WrappedArrayContainer_ActiveMotionBank ActiveMotionBank {
            get {
                return new WrappedArrayContainer_ActiveMotionBank(this);
            }
        }

        /// <summary>
        /// A mutable list over the layer table. It uses the same resize-then-verify steps as
        /// DummySkeleton's name table, but it matches entries by reference instead of by value.
        /// </summary>
        public class WrappedArrayContainer_Layer : System.Collections.Generic.IList<TreeCameraLayer> {
            private MotionCamera _object;

            public WrappedArrayContainer_Layer(MotionCamera v) {
                _object = v;
            }

            public System.Collections.Generic.IEnumerator<TreeCameraLayer> GetEnumerator() {
                for(int length = _object.getLayerCount(), i = 0; i < length; i++) {
                    yield return _object.getLayer(i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            public void Add(TreeCameraLayer item) {
                var prev_size = _object.getLayerCount();
                _object.setLayerCount(prev_size + 1);

                // A count unchanged after growing means the resize failed, and nothing is written
                // in that case.
                if(_object.getLayerCount() == prev_size)
                    throw new System.OutOfMemoryException();

                _object.setLayer(prev_size, item);
            }

            public void Clear() {
                var prev_size = _object.getLayerCount();

                _object.setLayerCount(0);

                // prev_size != 0 stops clearing an empty table from looking like a failed shrink.
                if(prev_size != 0 && _object.getLayerCount() == prev_size)
                    throw new System.OutOfMemoryException();
            }

            public bool Contains(TreeCameraLayer item) {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// Fills dst from arrayIndex onward with Count layers, so dst needs that many free
            /// slots.
            /// </summary>
            public void CopyTo(TreeCameraLayer[] dst, int arrayIndex) {
                var j = 0;
                var length = _object.getLayerCount();

                for(int i = 0; i < length; i++, j++) {
                    dst[arrayIndex + j] = _object.getLayer(i);
                }
            }

            public bool Remove(TreeCameraLayer item) {
                var length = _object.getLayerCount();
                
                for(int i = 0; i < length; i++) {
                    // The object casts force a reference comparison, so only the same layer
                    // instance matches, never an equal-looking one.
                    if((object)item == (object)_object.getLayer(i)) {
                        var item_ = item;

                        // Close the gap by shifting left and nulling the last slot; removing L0
                        // from [L0,L1,L2] gives [L1,L2,null].
                        for(int j = i; j < length; j++) {
                            _object.setLayer(j, (j == length - 1) ? null : _object.getLayer(j + 1));
                        }

                        _object.setLayerCount(length - 1);

                        // The shrink took effect, so the null tail is gone and the removal stands.
                        if(_object.getLayerCount() != length)
                            return true;

                        // Otherwise rebuild the original order from the end and put the removed
                        // layer back at i before throwing.
                        for(int j = length - 2; j >= i; j--) {
                            _object.setLayer(j + 1, _object.getLayer(j));
                        }

                        _object.setLayer(i, item_);

                        throw new System.OutOfMemoryException();
                    }
                }

                return false;
            }

            public int Count {
                get {
                    return _object.getLayerCount();
                }
            }

            public bool IsReadOnly {
                get {
                    return false;
                }
            }

            public int IndexOf(TreeCameraLayer item) {
                var length = _object.getLayerCount();

                for(int i = 0; i < length; i++) {
                    if((object)item == (object)_object.getLayer(i))
                        return i;
                }

                return -1;
            }

            public void Insert(int index, TreeCameraLayer item) {
                var prev_size = _object.getLayerCount();

                _object.setLayerCount(prev_size + 1);

                if(_object.getLayerCount() == prev_size)
                    throw new System.OutOfMemoryException();

                // Walk backwards so each layer is copied before its slot is overwritten; inserting
                // at index 1 into [A,B,C] gives [A,B,C,C], [A,B,B,C], then [A,X,B,C].
                for(int i = prev_size - 1; i >= index; i--) {
                    _object.setLayer(i + 1, _object.getLayer(i));
                }

                _object.setLayer(index, item);
            }

            public void RemoveAt(int index) {
                var prev_size = _object.getLayerCount();

                if(index < 0 || index >= prev_size)
                    throw new System.ArgumentOutOfRangeException();

                // The item at index itself is removed, even if the same layer also appears at a
                // lower index.
                var item_ = _object.getLayer(index);

                // Same left shift as Remove, starting at the given index rather than at a searched
                // match.
                for(int j = index; j < prev_size; j++) {
                    _object.setLayer(j, (j == prev_size - 1) ? null : _object.getLayer(j + 1));
                }

                _object.setLayerCount(prev_size - 1);

                // A count that moved means the removal stands; an unchanged count falls through to
                // the rollback.
                if(_object.getLayerCount() != prev_size)
                    return;

                // Shift back right and restore the saved layer so a failed shrink leaves the table
                // as it was before throwing.
                for(int j = prev_size - 2; j >= index; j--) {
                    _object.setLayer(j + 1, _object.getLayer(j));
                }

                _object.setLayer(index, item_);

                throw new System.OutOfMemoryException();
            }

            public TreeCameraLayer this[int index] {
                get {
                    var prev_size = _object.getLayerCount();

                    // The range is checked before the native getter is called; the setter does the
                    // same before writing.
                    if(index < 0 || index >= prev_size)
                        throw new System.ArgumentOutOfRangeException();

                    return _object.getLayer(index);
                }

                set {
                    var prev_size = _object.getLayerCount();

                    if(index < 0 || index >= prev_size)
                        throw new System.ArgumentOutOfRangeException();

                    _object.setLayer(index, value);
                }
            }
        }

        /// <summary>
        /// A read-only view over the bank table: IsReadOnly is true, and every mutating member, the
        /// indexer setter included, throws NotSupportedException.
        /// </summary>
        public class WrappedArrayContainer_MotionBank : System.Collections.Generic.IList<MotionBank> {
            private MotionCamera _object;

            public WrappedArrayContainer_MotionBank(MotionCamera v) {
                _object = v;
            }

            public System.Collections.Generic.IEnumerator<MotionBank> GetEnumerator() {
                // The native count and index are uint, so this loop stays in uint; the other
                // members cast to int to fit the IList signatures.
                for(uint length = _object.getMotionBankCount(), i = 0; i < length; i++) {
                    yield return _object.getMotionBank(i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            public void Add(MotionBank item) {
                throw new System.NotSupportedException();
            }

            public void Clear() {
                throw new System.NotSupportedException();
            }

            public bool Contains(MotionBank item) {
                return IndexOf(item) != -1;
            }

            public void CopyTo(MotionBank[] dst, int arrayIndex) {
                var j = 0;
                // The count is converted to int once, and each index is converted back to uint for
                // the native getter.
                var length = (int)_object.getMotionBankCount();

                for(int i = 0; i < length; i++, j++) {
                    dst[arrayIndex + j] = _object.getMotionBank((uint)i);
                }
            }

            public bool Remove(MotionBank item) {
                throw new System.NotSupportedException();
            }

            public int Count {
                get {
                    return (int)_object.getMotionBankCount();
                }
            }

            public bool IsReadOnly {
                get {
                    return true;
                }
            }

            public int IndexOf(MotionBank item) {
                var length = (int)_object.getMotionBankCount();

                for(int i = 0; i < length; i++) {
                    // The reference comparison matches only the same MotionBank instance.
                    if((object)item == (object)_object.getMotionBank((uint)i))
                        return i;
                }

                return -1;
            }

            public void Insert(int index, MotionBank item) {
                throw new System.NotSupportedException();
            }

            public void RemoveAt(int index) {
                throw new System.NotSupportedException();
            }

            public MotionBank this[int index] {
                get {
                    var prev_size = (int)_object.getMotionBankCount();

                    // The sign check runs before the (uint) cast; without it, -1 would become
                    // 4294967295 and reach the native getter.
                    if(index < 0 || index >= prev_size)
                        throw new System.ArgumentOutOfRangeException();

                    return _object.getMotionBank((uint)index);
                }

                set {
                    throw new System.NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Has the same read-only shape as the MotionBank list, but reads getActiveMotionBankCount
        /// and getActiveMotionBank instead.
        /// </summary>
        public class WrappedArrayContainer_ActiveMotionBank : System.Collections.Generic.IList<MotionBank> {
            private MotionCamera _object;

            public WrappedArrayContainer_ActiveMotionBank(MotionCamera v) {
                _object = v;
            }

            public System.Collections.Generic.IEnumerator<MotionBank> GetEnumerator() {
                // The active-bank count is read once, when enumeration starts.
                for(uint length = _object.getActiveMotionBankCount(), i = 0; i < length; i++) {
                    yield return _object.getActiveMotionBank(i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            public void Add(MotionBank item) {
                throw new System.NotSupportedException();
            }

            public void Clear() {
                throw new System.NotSupportedException();
            }

            public bool Contains(MotionBank item) {
                return IndexOf(item) != -1;
            }

            public void CopyTo(MotionBank[] dst, int arrayIndex) {
                var j = 0;
                // Writes Count active banks starting at dst[arrayIndex].
                var length = (int)_object.getActiveMotionBankCount();

                for(int i = 0; i < length; i++, j++) {
                    dst[arrayIndex + j] = _object.getActiveMotionBank((uint)i);
                }
            }

            public bool Remove(MotionBank item) {
                throw new System.NotSupportedException();
            }

            public int Count {
                get {
                    return (int)_object.getActiveMotionBankCount();
                }
            }

            public bool IsReadOnly {
                get {
                    return true;
                }
            }

            public int IndexOf(MotionBank item) {
                var length = (int)_object.getActiveMotionBankCount();

                for(int i = 0; i < length; i++) {
                    // As in the other lists, only the identical instance counts as contained.
                    if((object)item == (object)_object.getActiveMotionBank((uint)i))
                        return i;
                }

                return -1;
            }

            public void Insert(int index, MotionBank item) {
                throw new System.NotSupportedException();
            }

            public void RemoveAt(int index) {
                throw new System.NotSupportedException();
            }

            public MotionBank this[int index] {
                get {
                    var prev_size = (int)_object.getActiveMotionBankCount();

                    // The negative check precedes the (uint) cast so a negative index never wraps
                    // into a huge unsigned value.
                    if(index < 0 || index >= prev_size)
                        throw new System.ArgumentOutOfRangeException();

                    return _object.getActiveMotionBank((uint)index);
                }

                set {
                    throw new System.NotSupportedException();
                }
            }
        }
    }
}
