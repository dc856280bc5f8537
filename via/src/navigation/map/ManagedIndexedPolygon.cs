/*
 * Holds a natively stored list of uint values named Vertices, plus a ulong Attribute and an
 * Enabled flag. The Vertices property returns a new IList<uint> view each time that keeps only
 * this object and forwards every element access and resize to getVertices, setVertices,
 * getVerticesCount and setVerticesCount. Since setVerticesCount returns nothing, each resize is
 * followed by a count read. A count that did not change is reported as OutOfMemoryException after
 * any moved elements are put back.
 */
namespace via.navigation.map {
    [ via.attribute.NativeType ]
    public class ManagedIndexedPolygon
    {
        public ManagedIndexedPolygon() {}
        
        /// <summary>
        /// Stateless view; separate accesses all see the same native uint array.
        /// </summary>
        public ManagedIndexedPolygon.WrappedArrayContainer_Vertices Vertices
        {
            get
            {
                return new ManagedIndexedPolygon.WrappedArrayContainer_Vertices(this);
            }
        }
        
        /// <summary>
        /// uint list view; values compare with ==, and a removed value's freed last slot is set to
        /// 0 before the count shrinks.
        /// </summary>
        public class WrappedArrayContainer_Vertices : System.Collections.Generic.IList<System.UInt32>, System.Collections.Generic.ICollection<System.UInt32>, System.Collections.Generic.IEnumerable<System.UInt32>, System.Collections.IEnumerable
        {
            private ManagedIndexedPolygon _object;
            
            public WrappedArrayContainer_Vertices(ManagedIndexedPolygon v)
            {
                this._object = v;
            }
            
            /// <summary>
            /// Count read once up front; each uint is fetched lazily as enumeration proceeds.
            /// </summary>
            public System.Collections.Generic.IEnumerator<System.UInt32> GetEnumerator()
            {
                int length = (int) this._object.getVerticesCount();
                for(var i = 0;i < length;++i)
                    yield return this._object.getVertices((uint)(i));
            }
            
            System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
            
            /// <summary>
            /// [7,9] plus 4: the count is set to 3, the method throws if it still reads 2, and
            /// otherwise slot 2 gets 4, giving [7,9,4].
            /// </summary>
            public void Add(System.UInt32 item)
            {
                int count = (int) this._object.getVerticesCount();
                this._object.setVerticesCount((uint)(count + 1));
                if (this._object.getVerticesCount() == count)
                {
                    // failed to resize array
                    throw new System.OutOfMemoryException();
                }
                this._object.setVertices((uint)(count), item);
            }
            
            public void Clear()
            {
                int count = (int) this._object.getVerticesCount();
                // Clearing an already empty array leaves the count at zero, which equals the old
                // count, so that case is not taken as a failure.
                this._object.setVerticesCount(0);
                if (count != 0 && this._object.getVerticesCount() == count)
                {
                    // failed to resize array
                    throw new System.OutOfMemoryException();
                }
            }
            
            /// <summary>
            /// Delegates to IndexOf, a plain == scan over the uints.
            /// </summary>
            public bool Contains(System.UInt32 item)
            {
                return (this.IndexOf(item) != -1);
            }
            
            /// <summary>
            /// Copies slots 0 to Count-1 into dst starting at arrayIndex; dst must be long enough
            /// for all of them.
            /// </summary>
            public void CopyTo(System.UInt32[] dst, int arrayIndex)
            {
                int dstIndex = 0;
                int length = (int) this._object.getVerticesCount();
                for(var i = 0;i < length;++i)
                {
                    dst[arrayIndex + dstIndex] = this._object.getVertices((uint)(i));
                    dstIndex++;
                }
            }
            
            /// <summary>
            /// Only the first occurrence of item is removed; for [5,3,5] Remove(5) shifts to
            /// [3,5,0] and shrinks to [3,5].
            /// </summary>
            public bool Remove(System.UInt32 item)
            {
                int count = (int) this._object.getVerticesCount();
                for (int i = 0; i < count; i++)
                {
                    if (item == this._object.getVertices((uint)(i)))
                    {
                        var tmp = item;
                        for (int j = i; j < count; j++)
                        {
                            // The last slot takes 0 since there is nothing above it to copy.
                            this._object.setVertices((uint)(j), (j == count - 1) ? 0 : this._object.getVertices((uint)(j + 1)));
                        }
                        this._object.setVerticesCount((uint)(count - 1));
                        // A shrink that failed is rolled back: the loop moves values up from slot
                        // count-2 to i, then item goes back to slot i.
                        if (this._object.getVerticesCount() == count)
                        {
                            // failed to resize array
                            for (int j = count - 2; j >= i; j--)
                            {
                                this._object.setVertices((uint)(j + 1), this._object.getVertices((uint)(j)));
                            }
                            this._object.setVertices((uint)(i), tmp);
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
                    return (int) this._object.getVerticesCount();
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
            /// First slot whose value == item, or -1 when none does or the array is empty.
            /// </summary>
            public int IndexOf(System.UInt32 item)
            {
                int count = (int) this._object.getVerticesCount();
                for (int i = 0; i < count; i++)
                {
                    if (item == this._object.getVertices((uint)(i)))
                    {
                        return i;
                    }
                }
                return -1;
            }
            
            /// <summary>
            /// Grow, check, then move values up from the top down to index and write item: [1,2]
            /// with Insert(1, 8) becomes [1,8,2].
            /// </summary>
            public void Insert(int index, System.UInt32 item)
            {
                int count = (int) this._object.getVerticesCount();
                this._object.setVerticesCount((uint) (count + 1));
                if (this._object.getVerticesCount() == count)
                {
                    // failed to resize array
                    throw new System.OutOfMemoryException();
                }
                for (int i = count - 1; i >= index; i--)
                {
                    this._object.setVertices((uint)(i + 1), this._object.getVertices((uint)(i)));
                }
                this._object.setVertices((uint)(index), item);
            }
            
            /// <summary>
            /// Removes by position, so with duplicates the element at index is the one removed.
            /// </summary>
            public void RemoveAt(int index)
            {
                int count = (int) this._object.getVerticesCount();
                if (index < 0 || index >= count)
                {
                    throw new System.ArgumentOutOfRangeException();
                }
                // Kept to restore the slot if the shrink fails.
                var removed = this._object.getVertices((uint)(index));
                for (int j = index; j < count; j++)
                    this._object.setVertices((uint)(j), j == count - 1 ? 0u : this._object.getVertices((uint)(j + 1)));
                this._object.setVerticesCount((uint)(count - 1));
                // An unchanged count triggers the same top-down undo as Remove, with the saved
                // value written back at index.
                if ((int) this._object.getVerticesCount() == count)
                {
                    for (int j = count - 2; j >= index; j--)
                        this._object.setVertices((uint)(j + 1), this._object.getVertices((uint)(j)));
                    this._object.setVertices((uint)(index), removed);
                    throw new System.OutOfMemoryException();
                }
            }
            
            /// <summary>
            /// Get and set both check index against the live count before casting to uint, so
            /// out-of-range and negative indices throw ArgumentOutOfRangeException.
            /// </summary>
            public System.UInt32 this[int index]
            {
                get
                {
                    int count = (int) this._object.getVerticesCount();
                    if (index < 0 || index >= count)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    return this._object.getVertices((uint)(index));
                }
                set
                {
                    int count = (int) this._object.getVerticesCount();
                    if (index < 0 || index >= count)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    this._object.setVertices((uint)(index), value);
                }
            }
        }
        
        /// <summary>
        /// Native read of one polygon vertex value; direct calls are marked obsolete in favour of
        /// Vertices.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        [ System.Obsolete("method via::navigation::map::ManagedIndexedPolygon::getVertices() is deprecated. use wrapped property via::navigation::map.ManagedIndexedPolygon.Vertices instead.") ]
        public extern uint getVertices(uint index);
        
        /// <summary>
        /// Rereading this after every setVerticesCount is how the view tells a failed resize from a
        /// successful one.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        public extern uint getVerticesCount();
        
        public extern ulong Attribute {get; set;}
        
        public extern bool Enabled {get; set;}
        
        /// <summary>
        /// Native write of one vertex value; used for appends, shifts, rollbacks and the indexer
        /// setter.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        [ System.Obsolete("method via::navigation::map::ManagedIndexedPolygon::setVertices() is deprecated. use wrapped property via::navigation::map.ManagedIndexedPolygon.Vertices instead.") ]
        public extern void setVertices(uint index, uint v);
        
        /// <summary>
        /// Resizes the native vertex list and returns nothing, so callers read the count back.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        public extern void setVerticesCount(uint num);
    }
}
