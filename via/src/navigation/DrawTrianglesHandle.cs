/*
 * Holds a natively backed list of Triangle values, with a Color and an int QueryTriangleCount
 * beside it. Triangles returns a new stateless IList view on each access, and every member of that
 * view reads, writes or resizes the native array directly through getTriangles, setTriangles,
 * getTrianglesCount and setTrianglesCount. A resize is confirmed by reading the count back. An
 * unchanged count becomes OutOfMemoryException, after any shifted triangles are moved back.
 */
namespace via.navigation {
    [ via.attribute.NativeType ]
    public class DrawTrianglesHandle : AIMapToolHandle
    {
        public const int QueryMaxCount = 1024;
        
        public DrawTrianglesHandle() {}
        
        /// <summary>
        /// New view per access; it stores only this handle, so any number of views see the same
        /// triangles.
        /// </summary>
        public DrawTrianglesHandle.WrappedArrayContainer_Triangles Triangles
        {
            get
            {
                return new DrawTrianglesHandle.WrappedArrayContainer_Triangles(this);
            }
        }
        
        /// <summary>
        /// Triangle list view; matching uses Triangle.Equals and a freed slot gets new Triangle().
        /// </summary>
        public class WrappedArrayContainer_Triangles : System.Collections.Generic.IList<Triangle>, System.Collections.Generic.ICollection<Triangle>, System.Collections.Generic.IEnumerable<Triangle>, System.Collections.IEnumerable
        {
            private DrawTrianglesHandle _object;
            
            public WrappedArrayContainer_Triangles(DrawTrianglesHandle v)
            {
                this._object = v;
            }
            
            /// <summary>
            /// Count taken once at the start; each Triangle is fetched only when the enumerator
            /// advances to it.
            /// </summary>
            public System.Collections.Generic.IEnumerator<Triangle> GetEnumerator()
            {
                int length = (int) this._object.getTrianglesCount();
                for(var i = 0;i < length;++i)
                    yield return this._object.getTriangles((uint)(i));
            }
            
            System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
            
            /// <summary>
            /// Count 5 becomes 6 and item goes to slot 5; if the count still reads 5 the method
            /// throws before writing anything.
            /// </summary>
            public void Add(Triangle item)
            {
                int length = (int) this._object.getTrianglesCount();
                this._object.setTrianglesCount((uint)(length + 1));
                if (this._object.getTrianglesCount() == length)
                {
                    // failed to resize array
                    throw new System.OutOfMemoryException();
                }
                this._object.setTriangles((uint)(length), item);
            }
            
            public void Clear()
            {
                int length = (int) this._object.getTrianglesCount();
                // Clearing an empty array does not throw, though zero equals the old count.
                this._object.setTrianglesCount(0);
                if (length != 0 && this._object.getTrianglesCount() == length)
                {
                    // failed to resize array
                    throw new System.OutOfMemoryException();
                }
            }
            
            /// <summary>
            /// True when IndexOf finds a Triangle that Equals item.
            /// </summary>
            public bool Contains(Triangle item)
            {
                return (this.IndexOf(item) != -1);
            }
            
            /// <summary>
            /// Writes Count triangles into dst from arrayIndex in native order; dst must hold
            /// arrayIndex + Count elements.
            /// </summary>
            public void CopyTo(Triangle[] dst, int arrayIndex)
            {
                int dstIndex = 0;
                int length = (int) this._object.getTrianglesCount();
                for(var i = 0;i < length;++i)
                {
                    dst[arrayIndex + dstIndex] = this._object.getTriangles((uint)(i));
                    dstIndex++;
                }
            }
            
            /// <summary>
            /// The first match by Equals is removed: later slots move down, the last slot is reset
            /// to a default Triangle, the count drops by one, and true is returned; with no match
            /// it returns false and writes nothing.
            /// </summary>
            public bool Remove(Triangle item)
            {
                int length = (int) this._object.getTrianglesCount();
                for (int i = 0; i < length; i++)
                {
                    if (item.Equals(this._object.getTriangles((uint)(i))))
                    {
                        var tmp = item;
                        for (int j = i; j < length; j++)
                        {
                            this._object.setTriangles((uint)(j), (j == length - 1) ? new Triangle() : this._object.getTriangles((uint)(j + 1)));
                        }
                        this._object.setTrianglesCount((uint)(length - 1));
                        // Unchanged count after the shrink: the loop below moves triangles back up
                        // from slot length-2 toward i and restores item at i, so [p,q,r] with q
                        // removed goes [p,r,default] and back to [p,q,r].
                        if (this._object.getTrianglesCount() == length)
                        {
                            // failed to resize array
                            for (int j = length - 2; j >= i; j--)
                            {
                                var tmp2 = this._object.getTriangles((uint)(j));
                                this._object.setTriangles((uint)(j + 1), tmp2);
                            }
                            this._object.setTriangles((uint)(i), tmp);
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
                    return (int) this._object.getTrianglesCount();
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
            /// Linear scan; -1 when no triangle Equals item, including on an empty array.
            /// </summary>
            public int IndexOf(Triangle item)
            {
                int length = (int) this._object.getTrianglesCount();
                for (int i = 0; i < length; i++)
                {
                    if (item.Equals(this._object.getTriangles((uint)(i))))
                    {
                        return i;
                    }
                }
                return -1;
            }
            
            /// <summary>
            /// Grow first, then shift slots from length-1 down to index up by one and store item at
            /// index; shifting top first keeps each triangle from being overwritten before it
            /// moves.
            /// </summary>
            public void Insert(int index, Triangle item)
            {
                int length = (int) this._object.getTrianglesCount();
                this._object.setTrianglesCount((uint) (length + 1));
                if (this._object.getTrianglesCount() == length)
                {
                    // failed to resize array
                    throw new System.OutOfMemoryException();
                }
                for (int i = length - 1; i >= index; i--)
                {
                    var tmp = this._object.getTriangles((uint)(i));
                    this._object.setTriangles((uint)(i + 1), tmp);
                }
                this._object.setTriangles((uint)(index), item);
            }
            
            /// <summary>
            /// Removes the triangle at index; later triangles move down one slot.
            /// </summary>
            public void RemoveAt(int index)
            {
                int length = (int) this._object.getTrianglesCount();
                if (index < 0 || index >= length)
                {
                    throw new System.ArgumentOutOfRangeException();
                }
                // Held for the rollback if the native count refuses to shrink.
                var removed = this._object.getTriangles((uint)(index));
                for (int j = index; j < length; j++)
                    this._object.setTriangles((uint)(j), j == length - 1 ? new Triangle() : this._object.getTriangles((uint)(j + 1)));
                this._object.setTrianglesCount((uint)(length - 1));
                // Same undo as in Remove, but the value put back is the one read from the slot,
                // not a caller argument.
                if ((int) this._object.getTrianglesCount() == length)
                {
                    for (int j = length - 2; j >= index; j--)
                        this._object.setTriangles((uint)(j + 1), this._object.getTriangles((uint)(j)));
                    this._object.setTriangles((uint)(index), removed);
                    throw new System.OutOfMemoryException();
                }
            }
            
            /// <summary>
            /// Range checks use the live count and come before the uint cast, so index -1 throws
            /// rather than reaching the native call.
            /// </summary>
            public Triangle this[int index]
            {
                get
                {
                    int length = (int) this._object.getTrianglesCount();
                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    return this._object.getTriangles((uint)(index));
                }
                set
                {
                    int length = (int) this._object.getTrianglesCount();
                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    var tmp = value;
                    this._object.setTriangles((uint)(index), tmp);
                }
            }
        }
        
        /// <summary>
        /// Native element read behind Triangles; marked obsolete for direct calls.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        [ System.Obsolete("method via::navigation::DrawTrianglesHandle::getTriangles() is deprecated. use wrapped property via::navigation.DrawTrianglesHandle.Triangles instead.") ]
        public extern Triangle getTriangles(uint index);
        
        /// <summary>
        /// Every size the view uses comes from here; it is reread after every resize to see whether
        /// the resize took effect.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        public extern uint getTrianglesCount();
        
        /// <summary>
        /// Native element write behind Triangles; marked obsolete for direct calls.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        [ System.Obsolete("method via::navigation::DrawTrianglesHandle::setTriangles() is deprecated. use wrapped property via::navigation.DrawTrianglesHandle.Triangles instead.") ]
        public extern void setTriangles(uint index, Triangle t);
        
        /// <summary>
        /// Resize call with no result; success is judged by getTrianglesCount afterwards.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        public extern void setTrianglesCount(uint cnt);
        
        public extern Color Color {get; set;}

        public extern int QueryTriangleCount {get; set;}
    }
}
