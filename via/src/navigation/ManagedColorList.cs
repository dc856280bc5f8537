/*
 * Wraps a native array of Color values; DrawMapGraphHandle.AttributeColors is of this type. The
 * Colors property hands out a new IList<Color> view each time, and the view keeps nothing but this
 * object, so indexing, searching and resizing all go to getColors, setColors, getColorsCount and
 * setColorsCount. Growing or shrinking is checked by reading the count back. When it has not
 * changed, the view undoes any shift it made and throws OutOfMemoryException.
 */
namespace via.navigation {
    [ via.attribute.NativeType ]
    public class ManagedColorList
    {
        public ManagedColorList() {}
        
        /// <summary>
        /// Returns a throwaway view; keeping one around is equivalent to calling Colors again.
        /// </summary>
        public ManagedColorList.WrappedArrayContainer_Colors Colors
        {
            get
            {
                return new ManagedColorList.WrappedArrayContainer_Colors(this);
            }
        }
        
        /// <summary>
        /// List semantics over the native colours: equality is Color.Equals, and a removed colour's
        /// freed last slot is set to new Color() before the shrink.
        /// </summary>
        public class WrappedArrayContainer_Colors : System.Collections.Generic.IList<Color>, System.Collections.Generic.ICollection<Color>, System.Collections.Generic.IEnumerable<Color>, System.Collections.IEnumerable
        {
            private ManagedColorList _object;
            
            public WrappedArrayContainer_Colors(ManagedColorList v)
            {
                this._object = v;
            }
            
            /// <summary>
            /// Yields colours 0 to Count-1 as counted at the start, each read when requested.
            /// </summary>
            public System.Collections.Generic.IEnumerator<Color> GetEnumerator()
            {
                int length = (int) this._object.getColorsCount();
                for(var i = 0;i < length;++i)
                    yield return this._object.getColors((uint)(i));
            }
            
            System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
            
            /// <summary>
            /// Grow by one, check, then write: 0 colours becomes 1 with item in slot 0, unless the
            /// count stays 0, which throws.
            /// </summary>
            public void Add(Color item)
            {
                int length = (int) this._object.getColorsCount();
                this._object.setColorsCount((uint)(length + 1));
                if (this._object.getColorsCount() == length)
                {
                    // failed to resize array
                    throw new System.OutOfMemoryException();
                }
                this._object.setColors((uint)(length), item);
            }
            
            /// <summary>
            /// Drops every colour with a single count change.
            /// </summary>
            public void Clear()
            {
                int length = (int) this._object.getColorsCount();
                // Clearing an empty list does not throw, though zero equals the old count.
                this._object.setColorsCount(0);
                if (length != 0 && this._object.getColorsCount() == length)
                {
                    // failed to resize array
                    throw new System.OutOfMemoryException();
                }
            }
            
            /// <summary>
            /// IndexOf-based, so the answer follows Color.Equals.
            /// </summary>
            public bool Contains(Color item)
            {
                return (this.IndexOf(item) != -1);
            }
            
            /// <summary>
            /// Fills dst[arrayIndex] onward with the colours in native order; dst must have room
            /// for Count of them.
            /// </summary>
            public void CopyTo(Color[] dst, int arrayIndex)
            {
                int dstIndex = 0;
                int length = (int) this._object.getColorsCount();
                for(var i = 0;i < length;++i)
                {
                    dst[arrayIndex + dstIndex] = this._object.getColors((uint)(i));
                    dstIndex++;
                }
            }
            
            /// <summary>
            /// Finds the first equal colour, shifts the rest down, blanks the last slot and
            /// shrinks; returns false when no colour matches, with nothing written.
            /// </summary>
            public bool Remove(Color item)
            {
                int length = (int) this._object.getColorsCount();
                for (int i = 0; i < length; i++)
                {
                    if (item.Equals(this._object.getColors((uint)(i))))
                    {
                        var tmp = item;
                        for (int j = i; j < length; j++)
                        {
                            this._object.setColors((uint)(j), (j == length - 1) ? new Color() : this._object.getColors((uint)(j + 1)));
                        }
                        this._object.setColorsCount((uint)(length - 1));
                        // If the count did not drop, the loop below copies colours back up from
                        // the top and item goes back at i before the throw, restoring the list as
                        // it was.
                        if (this._object.getColorsCount() == length)
                        {
                            // failed to resize array
                            for (int j = length - 2; j >= i; j--)
                            {
                                var tmp2 = this._object.getColors((uint)(j));
                                this._object.setColors((uint)(j + 1), tmp2);
                            }
                            this._object.setColors((uint)(i), tmp);
                            throw new System.OutOfMemoryException();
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
                    return (int) this._object.getColorsCount();
                }
            }
            
            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }
            
            /// <summary>
            /// Returns the first matching slot from 0 upward, or -1.
            /// </summary>
            public int IndexOf(Color item)
            {
                int length = (int) this._object.getColorsCount();
                for (int i = 0; i < length; i++)
                {
                    if (item.Equals(this._object.getColors((uint)(i))))
                    {
                        return i;
                    }
                }
                return -1;
            }
            
            /// <summary>
            /// With [r,g] and Insert(0, b): the count becomes 3, slot 2=g, slot 1=r, slot 0=b,
            /// giving [b,r,g]. The grow is checked before any slot moves.
            /// </summary>
            public void Insert(int index, Color item)
            {
                int length = (int) this._object.getColorsCount();
                this._object.setColorsCount((uint) (length + 1));
                if (this._object.getColorsCount() == length)
                {
                    // failed to resize array
                    throw new System.OutOfMemoryException();
                }
                for (int i = length - 1; i >= index; i--)
                {
                    var tmp = this._object.getColors((uint)(i));
                    this._object.setColors((uint)(i + 1), tmp);
                }
                this._object.setColors((uint)(index), item);
            }
            
            /// <summary>
            /// Removes the colour at index; later colours move down one slot.
            /// </summary>
            public void RemoveAt(int index)
            {
                int length = (int) this._object.getColorsCount();
                if (index < 0 || index >= length)
                {
                    throw new System.ArgumentOutOfRangeException();
                }
                // The value to restore if the shrink below does not take effect.
                var removed = this._object.getColors((uint)(index));
                for (int j = index; j < length; j++)
                    this._object.setColors((uint)(j), j == length - 1 ? new Color() : this._object.getColors((uint)(j + 1)));
                this._object.setColorsCount((uint)(length - 1));
                // A shrink that did not happen is undone top down, then the saved colour returns
                // to index.
                if ((int) this._object.getColorsCount() == length)
                {
                    for (int j = length - 2; j >= index; j--)
                        this._object.setColors((uint)(j + 1), this._object.getColors((uint)(j)));
                    this._object.setColors((uint)(index), removed);
                    throw new System.OutOfMemoryException();
                }
            }
            
            /// <summary>
            /// Index must be within 0 to Count-1 for both get and set, checked before the uint
            /// cast.
            /// </summary>
            public Color this[int index]
            {
                get
                {
                    int length = (int) this._object.getColorsCount();
                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    return this._object.getColors((uint)(index));
                }
                set
                {
                    int length = (int) this._object.getColorsCount();
                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    var tmp = value;
                    this._object.setColors((uint)(index), tmp);
                }
            }
        }
        
        /// <summary>
        /// Per-slot native read used by every Colors member; direct calls are marked obsolete.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        [ System.Obsolete("method via::navigation::ManagedColorList::getColors() is deprecated. use wrapped property via::navigation.ManagedColorList.Colors instead.") ]
        public extern Color getColors(uint index);
        
        /// <summary>
        /// Live colour count; reread after each setColorsCount to spot a resize that did not
        /// happen.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        public extern uint getColorsCount();
        
        /// <summary>
        /// Per-slot native write used by every Colors mutation; direct calls are marked obsolete.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        [ System.Obsolete("method via::navigation::ManagedColorList::setColors() is deprecated. use wrapped property via::navigation.ManagedColorList.Colors instead.") ]
        public extern void setColors(uint index, Color c);
        
        /// <summary>
        /// Native resize without a result value; getColorsCount shows whether it worked.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        public extern void setColorsCount(uint cnt);
    }
}
