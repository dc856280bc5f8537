// automatically generated
#pragma warning disable 1591

using via.attribute;
using System;
using System.Collections.Generic;

namespace via.motion {
    /// <summary>
    /// Sample tracks type under DevSampleTracks. Its scalar values are settable extern properties.
    /// Its Param array can only be read, because there are getParam and getParamCount but no setter
    /// or resize method.
    /// </summary>
    [NativeType]
    public class CppSampleTracks: via.motion.DevSampleTracks {
        [NativeType]
        public enum Test {
            A = 0,
            B = 1,
            C = 2,
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [Obsolete("method via::motion::CppSampleTracks::getParam() is deprecated. use wrapped property via::motion.CppSampleTracks.Param instead.")]
        public extern via.motion.CppSampleChild getParam(UInt32 at);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern UInt32 getParamCount();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void reset();
        public extern Int32 Int { get; set; }
        public extern Single Float { get; set; }
        public extern Boolean Bool { get; set; }
        public extern Boolean BoolEvent { get; set; }
        public extern Single PrevDiffFrame { get; set; }
        public extern via.motion.CppSampleTracks.Test TestEnum { get; set; }
        public extern via.motion.CppSampleChild Child { get; set; }
        /// <summary>
        /// Read-only IList adapter over the Param array. Every member that would change the array
        /// throws NotSupportedException, while reads go straight through getParam and getParamCount
        /// on the owner.
        /// </summary>
        public class WrappedArrayContainer_Param: IList<via.motion.CppSampleChild>
        {
            private via.motion.CppSampleTracks _object;
            public WrappedArrayContainer_Param(via.motion.CppSampleTracks v) {
                _object = v;
            }
            /// <summary>
            /// The length is read once at the start, and elements are fetched lazily as iteration
            /// advances.
            /// </summary>
            public IEnumerator<via.motion.CppSampleChild> GetEnumerator() {
                var numElements = (int)_object.getParamCount();
                for(int i = 0; i < numElements; ++i)
                    yield return _object.getParam((uint)i);
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }
            public void Add(via.motion.CppSampleChild item) {
                throw new System.NotSupportedException();
            }
            public void Clear() {
                throw new System.NotSupportedException();
            }
            public bool Contains(via.motion.CppSampleChild item) {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// Copies getParamCount() elements into dst starting at arrayIndex. The source stays
            /// untouched.
            /// </summary>
            public void CopyTo(via.motion.CppSampleChild[] dst, int arrayIndex) {
                int d = 0;
                int numElements = (int)_object.getParamCount();
                for(int i = 0; i < numElements; ++i)
                    dst[arrayIndex + d++] = _object.getParam((uint)i);
            }
            public bool Remove(via.motion.CppSampleChild item) {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Comes from getParamCount on each read, not from ParamSize.
            /// </summary>
            public int Count {
                get {
                    return (int)_object.getParamCount();
                }
            }
            /// <summary>
            /// Reports true to match the mutators, all of which throw NotSupportedException.
            /// </summary>
            public bool IsReadOnly {
                get {
                    return true;
                }
            }
            /// <summary>
            /// Reference comparison, because CppSampleChild defines no == operator. It returns the
            /// first matching index, or -1.
            /// </summary>
            public int IndexOf(via.motion.CppSampleChild item) {
                int numElements = (int)_object.getParamCount();
                for(int i = 0; i < numElements; ++i)
                    if (item == _object.getParam((uint)i))
                        return i;
                return -1;
            }
            public void Insert(int index, via.motion.CppSampleChild item) {
                throw new System.NotSupportedException();
            }
            public void RemoveAt(int index) {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// The getter is bounds-checked against the live count. The setter always throws, even
            /// for a valid index.
            /// </summary>
            public via.motion.CppSampleChild this[int index] {
                get {
                    int numElements = (int)_object.getParamCount();
                    if (index < 0 || index >= numElements)
                        throw new System.ArgumentOutOfRangeException();
                    return _object.getParam((uint)index);
                }
                set {
                    throw new System.NotSupportedException();
                }
            }
        }
        /// <summary>
        /// Each read creates a new read-only wrapper over this object.
        /// </summary>
        public CppSampleTracks.WrappedArrayContainer_Param Param { get { return new CppSampleTracks.WrappedArrayContainer_Param(this); }}
        /// <summary>
        /// The wrapper's Count and bounds checks use getParamCount, not this constant.
        /// </summary>
        public const int ParamSize = 3;
    }
}
