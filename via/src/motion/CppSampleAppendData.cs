// automatically generated
#pragma warning disable 1591

using via.attribute;
using System;
using System.Collections.Generic;

namespace via.motion {
    /// <summary>
    /// Append-data sample type. Its scalar values are extern properties, while its two arrays,
    /// Param and Value, are reached only through index and count method pairs. The nested list
    /// wrappers turn those pairs into IList operations.
    /// </summary>
    [NativeType]
    public class CppSampleAppendData: via.motion.AppendData {
        [NativeType]
        public enum Test {
            A = 0,
            B = 1,
            C = 2,
        }
        /// <summary>
        /// Reads the Param element at index at. Every Param wrapper member reaches the array only
        /// through this getter, setParam and the two count methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [Obsolete("method via::motion::CppSampleAppendData::getParam() is deprecated. use wrapped property via::motion.CppSampleAppendData.Param instead.")]
        public extern via.motion.CppSampleAppendChild getParam(UInt32 at);
        /// <summary>
        /// The wrappers call this again in every member instead of caching it, so each list
        /// operation sees the current length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern UInt32 getParamCount();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [Obsolete("method via::motion::CppSampleAppendData::getValue() is deprecated. use wrapped property via::motion.CppSampleAppendData.Value instead.")]
        public extern UInt32 getValue(UInt32 at);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern UInt32 getValueCount();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void reset();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [Obsolete("method via::motion::CppSampleAppendData::setParam() is deprecated. use wrapped property via::motion.CppSampleAppendData.Param instead.")]
        public extern void setParam(UInt32 at, via.motion.CppSampleAppendChild ptr);
        /// <summary>
        /// The wrappers treat a count that is unchanged after this call as a failed resize and
        /// throw OutOfMemoryException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setParamCount(UInt32 size);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [Obsolete("method via::motion::CppSampleAppendData::setValue() is deprecated. use wrapped property via::motion.CppSampleAppendData.Value instead.")]
        public extern void setValue(UInt32 at, UInt32 v);
        /// <summary>
        /// The Value wrapper uses the same rule: if the count is unchanged after this call, the
        /// resize counts as failed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setValueCount(UInt32 size);
        public extern Int32 Int { get; set; }
        public extern Boolean BoolEvent { get; set; }
        public extern via.motion.CppSampleAppendData.Test TestEnum { get; set; }
        public extern via.motion.CppSampleAppendChild Child { get; set; }
        public extern UInt32 ValueCount2 { get; set; }
        public extern via.vec3 Vec3 { get; set; }
        /// <summary>
        /// IList adapter over the Param array. It stores only the owner reference, so every member
        /// reads and writes the owner's storage directly, and two wrappers over the same object see
        /// the same elements.
        /// </summary>
        public class WrappedArrayContainer_Param: IList<via.motion.CppSampleAppendChild>
        {
            private via.motion.CppSampleAppendData _object;
            public WrappedArrayContainer_Param(via.motion.CppSampleAppendData v) {
                _object = v;
            }
            /// <summary>
            /// The length is read once when enumeration starts. Elements are then fetched one at a
            /// time as iteration advances, so a length change during the loop is not noticed.
            /// </summary>
            public IEnumerator<via.motion.CppSampleAppendChild> GetEnumerator() {
                var numElements = (int)_object.getParamCount();
                for(int i = 0; i < numElements; ++i)
                    yield return _object.getParam((uint)i);
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }
            /// <summary>
            /// Grows the count by one and then writes the item into the new last slot. With two
            /// elements, this calls setParamCount(3) and then setParam(2, item). If the count stays
            /// at its old value, nothing is written.
            /// </summary>
            public void Add(via.motion.CppSampleAppendChild item) {
                var oldLen = (int)_object.getParamCount();
                _object.setParamCount((uint)(oldLen + 1));
                if ((int)_object.getParamCount() == oldLen)
                    throw new System.OutOfMemoryException();
                _object.setParam((uint)oldLen, item);
            }
            /// <summary>
            /// Shrinks to zero in one call. An already empty list never throws, because the oldLen
            /// != 0 test skips the failure check.
            /// </summary>
            public void Clear() {
                var oldLen = (int)_object.getParamCount();
                _object.setParamCount(0);
                if (oldLen != 0 && (int)_object.getParamCount() == oldLen)
                    throw new System.OutOfMemoryException();
            }
            /// <summary>
            /// Uses IndexOf, so it matches with the same reference comparison.
            /// </summary>
            public bool Contains(via.motion.CppSampleAppendChild item) {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// Writes Count elements into dst starting at arrayIndex, with d and i advancing
            /// together. If dst is too short, the array store itself throws
            /// IndexOutOfRangeException partway through.
            /// </summary>
            public void CopyTo(via.motion.CppSampleAppendChild[] dst, int arrayIndex) {
                int d = 0;
                int numElements = (int)_object.getParamCount();
                for(int i = 0; i < numElements; ++i)
                    dst[arrayIndex + d++] = _object.getParam((uint)i);
            }
            /// <summary>
            /// Removes only the first slot that holds the same instance as item;
            /// CppSampleAppendChild defines no == operator, so == compares references. For [a,b,c],
            /// removing b first gives [a,c,null], and the count then drops to 2, leaving [a,c].
            /// </summary>
            public bool Remove(via.motion.CppSampleAppendChild item) {
                int numElements = (int)_object.getParamCount();
                for(int i = 0; i < numElements; ++i) {
                    if (item != _object.getParam((uint)i))
                        continue;
                    // The removed element is kept so it can be put back if the shrink fails.
                    // Because it is the same reference as the matched slot, storing it restores
                    // that slot exactly.
                    var tmp = item;
                    // Left shift from the match onward. The last slot is cleared to default, so it
                    // drops no reference before the count shrinks.
                    for(int j = i; j < numElements; ++j)
                        _object.setParam((uint)j, j == numElements - 1 ? default(via.motion.CppSampleAppendChild) : _object.getParam((uint)j+1));
                    // Success is judged only by whether the count changed, not by whether it
                    // reached numElements - 1.
                    _object.setParamCount((uint)(numElements - 1));
                    if ((int)_object.getParamCount() != numElements)
                        return true;
                    // Rollback when the count did not change. Walking down from the end undoes the
                    // left shift, and slot i then gets the removed element back. For [a,c,null],
                    // j=1 copies c into slot 2, and then slot 1 receives b again, giving [a,b,c]
                    // before the exception is thrown.
                    for(int j = numElements - 2; j >= i; --j)
                        _object.setParam((uint)j + 1, _object.getParam((uint)j));
                    _object.setParam((uint)i, tmp);
                    throw new System.OutOfMemoryException();
                }
                // Returns false when no element matched.
                return false;
            }
            public int Count {
                get {
                    return (int)_object.getParamCount();
                }
            }
            /// <summary>
            /// The list reports as writable because Add, Insert and both removals are carried out
            /// by resizing through setParamCount.
            /// </summary>
            public bool IsReadOnly {
                get {
                    return false;
                }
            }
            /// <summary>
            /// Linear scan that returns the first matching index, or -1 if there is none. A null
            /// item matches the first slot that holds null.
            /// </summary>
            public int IndexOf(via.motion.CppSampleAppendChild item) {
                int numElements = (int)_object.getParamCount();
                for(int i = 0; i < numElements; ++i)
                    if (item == _object.getParam((uint)i))
                        return i;
                return -1;
            }
            /// <summary>
            /// Grows first, then shifts elements from index upward, starting at the end so no slot
            /// is overwritten before it is moved. Nothing checks index, so a value past the old length leaves
            /// slots unset and a negative one reaches the native call unchecked.
            /// </summary>
            public void Insert(int index, via.motion.CppSampleAppendChild item) {
                var oldLen = (int)_object.getParamCount();
                _object.setParamCount((uint)(oldLen + 1));
                if ((int)_object.getParamCount() == oldLen)
                    throw new System.OutOfMemoryException();
                // Example: for [a,b,c], Insert(1,x) grows the count to 4. Then i=2 copies c into
                // slot 3, i=1 copies b into slot 2, and slot 1 receives x, giving [a,x,b,c]. When
                // index equals the old length, the loop does not run and the item lands at the
                // end, as with Add.
                for(int i = oldLen - 1; i >= index; --i)
                    _object.setParam((uint)i + 1, _object.getParam((uint)i));
                _object.setParam((uint)index, item);
            }
            /// <summary>
            /// Removes the element at index, even with duplicates.
            /// </summary>
            public void RemoveAt(int index) {
                // Unlike Remove, this checks index against the current count first, and it saves
                // the element found at that slot for rollback.
                int numElements = (int)_object.getParamCount();
                if (index < 0 || index >= numElements)
                    throw new System.ArgumentOutOfRangeException();
                var tmp = _object.getParam((uint)index);
                for(int j = index; j < numElements; ++j)
                    _object.setParam((uint)j, j == numElements - 1 ? default(via.motion.CppSampleAppendChild) : _object.getParam((uint)j+1));
                _object.setParamCount((uint)(numElements - 1));
                // On failure, the same rollback as Remove puts every element back and then throws.
                if ((int)_object.getParamCount() != numElements)
                    return;
                for(int j = numElements - 2; j >= index; --j)
                    _object.setParam((uint)j + 1, _object.getParam((uint)j));
                _object.setParam((uint)index, tmp);
                throw new System.OutOfMemoryException();
            }
            /// <summary>
            /// Both accessors check 0 &lt;= index &lt; Count before touching the array. The setter
            /// replaces one slot and never changes the length.
            /// </summary>
            public via.motion.CppSampleAppendChild this[int index] {
                get {
                    int numElements = (int)_object.getParamCount();
                    if (index < 0 || index >= numElements)
                        throw new System.ArgumentOutOfRangeException();
                    return _object.getParam((uint)index);
                }
                set {
                    int numElements = (int)_object.getParamCount();
                    if (index < 0 || index >= numElements)
                        throw new System.ArgumentOutOfRangeException();
                    _object.setParam((uint)index, value);
                }
            }
        }
        /// <summary>
        /// Same adapter shape as the Param wrapper, but over the UInt32 Value array through
        /// getValue, setValue and the Value count pair. Here == compares numbers, so Contains,
        /// IndexOf and Remove match equal values, and a cleared slot becomes 0.
        /// </summary>
        public class WrappedArrayContainer_Value: IList<UInt32>
        {
            private via.motion.CppSampleAppendData _object;
            public WrappedArrayContainer_Value(via.motion.CppSampleAppendData v) {
                _object = v;
            }
            /// <summary>
            /// The length is read once at the start, as in the Param enumerator.
            /// </summary>
            public IEnumerator<UInt32> GetEnumerator() {
                var numElements = (int)_object.getValueCount();
                for(int i = 0; i < numElements; ++i)
                    yield return _object.getValue((uint)i);
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }
            /// <summary>
            /// For [4], Add(9) grows the count to 2 and writes 9 into slot 1. If the count is
            /// unchanged after the resize, OutOfMemoryException is thrown instead.
            /// </summary>
            public void Add(UInt32 item) {
                var oldLen = (int)_object.getValueCount();
                _object.setValueCount((uint)(oldLen + 1));
                if ((int)_object.getValueCount() == oldLen)
                    throw new System.OutOfMemoryException();
                _object.setValue((uint)oldLen, item);
            }
            /// <summary>
            /// Empty input never throws. A non-empty list throws only if the count is still nonzero
            /// and unchanged after the resize.
            /// </summary>
            public void Clear() {
                var oldLen = (int)_object.getValueCount();
                _object.setValueCount(0);
                if (oldLen != 0 && (int)_object.getValueCount() == oldLen)
                    throw new System.OutOfMemoryException();
            }
            public bool Contains(UInt32 item) {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// Copies getValueCount() values into dst starting at arrayIndex, with no separate
            /// bounds check on dst.
            /// </summary>
            public void CopyTo(UInt32[] dst, int arrayIndex) {
                int d = 0;
                int numElements = (int)_object.getValueCount();
                for(int i = 0; i < numElements; ++i)
                    dst[arrayIndex + d++] = _object.getValue((uint)i);
            }
            /// <summary>
            /// Removes only the first equal value. For [5,7,5], Remove(5) shifts to [7,5,0], and
            /// the count then drops to 2, leaving [7,5].
            /// </summary>
            public bool Remove(UInt32 item) {
                int numElements = (int)_object.getValueCount();
                for(int i = 0; i < numElements; ++i) {
                    if (item != _object.getValue((uint)i))
                        continue;
                    // Equal to the matched value, so writing it back restores that slot if the
                    // shrink fails.
                    var tmp = item;
                    for(int j = i; j < numElements; ++j)
                        _object.setValue((uint)j, j == numElements - 1 ? default(UInt32) : _object.getValue((uint)j+1));
                    _object.setValueCount((uint)(numElements - 1));
                    if ((int)_object.getValueCount() != numElements)
                        return true;
                    for(int j = numElements - 2; j >= i; --j)
                        _object.setValue((uint)j + 1, _object.getValue((uint)j));
                    _object.setValue((uint)i, tmp);
                    throw new System.OutOfMemoryException();
                }
                return false;
            }
            public int Count {
                get {
                    return (int)_object.getValueCount();
                }
            }
            public bool IsReadOnly {
                get {
                    return false;
                }
            }
            /// <summary>
            /// Returns the index of the first equal value, so duplicates after it are not reported.
            /// </summary>
            public int IndexOf(UInt32 item) {
                int numElements = (int)_object.getValueCount();
                for(int i = 0; i < numElements; ++i)
                    if (item == _object.getValue((uint)i))
                        return i;
                return -1;
            }
            /// <summary>
            /// Example: for [1,2], Insert(0,9) grows the count to 3, copies slot 1 into slot 2 and
            /// slot 0 into slot 1, and then writes 9 at 0, giving [9,1,2].
            /// </summary>
            public void Insert(int index, UInt32 item) {
                var oldLen = (int)_object.getValueCount();
                _object.setValueCount((uint)(oldLen + 1));
                if ((int)_object.getValueCount() == oldLen)
                    throw new System.OutOfMemoryException();
                for(int i = oldLen - 1; i >= index; --i)
                    _object.setValue((uint)i + 1, _object.getValue((uint)i));
                _object.setValue((uint)index, item);
            }
            /// <summary>
            /// Removes the element at index, even with duplicates. For [5,7,5], RemoveAt(2) gives
            /// [5,7].
            /// </summary>
            public void RemoveAt(int index) {
                int numElements = (int)_object.getValueCount();
                if (index < 0 || index >= numElements)
                    throw new System.ArgumentOutOfRangeException();
                var tmp = _object.getValue((uint)index);
                for(int j = index; j < numElements; ++j)
                    _object.setValue((uint)j, j == numElements - 1 ? default(UInt32) : _object.getValue((uint)j+1));
                _object.setValueCount((uint)(numElements - 1));
                if ((int)_object.getValueCount() != numElements)
                    return;
                for(int j = numElements - 2; j >= index; --j)
                    _object.setValue((uint)j + 1, _object.getValue((uint)j));
                _object.setValue((uint)index, tmp);
                throw new System.OutOfMemoryException();
            }
            /// <summary>
            /// Both accessors are bounds-checked against the live count. The setter overwrites one
            /// value and leaves the length unchanged.
            /// </summary>
            public UInt32 this[int index] {
                get {
                    int numElements = (int)_object.getValueCount();
                    if (index < 0 || index >= numElements)
                        throw new System.ArgumentOutOfRangeException();
                    return _object.getValue((uint)index);
                }
                set {
                    int numElements = (int)_object.getValueCount();
                    if (index < 0 || index >= numElements)
                        throw new System.ArgumentOutOfRangeException();
                    _object.setValue((uint)index, value);
                }
            }
        }
        /// <summary>
        /// Each read builds a new wrapper around this object. No element data is copied into it, so
        /// all wrappers share the same array.
        /// </summary>
        public CppSampleAppendData.WrappedArrayContainer_Param Param { get { return new CppSampleAppendData.WrappedArrayContainer_Param(this); }}
        /// <summary>
        /// Builds a new wrapper on every read, in the same way as Param.
        /// </summary>
        public CppSampleAppendData.WrappedArrayContainer_Value Value { get { return new CppSampleAppendData.WrappedArrayContainer_Value(this); }}
    }
}
