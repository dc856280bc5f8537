/*
 * Declares a ragdoll controller modifier whose mode and per-entry strength values live in native
 * code, plus a read-only list view over the strengths. The view reads the count and each value
 * through the runtime on every call. All of its mutating IList members throw
 * NotSupportedException, so values change only through setControllerStrength and the count only
 * through the native count setter declared here.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.havok {
    [NativeType]
    public class RagdollControllerModifier : PhysicsBodyModifier {
        [NativeType]
        public enum Mode {
            /// <summary>
            /// None is 0, so default(Mode) reads as None.
            /// </summary>
            None = 0,
            KeyFrameController = 1,
            MotorController = 2,
        };
        [MethodImpl(MethodImplOptions.InternalCall)]
        [global::System.Obsolete("method via::havok::RagdollControllerModifier::getControllerStrength() is deprecated. use wrapped property via::havok.RagdollControllerModifier.ControllerStrength instead.")]
        extern public float getControllerStrength(uint idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public uint getControllerStrengthCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public Mode getMode();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setControlelrStrengthCount(uint size);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setControllerStrength(uint idx, float blend);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public void setMode(Mode m);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public override bool setupRagdoll(Ragdoll comp);

        /// <summary>
        /// Each read builds a fresh view that holds only this modifier and copies nothing.
        /// </summary>
        public WrappedArrayContainer_ControllerStrength ControllerStrength { get { return new WrappedArrayContainer_ControllerStrength(this); } }

        public class WrappedArrayContainer_ControllerStrength : global::System.Collections.Generic.IList<float> {
            RagdollControllerModifier _object;

            public WrappedArrayContainer_ControllerStrength(RagdollControllerModifier v) {
                _object = v;
            }

            /// <summary>
            /// The count is read on the first MoveNext and kept for the rest of the loop.
            /// </summary>
            public global::System.Collections.Generic.IEnumerator<float> GetEnumerator() {
                int length = (int)_object.getControllerStrengthCount();
                for (int i = 0; i < length; ++i)
                    yield return _object.getControllerStrength((uint)i);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

            /// <summary>
            /// Every member that would change length or content throws, matching IsReadOnly
            /// returning true. Resizing goes through the native count setter instead.
            /// </summary>
            public void Add(float item) {
                throw new global::System.NotSupportedException();
            }

            public void Clear() {
                throw new global::System.NotSupportedException();
            }

            public bool Contains(float item) {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// Copies Count values from index 0 into dst from arrayIndex on, with no length check
            /// of its own.
            /// </summary>
            public void CopyTo(float[] dst, int arrayIndex) {
                var j = 0;
                var srcLength = (int)_object.getControllerStrengthCount();
                for (var i = 0; i < srcLength; i++, j++)
                    dst[arrayIndex + j] = _object.getControllerStrength((uint)i);
            }

            public bool Remove(float item) {
                throw new global::System.NotSupportedException();
            }

            public int Count { get { return (int)_object.getControllerStrengthCount(); } }

            public bool IsReadOnly { get { return true; } }

            /// <summary>
            /// Uses float ==, so NaN is never found (IndexOf returns -1 and Contains returns
            /// false), while 0.0f matches a stored -0.0f.
            /// </summary>
            public int IndexOf(float item) {
                var length = (int)_object.getControllerStrengthCount();
                for (var i = 0; i < length; i++)
                    if (item == _object.getControllerStrength((uint)i))
                        return i;
                return -1;
            }

            public void Insert(int index, float item) {
                throw new global::System.NotSupportedException();
            }

            public void RemoveAt(int index) {
                throw new global::System.NotSupportedException();
            }

            /// <summary>
            /// The getter checks index against the live count before casting to uint, so -1 throws
            /// rather than becoming 4294967295.
            /// </summary>
            public float this[int index] {
                get {
                    var count = (int)_object.getControllerStrengthCount();
                    if (index < 0 || index >= count)
                        throw new global::System.ArgumentOutOfRangeException();
                    return _object.getControllerStrength((uint)index);
                }
                // Setting through the view throws even for a valid index; write values with
                // setControllerStrength(idx, value) instead.
                set {
                    throw new global::System.NotSupportedException();
                }
            }
        }
    }
}
