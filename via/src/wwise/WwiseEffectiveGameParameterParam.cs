/*
 * Exposes a natively stored game-parameter record to managed code and presents its joint-parameter
 * array as a standard IList. The nested container turns each list operation into calls on
 * getJointParamCount, setJointParamCount, getJointParam and setJointParam, so the native array is
 * the only storage and the wrapper keeps no copy. A resize first changes the count and then reads
 * it back. An unchanged count is treated as a failed resize and answered with
 * OutOfMemoryException, after the removal paths have put any shifted entries back.
 */
namespace via.wwise
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using via.attribute;

    [NativeType]
    public class WwiseEffectiveGameParameterParam
    {
        /// <summary>
        /// Holds only a reference to its owner, so every container made from the same owner reads
        /// and changes the same native array.
        /// </summary>
        public class WrappedArrayContainer_JointParam : IList<WwiseJointParam>
        {
            private WwiseEffectiveGameParameterParam _object;

            public WrappedArrayContainer_JointParam(WwiseEffectiveGameParameterParam v)
            {
                _object = v;
            }

            public IEnumerator<WwiseJointParam> GetEnumerator()
            {
                // The count is read once, on the first MoveNext, so entries added during
                // enumeration are not visited.
                int length = (int)_object.getJointParamCount();
                for (int i = 0; i < length; ++i)
                {
                    yield return _object.getJointParam((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

            public void Add(WwiseJointParam item)
            {
                var len = (int)_object.getJointParamCount();
				
                // The count is raised before the write so that slot len exists: with 2 entries the
                // count becomes 3 and item lands in slot 2.
                _object.setJointParamCount((ulong)(len + 1));
                if ((int)_object.getJointParamCount() == len)
                {
                    throw new OutOfMemoryException();
                }
                _object.setJointParam((ulong)len, item);
            }
            public void Clear()
            {
                var len = (int)_object.getJointParamCount();
                _object.setJointParamCount(0ul);
                // Clearing an empty array also leaves the count at 0, so the len != 0 guard keeps
                // that case from looking like a failed resize.
                if (len != 0 && (int)_object.getJointParamCount() == len)
                {
                   throw new OutOfMemoryException();
                }
            }

            public bool Contains(WwiseJointParam item) { return IndexOf(item) != -1; }

            public void CopyTo(WwiseJointParam[] dst, int arrayIndex)
            {
                int insertPos = 0;
                int length = (int)_object.getJointParamCount();
                // Copies in native order starting at arrayIndex; a dst too short for arrayIndex
                // plus Count throws IndexOutOfRangeException after the earlier slots are already
                // written.
                for (int i = 0; i < length; ++i, ++insertPos)
                {
                    dst[arrayIndex + insertPos] = _object.getJointParam((ulong)i);
                }
            }

            public bool Remove(WwiseJointParam item)
            {
                int len = (int)_object.getJointParamCount();
                for (int i = 0; i < len; ++i)
                {
                    // Only the first entry that matches with == is removed; later equal entries
                    // stay.
                    if (item == _object.getJointParam((ulong)i))
                    {
                        var capture = item;
                        // Moves every later entry one slot left and clears the last slot with
                        // null; removing B from [A,B,C] gives [A,C,null] before the count drops to
                        // 2.
                        for (int j = i; j < len; ++j)
                        {
                            _object.setJointParam((ulong)j, j == (len - 1) ? null : _object.getJointParam((ulong)(j + 1)));
                        }
                        _object.setJointParamCount((ulong)(len - 1));
                        if ((int)_object.getJointParamCount() == len)
                        {
                            // Undoes the shift from the back. For [A,C,null] it copies C into slot
                            // 2, then writes the captured item into slot 1, restoring [A,B,C]
                            // before throwing.
                            for (int j = len - 2; j >= i; --j)
                            {
                                _object.setJointParam((ulong)(j + 1), _object.getJointParam((ulong)j));
                            }
                            _object.setJointParam((ulong)i, capture);
                            throw new OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public int Count { get { return (int)_object.getJointParamCount(); } }

            public bool IsReadOnly { get { return false; } }

            /// <summary>
            /// Linear scan with ==, returning the first matching position, or -1 when nothing
            /// matches or the array is empty.
            /// </summary>
            public int IndexOf(WwiseJointParam item)
            {
                int len = (int)_object.getJointParamCount();
                for (int i = 0; i < len; ++i)
                {
                   if (item == _object.getJointParam((ulong)i))
                        return i;
                }
                return -1;
            }

            public void Insert(int index, WwiseJointParam item)
            {
                int len = (int)_object.getJointParamCount();
				
                _object.setJointParamCount((ulong)(len + 1));
                if ((int)_object.getJointParamCount() == len)
                {
                    throw new OutOfMemoryException();
                }
                // Entries move right from the old last slot down to index, so each is copied
                // before it is overwritten. Insert(1, X) on [A,B] gives [A,X,B], and an index
                // equal to the old count just appends.
                for (int i = len - 1; i >= index; i--)
                {
                    _object.setJointParam((ulong)(i + 1), _object.getJointParam((ulong)i));
                }
                _object.setJointParam((ulong)index, item);
            }
            public void RemoveAt(int index) {
                int len = (int)_object.getJointParamCount();
                if (index < 0 || index >= len) {
                    throw new ArgumentOutOfRangeException();
                }
                // Removes the item at index itself, even if an equal item sits at an earlier slot.
                var capture = _object.getJointParam((ulong)index);
                // Uses the same shift-left and rollback steps as Remove, but the position comes
                // from the caller and is checked against the current count first.
                for (int j = index; j < len; ++j)
                {
                    _object.setJointParam((ulong)j, j == (len - 1) ? null : _object.getJointParam((ulong)(j + 1)));
                }
                _object.setJointParamCount((ulong)(len - 1));
                if ((int)_object.getJointParamCount() == len)
                {
                    for (int j = len - 2; j >= index; --j)
                    {
                        _object.setJointParam((ulong)(j + 1), _object.getJointParam((ulong)j));
                    }
                    _object.setJointParam((ulong)index, capture);
                    throw new OutOfMemoryException();
                }
            }

            /// <summary>
            /// IndexerNameAttribute renames the indexer's underlying property from Item to
            /// getSetJointParam.
            /// </summary>
            [IndexerName("getSetJointParam")]
            public WwiseJointParam this[int index] { 
                get { 
                    // Both accessors check against the live native count, so only positions 0 to
                    // Count-1 can be reached; growing the array needs Add, Insert or
                    // setJointParamCount.
                    int len = (int)_object.getJointParamCount();
                    if (index < 0 || index >= len)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    return _object.getJointParam((ulong)index); 
                }
                set { 
                    int len = (int)_object.getJointParamCount();
                    if (index < 0 || index >= len)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _object.setJointParam((ulong)index, value);
                }
            }
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void finish();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseEffectiveGameParameterParam::getJointParam() is deprecated. use wrapped property via::wwise.WwiseEffectiveGameParameterParam.JointParam instead.")]
        public extern WwiseJointParam getJointParam(ulong index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getJointParamCount();
        /// <summary>
        /// Builds a fresh wrapper on every read, each one bound to this object.
        /// </summary>
        public WrappedArrayContainer_JointParam JointParam { get { return new WrappedArrayContainer_JointParam(this); }}
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseEffectiveGameParameterParam::setJointParam() is deprecated. use wrapped property via::wwise.WwiseEffectiveGameParameterParam.JointParam instead.")]
        public extern void setJointParam(ulong index, WwiseJointParam joint_param_ptr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setJointParamCount(ulong count);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void update();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void updateHalfwayPlay();
        public extern GameObject GameObjectPtr { get; set; }
        public extern Component ComponentPtr { get; set; }
        public extern bool Bool { get; set; }
        public extern string GameParameterIdName { get; set; }
        public extern uint GameParameterId { get; set; }
        public extern float Value { get; set; }
        public extern bool Global { get; set; }
        public extern bool Added { get; }
        public extern float PrevDiffFrameBool { get; set; }
        public extern float PrevDiffFrameGameParameterIdName { get; set; }
        public extern float PrevDiffFrameValue { get; set; }
        public extern float PrevDiffFrameGlobal { get; set; }
    }
}
