/*
 * Exposes a native list of WwiseGlobalUserVariablesSetStateParam entries through extern count and
 * element accessors, and wraps them in an IList view. The container stores only the owning list,
 * so each operation reads and writes native storage through those accessors. A resize is done by
 * setting the count and then reading it back. If the count has not changed, the container treats
 * it as an allocation failure, undoes any element shifting and throws OutOfMemoryException.
 * Elements are matched by reference identity, not by Equals.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseGlobalUserVariablesSetStateList : Wwise
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseGlobalUserVariablesSetStateList::getGlobalUserVariablesSetStateParam() is deprecated. use wrapped property via::wwise.WwiseGlobalUserVariablesSetStateList.GlobalUserVariablesSetStateParam instead.")]
        public extern WwiseGlobalUserVariablesSetStateParam getGlobalUserVariablesSetStateParam(ulong index);
        
        /// <summary>
        /// The count comes back as ulong, and the wrapper casts it to int for every size check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getGlobalUserVariablesSetStateParamCount();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void onUnload();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void reset();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseGlobalUserVariablesSetStateList::setGlobalUserVariablesSetStateParam() is deprecated. use wrapped property via::wwise.WwiseGlobalUserVariablesSetStateList.GlobalUserVariablesSetStateParam instead.")]
        public extern void setGlobalUserVariablesSetStateParam(ulong index, WwiseGlobalUserVariablesSetStateParam param_ptr);
        
        /// <summary>
        /// The wrapper resizes the list only through this call, then reads the count back to see
        /// whether the resize took effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setGlobalUserVariablesSetStateParamCount(ulong count);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void start();
        
        /// <summary>
        /// An IList view over the owning list's native storage. It keeps no copy, so containers
        /// obtained from separate property reads see the same elements.
        /// </summary>
        public class WrappedArrayContainer_GlobalUserVariablesSetStateParam : IList<WwiseGlobalUserVariablesSetStateParam>
        {
            private WwiseGlobalUserVariablesSetStateList _object;
            
            public WrappedArrayContainer_GlobalUserVariablesSetStateParam(WwiseGlobalUserVariablesSetStateList v)
            {
                _object = v;
            }
            
            /// <summary>
            /// Reads the count once before the loop, then fetches each element by index at the
            /// moment it is yielded.
            /// </summary>
            public IEnumerator<WwiseGlobalUserVariablesSetStateParam> GetEnumerator()
            {
                var count = (int)_object.getGlobalUserVariablesSetStateParamCount();
                for (int i = 0; i < count; ++i)
                {
                    yield return _object.getGlobalUserVariablesSetStateParam((ulong)i);
                }
            }
            
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
            
            /// <summary>
            /// Grows the count by one, then fills the new last slot. Example: with 3 items, the
            /// count is set to 4 and the item is written at index 3. If the count still reads 3, it
            /// throws before writing anything.
            /// </summary>
            public void Add(WwiseGlobalUserVariablesSetStateParam item)
            {
                var size = (int)_object.getGlobalUserVariablesSetStateParamCount();
                _object.setGlobalUserVariablesSetStateParamCount((ulong)(size + 1));
                if ((int)_object.getGlobalUserVariablesSetStateParamCount() == size)
                {
                    throw new OutOfMemoryException();
                }
                _object.setGlobalUserVariablesSetStateParam((ulong)size, item);
            }
            
            /// <summary>
            /// The size != 0 guard keeps an empty list from throwing, because its count reads 0
            /// both before and after.
            /// </summary>
            public void Clear()
            {
                var size = (int)_object.getGlobalUserVariablesSetStateParamCount();
                _object.setGlobalUserVariablesSetStateParamCount(0);
                if (size != 0 && (int)_object.getGlobalUserVariablesSetStateParamCount() == size)
                {
                    throw new OutOfMemoryException();
                }
            }
            
            public bool Contains(WwiseGlobalUserVariablesSetStateParam item)
            {
                return IndexOf(item) != -1;
            }
            
            /// <summary>
            /// Writes element i to dst[arrayIndex + i] for each element, in native order.
            /// </summary>
            public void CopyTo(WwiseGlobalUserVariablesSetStateParam[] dst, int arrayIndex)
            {
                var j = 0;
                var size = (int)_object.getGlobalUserVariablesSetStateParamCount();
                for (int i = 0; i < size; ++i, ++j)
                {
                    dst[arrayIndex + j] = _object.getGlobalUserVariablesSetStateParam((ulong)i);
                }
            }
            
            /// <summary>
            /// Finds the first slot holding this exact object, shifts each later element down one
            /// place, nulls the old last slot and then shrinks the count. Example: removing B from
            /// [A, B, C] writes C at 1 and null at 2, then sets the count to 2, giving [A, C].
            /// </summary>
            public bool Remove(WwiseGlobalUserVariablesSetStateParam item)
            {
                var size = (int)_object.getGlobalUserVariablesSetStateParamCount();
                for (int i = 0; i < size; ++i)
                {
                    if (object.ReferenceEquals(item, _object.getGlobalUserVariablesSetStateParam((ulong)i)))
                    {
                        var oldItem = item;
                        for (int j = i; j < size; ++j)
                        {
                            _object.setGlobalUserVariablesSetStateParam(
                                (ulong)j,
                                (j != (size - 1)) ? _object.getGlobalUserVariablesSetStateParam((ulong)(j + 1)) : null);
                        }
                        
                        _object.setGlobalUserVariablesSetStateParamCount((ulong)(size - 1));
                        // An unchanged count means the shrink failed. The loop shifts the elements
                        // back up from the end and puts the item back at i, restoring [A, B, C] in
                        // the example, before throwing.
                        if ((int)_object.getGlobalUserVariablesSetStateParamCount() == size)
                        {
                            for (int j = size - 2; j >= i; --j)
                            {
                                _object.setGlobalUserVariablesSetStateParam((ulong)(j + 1), _object.getGlobalUserVariablesSetStateParam((ulong)j));
                            }
                            
                            _object.setGlobalUserVariablesSetStateParam((ulong)i, oldItem);
                            throw new OutOfMemoryException();
                        }
                        
                        return true;
                    }
                }
                
                return false;
            }
            
            public int Count
            {
                get
                {
                    return (int)_object.getGlobalUserVariablesSetStateParamCount();
                }
            }
            
            /// <summary>
            /// Always false, because Add, Insert, Remove and Clear all resize the native list.
            /// </summary>
            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }
            
            /// <summary>
            /// Uses ReferenceEquals, so a distinct object with equal contents is not found. A null
            /// item matches the first slot that reads back null.
            /// </summary>
            public int IndexOf(WwiseGlobalUserVariablesSetStateParam item)
            {
                var size = (int)_object.getGlobalUserVariablesSetStateParamCount();
                for (int i = 0; i < size; ++i)
                {
                    if (object.ReferenceEquals(item, _object.getGlobalUserVariablesSetStateParam((ulong)i)))
                    {
                        return i;
                    }
                }
                return -1;
            }
            
            /// <summary>
            /// Grows the count first, then moves elements up one slot, walking back from the old
            /// end to index so that no element is overwritten before it moves. Example: inserting X
            /// at 0 into [A, B] sets the count to 3, then slot2 = B, slot1 = A, slot0 = X.
            /// </summary>
            public void Insert(int index, WwiseGlobalUserVariablesSetStateParam item)
            {
                var size = (int)_object.getGlobalUserVariablesSetStateParamCount();
                _object.setGlobalUserVariablesSetStateParamCount((ulong)(size + 1));
                if ((int)_object.getGlobalUserVariablesSetStateParamCount() == size)
                {
                    throw new OutOfMemoryException();
                }
                for (var j = size - 1; j >= index; --j)
                {
                    _object.setGlobalUserVariablesSetStateParam((ulong)(j + 1), _object.getGlobalUserVariablesSetStateParam((ulong)j));
                }
                _object.setGlobalUserVariablesSetStateParam((ulong)index, item);
            }
            
            public void RemoveAt(int index)
            {
                var size = (int)_object.getGlobalUserVariablesSetStateParamCount();
                if ((index < 0) || (index >= size))
                {
                    throw new ArgumentOutOfRangeException();
                }
                // Removes the entry at index itself, even if the same object sits at a lower index.
                var oldItem = _object.getGlobalUserVariablesSetStateParam((ulong)index);
                for (int j = index; j < size; ++j)
                {
                    _object.setGlobalUserVariablesSetStateParam(
                        (ulong)j,
                        (j != (size - 1)) ? _object.getGlobalUserVariablesSetStateParam((ulong)(j + 1)) : null);
                }

                _object.setGlobalUserVariablesSetStateParamCount((ulong)(size - 1));
                // This is the same rollback as Remove: a failed shrink shifts the elements back up
                // and restores oldItem at index before throwing.
                if ((int)_object.getGlobalUserVariablesSetStateParamCount() == size)
                {
                    for (int j = size - 2; j >= index; --j)
                    {
                        _object.setGlobalUserVariablesSetStateParam((ulong)(j + 1), _object.getGlobalUserVariablesSetStateParam((ulong)j));
                    }

                    _object.setGlobalUserVariablesSetStateParam((ulong)index, oldItem);
                    throw new OutOfMemoryException();
                }
            }
            
            /// <summary>
            /// Both accessors check the index against the live count, so only 0 to Count - 1 is
            /// accepted. Setting replaces a slot and never resizes the list.
            /// </summary>
            public WwiseGlobalUserVariablesSetStateParam this[int index]
            {
                get
                {
                    var size = (int)_object.getGlobalUserVariablesSetStateParamCount();
                    if ((index < 0) || (index >= size))
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    return _object.getGlobalUserVariablesSetStateParam((ulong)index);
                }
                set
                {
                    var size = (int)_object.getGlobalUserVariablesSetStateParamCount();
                    if ((index < 0) || (index >= size))
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _object.setGlobalUserVariablesSetStateParam((ulong)index, value);
                }
            }
        }
        
        /// <summary>
        /// Returns a new container on every read. This is cheap, because the container holds only a
        /// reference to this list.
        /// </summary>
        public WrappedArrayContainer_GlobalUserVariablesSetStateParam GlobalUserVariablesSetStateParam
        {
            get
            {
                return new WrappedArrayContainer_GlobalUserVariablesSetStateParam(this);
            }
        }
    }
}
