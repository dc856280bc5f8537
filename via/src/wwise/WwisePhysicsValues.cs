/*
 * Exposes a natively stored physics-value record and presents its array of uint values as an
 * IList<uint>. The nested container routes every operation through getIndexCount, setIndexCount,
 * getIndex and setIndex, so the values live only on the native side. Each resize is checked by
 * reading the count back, and an unchanged count raises OutOfMemoryException. Before throwing, the
 * removal paths restore the values they shifted. reset and the float and id properties are extern
 * and have no managed logic.
 */
namespace via.wwise
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using via.attribute;

    [NativeType]
    public class WwisePhysicsValues
    {
        /// <summary>
        /// Keeps only the owner reference, so every container built from the same owner shares the
        /// same native array.
        /// </summary>
        public class WrappedArrayContainer_Index : IList<uint>
        {
            private WwisePhysicsValues _object;

            public WrappedArrayContainer_Index(WwisePhysicsValues v)
            {
                _object = v;
            }

            public IEnumerator<uint> GetEnumerator()
            {
                // The length is read once, when the first value is requested, and later growth is
                // not visited.
                int length = (int)_object.getIndexCount();
                for (int i = 0; i < length; ++i)
                {
                    yield return _object.getIndex((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

            public void Add(uint item)
            {
                var len = (int)_object.getIndexCount();
				
                // The count grows first so that slot len exists for the write; [4,9] becomes
                // [4,9,item].
                _object.setIndexCount((ulong)(len + 1));
                if ((int)_object.getIndexCount() == len)
                {
                    throw new OutOfMemoryException();
                }
                _object.setIndex((ulong)len, item);
            }
            public void Clear()
            {
                var len = (int)_object.getIndexCount();
                _object.setIndexCount(0ul);
                // An empty array stays at 0 after clearing, so the len != 0 guard keeps that case
                // from being reported as a failed resize.
                if (len != 0 && (int)_object.getIndexCount() == len)
                {
                   throw new OutOfMemoryException();
                }
            }

            public bool Contains(uint item) { return IndexOf(item) != -1; }

            public void CopyTo(uint[] dst, int arrayIndex)
            {
                int insertPos = 0;
                // Copies Count values in order from arrayIndex onward; a short dst throws
                // IndexOutOfRangeException after some values are already written.
                int length = (int)_object.getIndexCount();
                for (int i = 0; i < length; ++i, ++insertPos)
                {
                    dst[arrayIndex + insertPos] = _object.getIndex((ulong)i);
                }
            }

            public bool Remove(uint item)
            {
                int len = (int)_object.getIndexCount();
                for (int i = 0; i < len; ++i)
                {
                    // Values compare by value, and only the first match is removed: Remove(5) on
                    // [5,7,5] leaves [7,5].
                    if (item == _object.getIndex((ulong)i))
                    {
                        var capture = item;
                        // Shifts later values left and writes 0 into the old last slot; [5,7,5]
                        // becomes [7,5,0] before the count drops to 2.
                        for (int j = i; j < len; ++j)
                        {
                            _object.setIndex((ulong)j, j == (len - 1) ? 0 : _object.getIndex((ulong)(j + 1)));
                        }
                        _object.setIndexCount((ulong)(len - 1));
                        if ((int)_object.getIndexCount() == len)
                        {
                            // On a failed shrink, values move back right from the end and the
                            // removed value returns to its slot; [7,5,0] is restored to [5,7,5].
                            for (int j = len - 2; j >= i; --j)
                            {
                                _object.setIndex((ulong)(j + 1), _object.getIndex((ulong)j));
                            }
                            _object.setIndex((ulong)i, capture);
                            throw new OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public int Count { get { return (int)_object.getIndexCount(); } }

            public bool IsReadOnly { get { return false; } }

            /// <summary>
            /// Returns the first slot whose value equals item, or -1 when none does.
            /// </summary>
            public int IndexOf(uint item)
            {
                int len = (int)_object.getIndexCount();
                for (int i = 0; i < len; ++i)
                {
                   if (item == _object.getIndex((ulong)i))
                        return i;
                }
                return -1;
            }

            public void Insert(int index, uint item)
            {
                int len = (int)_object.getIndexCount();
				
                _object.setIndexCount((ulong)(len + 1));
                if ((int)_object.getIndexCount() == len)
                {
                    throw new OutOfMemoryException();
                }
                // Moves values right starting from the old last slot, then writes item; Insert(1,
                // 3) on [4,9] gives [4,3,9].
                for (int i = len - 1; i >= index; i--)
                {
                    _object.setIndex((ulong)(i + 1), _object.getIndex((ulong)i));
                }
                _object.setIndex((ulong)index, item);
            }
            public void RemoveAt(int index) {
                int len = (int)_object.getIndexCount();
                if (index < 0 || index >= len) {
                    throw new ArgumentOutOfRangeException();
                }
                // Removes the slot at index itself, even when an equal value comes before it.
                var capture = _object.getIndex((ulong)index);
                // Shift and rollback follow Remove exactly, with the vacated last slot set to 0.
                for (int j = index; j < len; ++j)
                {
                    _object.setIndex((ulong)j, j == (len - 1) ? 0 : _object.getIndex((ulong)(j + 1)));
                }
                _object.setIndexCount((ulong)(len - 1));
                if ((int)_object.getIndexCount() == len)
                {
                    for (int j = len - 2; j >= index; --j)
                    {
                        _object.setIndex((ulong)(j + 1), _object.getIndex((ulong)j));
                    }
                    _object.setIndex((ulong)index, capture);
                    throw new OutOfMemoryException();
                }
            }

            /// <summary>
            /// IndexerNameAttribute exposes the indexer's underlying property as getSetIndex rather
            /// than Item.
            /// </summary>
            [IndexerName("getSetIndex")]
            public uint this[int index] { 
                get { 
                    // Both accessors validate against the current native count and throw
                    // ArgumentOutOfRangeException outside 0 to Count-1.
                    int len = (int)_object.getIndexCount();
                    if (index < 0 || index >= len)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    return _object.getIndex((ulong)index); 
                }
                set { 
                    int len = (int)_object.getIndexCount();
                    if (index < 0 || index >= len)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _object.setIndex((ulong)index, value);
                }
            }
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwisePhysicsValues::getIndex() is deprecated. use wrapped property via::wwise.WwisePhysicsValues.Index instead.")]
        public extern uint getIndex(ulong index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getIndexCount();
        /// <summary>
        /// Creates a new wrapper on every read, each one bound to this object.
        /// </summary>
        public WrappedArrayContainer_Index Index { get { return new WrappedArrayContainer_Index(this); }}
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void reset();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwisePhysicsValues::setIndex() is deprecated. use wrapped property via::wwise.WwisePhysicsValues.Index instead.")]
        public extern void setIndex(ulong index, uint value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setIndexCount(ulong count);
        public extern uint BodyId { get; set; }
        public extern float Mass { get; set; }
        public extern float LinearVelocity { get; set; }
        public extern float AngularVelocity { get; set; }
        public extern float FrictionFactor { get; set; }
        public extern float Momentum { get; set; }
        public extern float AngularMomentum { get; set; }
        public extern float MassTimesFrictionFactor { get; set; }
        public extern float FrictionFactorRow { get; set; }
    }
}
