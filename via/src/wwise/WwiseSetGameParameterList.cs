/*
 * Exposes a native list of WwiseSetGameParameterParam entries, plus native initialize, copy and
 * lifecycle calls, and offers the entries as a live IList through the SetGameParameterParam
 * property. The container keeps only the owning list and routes every read, write and resize
 * through the count and per-index accessors. Length changes work by writing a new count and
 * checking it afterwards. When the count is unchanged, the change is undone, including any shifted
 * elements, and OutOfMemoryException is thrown. Searches use reference identity rather than value
 * equality.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseSetGameParameterList : Wwise
    {
        /// <summary>
        /// A native call that takes an index and a param. The wrapper container does not use it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void copySetGameParameterParam(ulong index, WwiseSetGameParameterParam set_game_parameter_param_ptr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseSetGameParameterList::getSetGameParameterParam() is deprecated. use wrapped property via::wwise.WwiseSetGameParameterList.SetGameParameterParam instead.")]
        public extern WwiseSetGameParameterParam getSetGameParameterParam(ulong index);
        
        /// <summary>
        /// A ulong count that the wrapper casts to int for bounds checks and loops.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getSetGameParameterParamCount();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void initialize();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void onUnload();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void reset();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseSetGameParameterList::setSetGameParameterParam() is deprecated. use wrapped property via::wwise.WwiseSetGameParameterList.SetGameParameterParam instead.")]
        public extern void setSetGameParameterParam(ulong index, WwiseSetGameParameterParam set_game_parameter_param_ptr);
        
        /// <summary>
        /// The wrapper changes the length only through this call, reading the count again to learn
        /// whether it succeeded.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setSetGameParameterParamCount(ulong count);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void start();
        
        /// <summary>
        /// A pass-through IList whose only state is the owning list. Every member works on native
        /// storage directly.
        /// </summary>
        public class WrappedArrayContainer_SetGameParameterParam : IList<WwiseSetGameParameterParam>
        {
            private WwiseSetGameParameterList _object;
            
            public WrappedArrayContainer_SetGameParameterParam(WwiseSetGameParameterList v)
            {
                _object = v;
            }
            
            /// <summary>
            /// Takes the count once when enumeration begins, then reads each element from native
            /// storage as it is yielded.
            /// </summary>
            public IEnumerator<WwiseSetGameParameterParam> GetEnumerator()
            {
                var count = (int)_object.getSetGameParameterParamCount();
                for (int i = 0; i < count; ++i)
                {
                    yield return _object.getSetGameParameterParam((ulong)i);
                }
            }
            
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
            
            /// <summary>
            /// Appends by raising the count to size + 1 and storing the item at index size.
            /// Example: with 0 params, the count becomes 1 and the item goes to index 0. A
            /// read-back count of 0 throws first.
            /// </summary>
            public void Add(WwiseSetGameParameterParam item)
            {
                var size = (int)_object.getSetGameParameterParamCount();
                _object.setSetGameParameterParamCount((ulong)(size + 1));
                if ((int)_object.getSetGameParameterParamCount() == size)
                {
                    throw new OutOfMemoryException();
                }
                _object.setSetGameParameterParam((ulong)size, item);
            }
            
            /// <summary>
            /// An empty list reads 0 before and after the resize, so size != 0 stops that case from
            /// being taken for a failure.
            /// </summary>
            public void Clear()
            {
                var size = (int)_object.getSetGameParameterParamCount();
                _object.setSetGameParameterParamCount(0);
                if (size != 0 && (int)_object.getSetGameParameterParamCount() == size)
                {
                    throw new OutOfMemoryException();
                }
            }
            
            public bool Contains(WwiseSetGameParameterParam item)
            {
                return IndexOf(item) != -1;
            }
            
            /// <summary>
            /// Places native element i at dst[arrayIndex + i] for every element.
            /// </summary>
            public void CopyTo(WwiseSetGameParameterParam[] dst, int arrayIndex)
            {
                var j = 0;
                var size = (int)_object.getSetGameParameterParamCount();
                for (int i = 0; i < size; ++i, ++j)
                {
                    dst[arrayIndex + j] = _object.getSetGameParameterParam((ulong)i);
                }
            }
            
            /// <summary>
            /// Locates the first slot holding this exact object, copies each following slot down
            /// one place, clears the final slot to null and reduces the count. Example: removing K
            /// from [K, L] writes L at 0 and null at 1, then count 1, leaving [L].
            /// </summary>
            public bool Remove(WwiseSetGameParameterParam item)
            {
                var size = (int)_object.getSetGameParameterParamCount();
                for (int i = 0; i < size; ++i)
                {
                    if (object.ReferenceEquals(item, _object.getSetGameParameterParam((ulong)i)))
                    {
                        var oldItem = item;
                        for (int j = i; j < size; ++j)
                        {
                            _object.setSetGameParameterParam(
                                (ulong)j,
                                (j != (size - 1)) ? _object.getSetGameParameterParam((ulong)(j + 1)) : null);
                        }
                        
                        _object.setSetGameParameterParamCount((ulong)(size - 1));
                        // The count did not drop, so each shifted element is copied back up and
                        // the removed item is put back at i, returning [K, L] in the example
                        // before the exception.
                        if ((int)_object.getSetGameParameterParamCount() == size)
                        {
                            for (int j = size - 2; j >= i; --j)
                            {
                                _object.setSetGameParameterParam((ulong)(j + 1), _object.getSetGameParameterParam((ulong)j));
                            }
                            
                            _object.setSetGameParameterParam((ulong)i, oldItem);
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
                    return (int)_object.getSetGameParameterParamCount();
                }
            }
            
            /// <summary>
            /// Reports writable because the list's length and contents can both be changed through
            /// this container.
            /// </summary>
            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }
            
            /// <summary>
            /// Only the same object instance matches. Two params with identical settings are still
            /// different entries.
            /// </summary>
            public int IndexOf(WwiseSetGameParameterParam item)
            {
                var size = (int)_object.getSetGameParameterParamCount();
                for (int i = 0; i < size; ++i)
                {
                    if (object.ReferenceEquals(item, _object.getSetGameParameterParam((ulong)i)))
                    {
                        return i;
                    }
                }
                return -1;
            }
            
            /// <summary>
            /// The count grows before any element moves, and the copy runs from the highest index
            /// down so each value is read before its slot is overwritten. Example: inserting Z at 1
            /// into [K, L] sets count 3, slot2 = L, slot1 = Z.
            /// </summary>
            public void Insert(int index, WwiseSetGameParameterParam item)
            {
                var size = (int)_object.getSetGameParameterParamCount();
                _object.setSetGameParameterParamCount((ulong)(size + 1));
                if ((int)_object.getSetGameParameterParamCount() == size)
                {
                    throw new OutOfMemoryException();
                }
                for (var j = size - 1; j >= index; --j)
                {
                    _object.setSetGameParameterParam((ulong)(j + 1), _object.getSetGameParameterParam((ulong)j));
                }
                _object.setSetGameParameterParam((ulong)index, item);
            }
            
            public void RemoveAt(int index)
            {
                var size = (int)_object.getSetGameParameterParamCount();
                if ((index < 0) || (index >= size))
                {
                    throw new ArgumentOutOfRangeException();
                }
                // Removes the entry at index itself, even if the same object sits earlier.
                var oldItem = _object.getSetGameParameterParam((ulong)index);
                for (int j = index; j < size; ++j)
                {
                    _object.setSetGameParameterParam(
                        (ulong)j,
                        (j != (size - 1)) ? _object.getSetGameParameterParam((ulong)(j + 1)) : null);
                }

                _object.setSetGameParameterParamCount((ulong)(size - 1));
                // On a failed shrink, the slots from index onward are shifted back up and oldItem
                // is written back to index, then the exception is raised.
                if ((int)_object.getSetGameParameterParamCount() == size)
                {
                    for (int j = size - 2; j >= index; --j)
                    {
                        _object.setSetGameParameterParam((ulong)(j + 1), _object.getSetGameParameterParam((ulong)j));
                    }

                    _object.setSetGameParameterParam((ulong)index, oldItem);
                    throw new OutOfMemoryException();
                }
            }
            
            /// <summary>
            /// Both accessors validate against the current count and reject indexes below 0 or at
            /// or past it. Assigning overwrites the slot and leaves the count unchanged.
            /// </summary>
            public WwiseSetGameParameterParam this[int index]
            {
                get
                {
                    var size = (int)_object.getSetGameParameterParamCount();
                    if ((index < 0) || (index >= size))
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    return _object.getSetGameParameterParam((ulong)index);
                }
                set
                {
                    var size = (int)_object.getSetGameParameterParamCount();
                    if ((index < 0) || (index >= size))
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _object.setSetGameParameterParam((ulong)index, value);
                }
            }
        }
        
        /// <summary>
        /// A new wrapper is created per read. It only references this list, so creating one copies
        /// nothing.
        /// </summary>
        public WrappedArrayContainer_SetGameParameterParam SetGameParameterParam
        {
            get
            {
                return new WrappedArrayContainer_SetGameParameterParam(this);
            }
        }
    }
}
