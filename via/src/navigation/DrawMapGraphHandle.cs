/*
 * Exposes the vertex and link arrays of a native handle as ordinary IList views, alongside a
 * natively held colour, attribute colours, world matrix and draw mode. Vertices and Links build a
 * new wrapper on each access that keeps only the handle, so every read, write and count goes
 * straight to the native get, set and count calls and nothing is cached in managed code. The count
 * setters return nothing, so each resize is followed by a count read. An unchanged count becomes
 * OutOfMemoryException, and Remove and RemoveAt first move any shifted elements back.
 */
namespace via.navigation {
    [ via.attribute.NativeType ]
    public class DrawMapGraphHandle : AIMapToolHandle
    {
        public DrawMapGraphHandle() {}
        
        /// <summary>
        /// Each get builds a new wrapper that holds only this handle, so wrappers from separate
        /// accesses share the same native vertices and cost nothing to discard.
        /// </summary>
        public DrawMapGraphHandle.WrappedArrayContainer_Vertices Vertices
        {
            get
            {
                return new DrawMapGraphHandle.WrappedArrayContainer_Vertices(this);
            }
        }
        
        /// <summary>
        /// A fresh view over the native link array on every access, built the same way as Vertices.
        /// </summary>
        public DrawMapGraphHandle.WrappedArrayContainer_Links Links
        {
            get
            {
                return new DrawMapGraphHandle.WrappedArrayContainer_Links(this);
            }
        }
        
        /// <summary>
        /// IList&lt;vec3&gt; whose every member calls through to the handle's vertex accessors;
        /// indices are int here and become uint for the native calls.
        /// </summary>
        public class WrappedArrayContainer_Vertices : System.Collections.Generic.IList<vec3>, System.Collections.Generic.ICollection<vec3>, System.Collections.Generic.IEnumerable<vec3>, System.Collections.IEnumerable
        {
            /// <summary>
            /// The handle all reads and writes go to; the wrapper keeps no elements or count of its
            /// own.
            /// </summary>
            private DrawMapGraphHandle _object;
            
            public WrappedArrayContainer_Vertices(DrawMapGraphHandle v)
            {
                this._object = v;
            }
            
            /// <summary>
            /// Reads the count once when enumeration starts, then fetches one vertex per MoveNext;
            /// the count is not reread during the loop.
            /// </summary>
            public System.Collections.Generic.IEnumerator<vec3> GetEnumerator()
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
            /// Appends by growing the native count and writing the new last slot: with 3 vertices
            /// it sets the count to 4, throws if it still reads 3, and otherwise writes item to
            /// slot 3.
            /// </summary>
            public void Add(vec3 item)
            {
                int length = (int) this._object.getVerticesCount();
                this._object.setVerticesCount((uint)(length + 1));
                if (this._object.getVerticesCount() == length)
                {
                    // failed to resize array
                    throw new System.OutOfMemoryException();
                }
                // Written only after the grow is confirmed, so a failed resize writes no element.
                this._object.setVertices((uint)(length), item);
            }
            
            public void Clear()
            {
                int length = (int) this._object.getVerticesCount();
                // Clear does not throw on an already empty array, though zero equals the old count.
                this._object.setVerticesCount(0);
                if (length != 0 && this._object.getVerticesCount() == length)
                {
                    // failed to resize array
                    throw new System.OutOfMemoryException();
                }
            }
            
            /// <summary>
            /// Goes through IndexOf, so matching uses vec3.Equals and reads vertices one by one
            /// until the first hit.
            /// </summary>
            public bool Contains(vec3 item)
            {
                return (this.IndexOf(item) != -1);
            }
            
            /// <summary>
            /// Copies all vertices in index order into dst from arrayIndex on; dst needs Count
            /// slots from there, and a short array throws IndexOutOfRangeException after the
            /// earlier slots are written.
            /// </summary>
            public void CopyTo(vec3[] dst, int arrayIndex)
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
            /// Removes the first vertex that Equals item: later vertices shift down one slot, the
            /// freed last slot gets a default vec3, then the count shrinks by one; with no match it
            /// returns false and writes nothing.
            /// </summary>
            public bool Remove(vec3 item)
            {
                int length = (int) this._object.getVerticesCount();
                for (int i = 0; i < length; i++)
                {
                    if (item.Equals(this._object.getVertices((uint)(i))))
                    {
                        var tmp = item;
                        for (int j = i; j < length; j++)
                        {
                            // Slot j takes slot j+1, so [a,b,c,d] minus b becomes [a,c,d,default]
                            // before the shrink.
                            this._object.setVertices((uint)(j), (j == length - 1) ? new vec3() : this._object.getVertices((uint)(j + 1)));
                        }
                        this._object.setVerticesCount((uint)(length - 1));
                        // A count that still reads the old length means the shrink failed; the
                        // loop below undoes the shift so the original order is back before the
                        // exception is thrown.
                        if (this._object.getVerticesCount() == length)
                        {
                            // failed to resize array
                            for (int j = length - 2; j >= i; j--)
                            {
                                // Copies from the top down so no slot is overwritten before it is
                                // read: from [a,c,d,default], j=2 sets slot 3 to d and j=1 sets
                                // slot 2 to c, then slot 1 gets b back.
                                var tmp2 = this._object.getVertices((uint)(j));
                                this._object.setVertices((uint)(j + 1), tmp2);
                            }
                            // tmp is item itself, which compared Equal to the stored vertex, so
                            // that value is what returns to slot i.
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
            /// Scans from index 0 and returns the first position whose vertex Equals item, or -1;
            /// an empty array returns -1 without reading any element.
            /// </summary>
            public int IndexOf(vec3 item)
            {
                int length = (int) this._object.getVerticesCount();
                for (int i = 0; i < length; i++)
                {
                    if (item.Equals(this._object.getVertices((uint)(i))))
                    {
                        return i;
                    }
                }
                return -1;
            }
            
            /// <summary>
            /// Grows first, then moves slots from length-1 down to index up by one, top first so
            /// nothing is overwritten unread, then writes item: [a,b,c] with Insert(1, x) gives
            /// slot 3=c, slot 2=b, slot 1=x, so [a,x,b,c]; an index equal to the old count just
            /// appends.
            /// </summary>
            public void Insert(int index, vec3 item)
            {
                int length = (int) this._object.getVerticesCount();
                this._object.setVerticesCount((uint) (length + 1));
                if (this._object.getVerticesCount() == length)
                {
                    // failed to resize array
                    throw new System.OutOfMemoryException();
                }
                for (int i = length - 1; i >= index; i--)
                {
                    var tmp = this._object.getVertices((uint)(i));
                    this._object.setVertices((uint)(i + 1), tmp);
                }
                this._object.setVertices((uint)(index), item);
            }
            
            /// <summary>
            /// Removes the vertex at index; later vertices move down one slot.
            /// </summary>
            public void RemoveAt(int index)
            {
                int length = (int) this._object.getVerticesCount();
                if (index < 0 || index >= length)
                {
                    throw new System.ArgumentOutOfRangeException();
                }
                // Saved before the shift so it can be put back if the shrink fails.
                var removed = this._object.getVertices((uint)(index));
                for (int j = index; j < length; j++)
                    this._object.setVertices((uint)(j), j == length - 1 ? new vec3() : this._object.getVertices((uint)(j + 1)));
                this._object.setVerticesCount((uint)(length - 1));
                // An unchanged count means the shrink failed; later slots move back up from the
                // top and the saved vertex returns to index before the throw.
                if ((int) this._object.getVerticesCount() == length)
                {
                    for (int j = length - 2; j >= index; j--)
                        this._object.setVertices((uint)(j + 1), this._object.getVertices((uint)(j)));
                    this._object.setVertices((uint)(index), removed);
                    throw new System.OutOfMemoryException();
                }
            }
            
            /// <summary>
            /// Both accessors check index against the live count before the uint cast, so a
            /// negative index throws ArgumentOutOfRangeException instead of turning into a huge
            /// uint.
            /// </summary>
            public vec3 this[int index]
            {
                get
                {
                    int length = (int) this._object.getVerticesCount();
                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    return this._object.getVertices((uint)(index));
                }
                set
                {
                    int length = (int) this._object.getVerticesCount();
                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    var tmp = value;
                    this._object.setVertices((uint)(index), tmp);
                }
            }
        }
        
        /// <summary>
        /// The same list view over the native link array, with two differences: matching in
        /// IndexOf, Contains and Remove is by object identity, and a freed slot is set to null.
        /// </summary>
        public class WrappedArrayContainer_Links : System.Collections.Generic.IList<via.navigation.map.ManagedIndexedLink>, System.Collections.Generic.ICollection<via.navigation.map.ManagedIndexedLink>, System.Collections.Generic.IEnumerable<via.navigation.map.ManagedIndexedLink>, System.Collections.IEnumerable
        {
            private DrawMapGraphHandle _object;
            
            public WrappedArrayContainer_Links(DrawMapGraphHandle v)
            {
                this._object = v;
            }
            
            public System.Collections.Generic.IEnumerator<via.navigation.map.ManagedIndexedLink> GetEnumerator()
            {
                int length = (int) this._object.getLinksCount();
                for(var i = 0;i < length;++i)
                    yield return this._object.getLinks((uint)(i));
            }
            
            System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
            
            /// <summary>
            /// Grow by one, confirm the native count moved, then store item in the new last slot; a
            /// failed grow throws before any slot is written.
            /// </summary>
            public void Add(via.navigation.map.ManagedIndexedLink item)
            {
                int length = (int) this._object.getLinksCount();
                this._object.setLinksCount((uint)(length + 1));
                if (this._object.getLinksCount() == length)
                {
                    // failed to resize array
                    throw new System.OutOfMemoryException();
                }
                this._object.setLinks((uint)(length), item);
            }
            
            public void Clear()
            {
                int length = (int) this._object.getLinksCount();
                // An empty list does not throw on Clear, though zero equals the old count.
                this._object.setLinksCount(0);
                if (length != 0 && this._object.getLinksCount() == length)
                {
                    // failed to resize array
                    throw new System.OutOfMemoryException();
                }
            }
            
            /// <summary>
            /// A separate ManagedIndexedLink with the same From and To is not found here, since
            /// IndexOf compares references.
            /// </summary>
            public bool Contains(via.navigation.map.ManagedIndexedLink item)
            {
                return (this.IndexOf(item) != -1);
            }
            
            /// <summary>
            /// Puts the link objects from slots 0 to Count-1 into dst starting at arrayIndex; dst
            /// must have room for all of them.
            /// </summary>
            public void CopyTo(via.navigation.map.ManagedIndexedLink[] dst, int arrayIndex)
            {
                int dstIndex = 0;
                int length = (int) this._object.getLinksCount();
                for(var i = 0;i < length;++i)
                {
                    dst[arrayIndex + dstIndex] = this._object.getLinks((uint)(i));
                    dstIndex++;
                }
            }
            
            /// <summary>
            /// Casting both sides to object makes == a reference test whatever equality
            /// ManagedIndexedLink itself defines, so only the very instance passed in is removed,
            /// from its first slot.
            /// </summary>
            public bool Remove(via.navigation.map.ManagedIndexedLink item)
            {
                int length = (int) this._object.getLinksCount();
                for (int i = 0; i < length; i++)
                {
                    if ((object)item == (object)this._object.getLinks((uint)(i)))
                    {
                        var tmp = item;
                        for (int j = i; j < length; j++)
                        {
                            // Null, not a new link, fills the freed last slot before the count
                            // goes down.
                            this._object.setLinks((uint)(j), (j == length - 1) ? null : this._object.getLinks((uint)(j + 1)));
                        }
                        this._object.setLinksCount((uint)(length - 1));
                        // On a failed shrink the shift is undone top down and item, the same
                        // reference that matched, goes back into slot i.
                        if (this._object.getLinksCount() == length)
                        {
                            // failed to resize array
                            for (int j = length - 2; j >= i; j--)
                            {
                                var tmp2 = this._object.getLinks((uint)(j));
                                this._object.setLinks((uint)(j + 1), tmp2);
                            }
                            this._object.setLinks((uint)(i), tmp);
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
                    return (int) this._object.getLinksCount();
                }
            }
            
            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }
            
            public int IndexOf(via.navigation.map.ManagedIndexedLink item)
            {
                int length = (int) this._object.getLinksCount();
                for (int i = 0; i < length; i++)
                {
                    // Reference comparison from slot 0 upward; the first slot holding this
                    // instance wins.
                    if ((object)item == (object)this._object.getLinks((uint)(i)))
                    {
                        return i;
                    }
                }
                return -1;
            }
            
            /// <summary>
            /// Grows, then moves links up one slot from the top down to index, then stores item;
            /// same order and failure check as Vertices.Insert.
            /// </summary>
            public void Insert(int index, via.navigation.map.ManagedIndexedLink item)
            {
                int length = (int) this._object.getLinksCount();
                this._object.setLinksCount((uint) (length + 1));
                if (this._object.getLinksCount() == length)
                {
                    // failed to resize array
                    throw new System.OutOfMemoryException();
                }
                for (int i = length - 1; i >= index; i--)
                {
                    this._object.setLinks((uint)(i + 1), this._object.getLinks((uint)(i)));
                }
                this._object.setLinks((uint)(index), item);
            }
            
            /// <summary>
            /// The link at index itself is removed, even if the same object also appears earlier.
            /// </summary>
            public void RemoveAt(int index)
            {
                int length = (int) this._object.getLinksCount();
                if (index < 0 || index >= length)
                {
                    throw new System.ArgumentOutOfRangeException();
                }
                var tmp = this._object.getLinks((uint)(index));
                for (int j = index; j < length; j++)
                {
                    this._object.setLinks((uint)(j), (j == length - 1) ? null : this._object.getLinks((uint)(j + 1)));
                }
                this._object.setLinksCount((uint)(length - 1));
                if (this._object.getLinksCount() == length)
                {
                    // failed to resize array
                    for (int j = length - 2; j >= index; j--)
                    {
                        var tmp2 = this._object.getLinks((uint)(j));
                        this._object.setLinks((uint)(j + 1), tmp2);
                    }
                    this._object.setLinks((uint)(index), tmp);
                    throw new System.OutOfMemoryException();
                }
            }
            
            /// <summary>
            /// Get and set both reject an index outside 0 to Count-1 before the native call; set
            /// replaces the reference stored in that slot.
            /// </summary>
            public via.navigation.map.ManagedIndexedLink this[int index]
            {
                get
                {
                    int length = (int) this._object.getLinksCount();
                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    return this._object.getLinks((uint)(index));
                }
                set
                {
                    int length = (int) this._object.getLinksCount();
                    if (index < 0 || index >= length)
                    {
                        throw new System.ArgumentOutOfRangeException();
                    }
                    this._object.setLinks((uint)(index), value);
                }
            }
        }
        
        /// <summary>
        /// Element read behind every Links member; marked obsolete for direct use in favour of the
        /// Links view.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        [ System.Obsolete("method via::navigation::DrawMapGraphHandle::getLinks() is deprecated. use wrapped property via::navigation.DrawMapGraphHandle.Links instead.") ]
        public extern via.navigation.map.ManagedIndexedLink getLinks(uint index);
        
        /// <summary>
        /// Reread by the wrappers after each setLinksCount, because the setter reports nothing and
        /// an unchanged count is how a failed resize is detected.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        public extern uint getLinksCount();
        
        /// <summary>
        /// Element read behind every Vertices member; direct calls are marked obsolete in favour of
        /// the Vertices view.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        [ System.Obsolete("method via::navigation::DrawMapGraphHandle::getVertices() is deprecated. use wrapped property via::navigation.DrawMapGraphHandle.Vertices instead.") ]
        public extern vec3 getVertices(uint index);
        
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        public extern uint getVerticesCount();
        
        /// <summary>
        /// Writes one link slot; Links uses it for the indexer setter and also for appends, shifts
        /// and rollbacks.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        [ System.Obsolete("method via::navigation::DrawMapGraphHandle::setLinks() is deprecated. use wrapped property via::navigation.DrawMapGraphHandle.Links instead.") ]
        public extern void setLinks(uint index, via.navigation.map.ManagedIndexedLink l);
        
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        public extern void setLinksCount(uint cnt);
        
        /// <summary>
        /// Writes one vertex slot; called for appends, shifts, rollbacks and the indexer setter.
        /// </summary>
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        [ System.Obsolete("method via::navigation::DrawMapGraphHandle::setVertices() is deprecated. use wrapped property via::navigation.DrawMapGraphHandle.Vertices instead.") ]
        public extern void setVertices(uint index, vec3 p);
        
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        public extern void setVerticesCount(uint cnt);
        
        public extern Color Color {get; set;}

        /// <summary>
        /// A ManagedColorList; its Colors property gives list access to the colours held natively.
        /// </summary>
        public extern ManagedColorList AttributeColors {get; set;}

        public extern mat4 WorldMatrix {get; set;}

        public extern GraphDrawMode DrawMode {get; set;}
    }
}
