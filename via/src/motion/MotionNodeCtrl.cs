// automatically generated
#pragma warning disable 1591

using via.attribute;
using System;
using System.Collections.Generic;

namespace via.motion {
    /// <summary>
    /// Motion node whose properties are almost all read-only. Lookups of append data, sequence
    /// tracks and tags take an ID, index, number or hash and report the outcome as a Boolean. Where
    /// there is an object argument, the caller passes it in last.
    /// </summary>
    [NativeType]
    public class MotionNodeCtrl{
        /// <summary>
        /// The ByID and ByIndex variants differ only in how the first argument selects the entry,
        /// and both also take a property-name hash.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern Boolean getAppendDataArrayByID(UInt32 id, UInt32 propetyNameHash, via.motion.AppendDataArrayInfo info);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern Boolean getAppendDataArrayByIndex(UInt32 index, UInt32 propetyNameHash, via.motion.AppendDataArrayInfo info);
        /// <summary>
        /// Takes an AppendData instance from the caller, so a subclass such as CppSampleAppendData
        /// can be passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern Boolean getAppendDataByID(UInt32 id, via.motion.AppendData data);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern Boolean getAppendDataByIndex(UInt32 index, via.motion.AppendData data);
        /// <summary>
        /// Returns a Boolean and takes a caller-created MotionInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern Boolean getMotionInfo(via.motion.MotionInfo info_ptr);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern Boolean getSequenceTracks(UInt32 no, via.motion.Tracks dest);
        /// <summary>
        /// Same as the two-argument overload, with an added SequenceGetMode argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern Boolean getSequenceTracks(UInt32 no, via.motion.Tracks dest, via.motion.SequenceGetMode mode);
        /// <summary>
        /// Returns a System.Type for sequence entry no, rather than taking an object to fill.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern System.Type getSequenceTracksTypeinfo(UInt32 no);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [Obsolete("method via::motion::MotionNodeCtrl::getTag() is deprecated. use wrapped property via::motion.MotionNodeCtrl.Tag instead.")]
        public extern String getTag(UInt32 no);
        /// <summary>
        /// Gives the upper bound that the Tag wrapper uses for every loop and bounds check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern UInt32 getTagCount();
        /// <summary>
        /// Returns a hash for tag slot no, rather than the string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern UInt32 getTagHash(UInt32 no);
        /// <summary>
        /// Looks up a tag by hash, while the overload below looks it up by name string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern Boolean hasTag(UInt32 name_hash);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern Boolean hasTag(String name);
        public extern String Name { get; }
        public extern UInt32 NameHash { get; }
        public extern String MotionName { get; }
        public extern UInt32 MotionBankType { get; }
        public extern UInt32 MotionBankID { get; }
        public extern UInt32 MotionID { get; }
        public extern UInt32 MotionAttribute { get; }
        public extern Boolean Active { get; }
        public extern Single Frame { get; }
        public extern Single EndFrame { get; }
        public extern Single Weight { get; }
        public extern Boolean StateEndOfMotion { get; }
        public extern Byte PhysicsGroupFlags { get; }
        public extern Boolean OutputMirrored { get; }
        public extern Boolean Empty { get; }
        public extern UInt32 AppendDataCount { get; }
        public extern Boolean SequenceActive { get; }
        public extern UInt32 SequenceTracksCount { get; }
        /// <summary>
        /// Read-only IList adapter over the node's tags. Reads go through getTag and getTagCount,
        /// and every mutator throws NotSupportedException.
        /// </summary>
        public class WrappedArrayContainer_Tag: IList<String>
        {
            private via.motion.MotionNodeCtrl _object;
            public WrappedArrayContainer_Tag(via.motion.MotionNodeCtrl v) {
                _object = v;
            }
            /// <summary>
            /// The length is read once at the start, and each tag string is fetched as iteration
            /// reaches it.
            /// </summary>
            public IEnumerator<String> GetEnumerator() {
                var numElements = (int)_object.getTagCount();
                for(int i = 0; i < numElements; ++i)
                    yield return _object.getTag((uint)i);
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }
            public void Add(String item) {
                throw new System.NotSupportedException();
            }
            public void Clear() {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// Through IndexOf, this compares text, so an equal string that is not the same
            /// instance still matches.
            /// </summary>
            public bool Contains(String item) {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// Copies getTagCount() strings into dst starting at arrayIndex. The node's tags are
            /// not changed.
            /// </summary>
            public void CopyTo(String[] dst, int arrayIndex) {
                int d = 0;
                int numElements = (int)_object.getTagCount();
                for(int i = 0; i < numElements; ++i)
                    dst[arrayIndex + d++] = _object.getTag((uint)i);
            }
            public bool Remove(String item) {
                throw new System.NotSupportedException();
            }
            public int Count {
                get {
                    return (int)_object.getTagCount();
                }
            }
            /// <summary>
            /// Reports true to match the mutators that throw NotSupportedException.
            /// </summary>
            public bool IsReadOnly {
                get {
                    return true;
                }
            }
            /// <summary>
            /// String == compares contents ordinally, so the search is case-sensitive. A null item
            /// matches only a null tag.
            /// </summary>
            public int IndexOf(String item) {
                int numElements = (int)_object.getTagCount();
                for(int i = 0; i < numElements; ++i)
                    if (item == _object.getTag((uint)i))
                        return i;
                return -1;
            }
            public void Insert(int index, String item) {
                throw new System.NotSupportedException();
            }
            public void RemoveAt(int index) {
                throw new System.NotSupportedException();
            }
            /// <summary>
            /// The getter is bounds-checked against getTagCount. The setter always throws, even for
            /// a valid index.
            /// </summary>
            public String this[int index] {
                get {
                    int numElements = (int)_object.getTagCount();
                    if (index < 0 || index >= numElements)
                        throw new System.ArgumentOutOfRangeException();
                    return _object.getTag((uint)index);
                }
                set {
                    throw new System.NotSupportedException();
                }
            }
        }
        /// <summary>
        /// Each read creates a new wrapper that reads the node's tags directly.
        /// </summary>
        public MotionNodeCtrl.WrappedArrayContainer_Tag Tag { get { return new MotionNodeCtrl.WrappedArrayContainer_Tag(this); }}
    }
}
