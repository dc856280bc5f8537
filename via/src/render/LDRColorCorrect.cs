/*
 * Colour-correction stage of the LDR post-process, held by LDRPostProcess.ColorCorrect, with blend
 * rates and a natively stored, resizable list of ColorCubeElement entries. The ColorCubeElement
 * property wraps that list in a mutable IList. Every operation is built from four internal calls:
 * get and set the count, and get and set an element by position. Resizing reports failure only by
 * leaving the count unchanged. So each operation that resizes reads the count back, undoes any
 * element shifts it made, and throws OutOfMemoryException.
 */
namespace via.render
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    using via;
    using via.attribute;

    [NativeType]
    public class LDRColorCorrect : LDRPath
    {
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void beginBlend();
        [MethodImpl(MethodImplOptions.InternalCall)] [Obsolete("method via::render::LDRColorCorrect::getColorCubeElement() is deprecated. use wrapped property via::render.LDRColorCorrect.ColorCubeElement instead.")] public extern ColorCubeElement getColorCubeElement(UInt64 index);
        /// <summary>
        /// Returns UInt64. The wrapper casts it to int throughout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern UInt64 getColorCubeElementCount();
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void reset(Size size);
        [MethodImpl(MethodImplOptions.InternalCall)] [Obsolete("method via::render::LDRColorCorrect::setColorCubeElement() is deprecated. use wrapped property via::render.LDRColorCorrect.ColorCubeElement instead.")] public extern void setColorCubeElement(UInt64 index, ColorCubeElement value);
        /// <summary>
        /// The wrapper treats a count that reads back unchanged after this call as a failed resize.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setColorCubeElementCount(UInt64 size);
        public extern Single ColorCubeBlendRate { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Single ColorCube2BlendRate { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Single BlendRate { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern UInt32 BlendTargetIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Each read creates a new wrapper bound to this component. The wrapper keeps no copy of
        /// the list, so changes through one wrapper are seen by any other.
        /// </summary>
        public WrappedArrayContainer_ColorCubeElement ColorCubeElement => new WrappedArrayContainer_ColorCubeElement(this);
        
        /// <summary>
        /// Mutable IList adapter. It keeps no elements itself; all storage is the native list,
        /// which it reads and writes one position at a time.
        /// </summary>
        public class WrappedArrayContainer_ColorCubeElement : IList<ColorCubeElement>
        {
            /// <summary>
            /// The component every operation reads and writes. It is not null-checked.
            /// </summary>
            private LDRColorCorrect _object;
            
            public WrappedArrayContainer_ColorCubeElement(LDRColorCorrect v) => _object = v;
            
            public IEnumerator<ColorCubeElement> GetEnumerator()
            {
                var length = _object.getColorCubeElementCount();
                // The count is read once, so resizing during enumeration does not change the loop
                // bound.
                for (int i = 0; i < (int)length; i++) yield return _object.getColorCubeElement((ulong)i);
            }
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
            
            /// <summary>
            /// Grows the list by one, then stores the item in the new last slot. For example, count
            /// 3 resizes to 4 and writes position 3. If the count still reads 3, nothing has been
            /// written and OutOfMemoryException is thrown.
            /// </summary>
            public void Add(ColorCubeElement item)
            {
                var count = (int)_object.getColorCubeElementCount();
                _object.setColorCubeElementCount((ulong)(count + 1));
                if ((int)_object.getColorCubeElementCount() == count) throw new OutOfMemoryException();
                _object.setColorCubeElement((ulong)count, item);
            }
            
            /// <summary>
            /// Shrinks the list to zero. An empty list reads back 0 whether or not the call worked,
            /// so the count != 0 guard stops that case from being reported as a failure.
            /// </summary>
            public void Clear()
            {
                var count = (int)_object.getColorCubeElementCount();
                _object.setColorCubeElementCount(0);
                if (count != 0 && (int)_object.getColorCubeElementCount() == count) throw new OutOfMemoryException();
            }
            
            public bool Contains(ColorCubeElement item) => !(IndexOf(item) == -1);
            
            /// <summary>
            /// Writes count elements from dst[arrayIndex] onward. dst is not checked first, so a
            /// short array throws after the earlier slots are already filled.
            /// </summary>
            public void CopyTo(ColorCubeElement[] dst, int arrayIndex)
            {
                int j = 0;
                var length = (int)_object.getColorCubeElementCount();
                for (int i = 0; i < length; i++, j++) dst[arrayIndex + j] = _object.getColorCubeElement((ulong)i);
            }
            
            /// <summary>
            /// Removes the first element equal to item by ==. It shifts later elements down, clears
            /// the vacated last slot and then shrinks. For example, [a,b,c,d] with b matching
            /// becomes [a,c,d,null], then the count is set to 3. If the count stays 4, the loop
            /// below shifts c and d back up and b's slot is refilled, restoring [a,b,c,d] before
            /// OutOfMemoryException is thrown.
            /// </summary>
            public bool Remove(ColorCubeElement item)
            {
                var count = (int)_object.getColorCubeElementCount();
                for (int i = 0; i < count; i++)
                {
                    if (item == _object.getColorCubeElement((ulong)i))
                    {
                        // The argument, which compared equal to the stored element, is what the
                        // rollback writes back.
                        var lastItem = item;

                        for (int j = i; j < count; j++)
                            _object.setColorCubeElement((ulong)j, j != count - 1 ? _object.getColorCubeElement((ulong)(j + 1)) : null);

                        _object.setColorCubeElementCount((ulong)(count - 1));
                        if ((int)_object.getColorCubeElementCount() == count)
                        {
                            // Walks back to front so each element is copied up before its old slot
                            // is overwritten.
                            for (int j = count - 2; j >= i; j--) _object.setColorCubeElement((ulong)(j + 1), _object.getColorCubeElement((ulong)j));
                            
                            _object.setColorCubeElement((ulong)i, lastItem);
                            throw new OutOfMemoryException();
                        }
                        
                        return true;
                    }
                }

                // Reached when nothing matches, including on an empty list. The list is left
                // untouched.
                return false;
            }
            
            public int Count => (int)_object.getColorCubeElementCount();
            /// <summary>
            /// False because Add, Insert, Remove, RemoveAt, Clear and the setter all change the
            /// native list.
            /// </summary>
            public bool IsReadOnly => false;
            
            public int IndexOf(ColorCubeElement item)
            {
                var length = (int)_object.getColorCubeElementCount();
                for (int j = 0; j < length; j++)
                {
                    // Linear search returning the first position equal by ==, or -1.
                    if (item == _object.getColorCubeElement((ulong)j)) return j;
                }

                return -1;
            }
            
            /// <summary>
            /// Grows the list first. Then, working back to front, it moves every element from the
            /// old last position down to index up one slot, and writes item at index. For example,
            /// count 3 and index 1: resize to 4, slot3=slot2, slot2=slot1, slot1=item. With index
            /// equal to count, the loop does not run and item is appended. If the resize fails,
            /// nothing has moved yet when the exception is thrown.
            /// </summary>
            public void Insert(int index, ColorCubeElement item)
            {
                var count = (int)_object.getColorCubeElementCount();
                _object.setColorCubeElementCount((ulong)(count + 1));
                
                if ((int)_object.getColorCubeElementCount() == count) throw new OutOfMemoryException();

                for (int i = count - 1; i >= index; i--) _object.setColorCubeElement((ulong)(i + 1), _object.getColorCubeElement((ulong)i));
                
                _object.setColorCubeElement((ulong)index, item);
            }
            
            /// <summary>
            /// Same shift-down, clear, shrink and rollback sequence as Remove. Here the position is
            /// checked against the count first, and the rollback restores the exact stored element.
            /// </summary>
            public void RemoveAt(int index)
            {
                var count = (int)_object.getColorCubeElementCount();
                if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                // Removes the element at index itself; later elements shift down one slot.
                var lastItem = _object.getColorCubeElement((ulong)index);
                for (int j = index; j < count; j++)
                    _object.setColorCubeElement((ulong)j, j != count - 1 ? _object.getColorCubeElement((ulong)(j + 1)) : null);

                _object.setColorCubeElementCount((ulong)(count - 1));
                if ((int)_object.getColorCubeElementCount() == count)
                {
                    for (int j = count - 2; j >= index; j--) _object.setColorCubeElement((ulong)(j + 1), _object.getColorCubeElement((ulong)j));

                    _object.setColorCubeElement((ulong)index, lastItem);
                    throw new OutOfMemoryException();
                }
            }
            
            /// <summary>
            /// Both accessors check the position against the current count. The setter never
            /// resizes, so with 2 elements writing position 2 throws instead of appending.
            /// </summary>
            public ColorCubeElement this[int index]
            {
                get
                {
                    var count = (int)_object.getColorCubeElementCount();
                    if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                    return _object.getColorCubeElement((ulong)index);
                }
                set
                {
                    var count = (int)_object.getColorCubeElementCount();
                    if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                    _object.setColorCubeElement((ulong)index, value);
                }
            }
        }
    }
}
