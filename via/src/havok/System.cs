/*
 * Static entry point to the native physics system: casts, collision layers, physics system IDs,
 * develop drawing and thread counts are all native calls. The two WrappedArrayContainer classes
 * add managed IList views over the indexed native getters. Neither view keeps a copy of the data:
 * every Count, indexer, enumeration and search calls the native count and get functions again, so
 * each one reflects the native state at that moment. Mutating list operations throw
 * NotSupportedException, so changes go through setters such as setCollideLayer and setLayerName.
 * Because this class is named System, framework types in this file are written with global::.
 */
namespace via.havok;

[via.attribute.NativeType]
public static class System
{
    /// <summary>
    /// mLayerCount (32) and mMaxLayerNum (64) are not used as bounds anywhere in this class. The
    /// wrappers size themselves from getCollideLayerCount and getLayerNameCount instead.
    /// </summary>
    public const uint mLayerCount = 32;
    public const uint mMaxLayerNum = 64;
    /// <summary>
    /// MAX of the number of sub system
    /// </summary>
    public const uint mMaxSubSystemNum = 64;
    /// <summary>
    /// Plain constant of 512. Nothing here checks createPhysSystemId results or PhysSystemIdCount
    /// against it.
    /// </summary>
    public const uint mMaxSystemNum = 512;

    [via.attribute.NativeType]
    public enum DevelopDrawMode : int
    {
        WireFrame = 0,
        Solid = 1,
    }

    /// <summary>
    /// Holds native properties (LayerCollideFlag, LayerId, Name) plus a name list read by index.
    /// getLayerNameCount and getLayerName are the two natives that LayerName wraps.
    /// </summary>
    [via.attribute.NativeType]
    public class Layer
    {
        /// <summary>
        /// The Obsolete attribute only warns at compile time. LayerName still calls this method for
        /// every read, so the wrapper depends on it staying in place.
        /// </summary>
        [global::System.Obsolete("method via::havok::System::Layer::getLayerName() is deprecated. use wrapped property via::havok.Layer.LayerName instead.")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string getLayerName(uint idx);

        /// <summary>
        /// Col Filter
        /// </summary>
        public extern uint LayerCollideFlag
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public extern uint LayerId
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Each read builds a fresh wrapper bound to this Layer. Two reads therefore return
        /// distinct objects that read the same native names.
        /// </summary>
        public WrappedArrayContainer_LayerName LayerName
        {
            get => new WrappedArrayContainer_LayerName(this);
        }

        /// <summary>
        /// Read-only IList adapter that stores only the owning Layer and forwards every read to
        /// getLayerNameCount and getLayerName, so it never holds names of its own.
        /// </summary>
        public class WrappedArrayContainer_LayerName : global::System.Collections.Generic.IList<string>
        {
            /// <summary>
            /// Set once by the constructor. A null Layer is accepted here and fails only on first
            /// use, with a NullReferenceException from the instance call.
            /// </summary>
            private Layer _object;
            public WrappedArrayContainer_LayerName(Layer v)
            {
                _object = v;
            }

            /// <summary>
            /// Iterator method, so nothing runs until the first MoveNext. The count is read once at
            /// that point, and if the native count changes during the loop, the loop still runs to
            /// the old length.
            /// </summary>
            public global::System.Collections.Generic.IEnumerator<string> GetEnumerator()
            {
                var len = (int)_object.getLayerNameCount();
                for (int i = 0; i < len; i++)
                {
                    yield return _object.getLayerName((uint)i);
                }
            }
            /// <summary>
            /// The non-generic enumerator delegates to the generic one, so both yield the same
            /// sequence of names.
            /// </summary>
            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
            /// <summary>
            /// Add, Clear, Insert, Remove, RemoveAt and the indexer setter all throw
            /// NotSupportedException, which matches IsReadOnly returning true.
            /// </summary>
            public void Add(string item)
            {
                throw new global::System.NotSupportedException();
            }
            public void Clear()
            {
                throw new global::System.NotSupportedException();
            }
            /// <summary>
            /// Uses a linear search through IndexOf, which makes one native getLayerName call per
            /// entry starting from index 0.
            /// </summary>
            public bool Contains(string item)
            {
                return IndexOf(item) != -1;
            }
            /// <summary>
            /// Requires a non-null dst with room for Count entries from arrayIndex; for example, 3
            /// names with arrayIndex 2 need dst.Length of at least 5. If dst is too short, the
            /// array write throws at the first missing slot after earlier slots are already filled.
            /// With a count of 0, nothing is touched, not even a null dst.
            /// </summary>
            public void CopyTo(string[] dst, int arrayIndex)
            {
                var j = 0;
                var len = (int)_object.getLayerNameCount();
                for (int i = 0; i < len; i++, j++)
                {
                    dst[arrayIndex + j] = _object.getLayerName((uint)i);
                }
            }
            public bool Remove(string item)
            {
                throw new global::System.NotSupportedException();
            }
            /// <summary>
            /// Count calls native code on every access, so two reads can differ if the native list
            /// changes between them.
            /// </summary>
            public int Count => (int)_object.getLayerNameCount();
            public bool IsReadOnly => true;
            /// <summary>
            /// String == compares contents ordinally and treats two nulls as equal. For example,
            /// with names ["A","B"], IndexOf("B") is 1 and IndexOf("b") is -1, and IndexOf(null)
            /// matches the first null name, if any.
            /// </summary>
            public int IndexOf(string item)
            {
                int len = (int)_object.getLayerNameCount();
                for (int i = 0; i < len; i++)
                {
                    if (item == _object.getLayerName((uint)i))
                        return i;
                }
                return -1;
            }
            public void Insert(int index, string item)
            {
                throw new global::System.NotSupportedException();
            }
            public void RemoveAt(int index)
            {
                throw new global::System.NotSupportedException();
            }
            /// <summary>
            /// The index is checked in C# against the current count before the native call. With 3
            /// names, indices 0 to 2 succeed, while -1 or 3 throw ArgumentOutOfRangeException.
            /// </summary>
            public string this[int index]
            {
                get
                {
                    var len = (int)_object.getLayerNameCount();
                    if (index < 0 || index >= len)
                        throw new global::System.ArgumentOutOfRangeException();

                    return _object.getLayerName((uint)index);
                }
                set
                {
                    throw new global::System.NotSupportedException();
                }
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern uint getLayerNameCount();

        public extern string Name
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }

    /// <summary>
    /// The query object goes to native code unchanged, and the hits are read back through the
    /// returned CastRayResult.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern via.havok.CastRayResult castRay(via.havok.CastRayQuery query);
    /// <summary>
    /// Castを実行する
    /// </summary>

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern via.havok.CastShapeResult castShape(via.havok.CastShapeQuery query);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern void clearCollisionLayer();

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern int createPhysSystemId(string name);

    /// <summary>
    /// int and uint overloads exist side by side, and C# picks one by argument type. A call such as
    /// disableLayerCollideBetween(1, 2) binds to the int version, and (1u, 2u) binds to the uint
    /// version.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern void disableLayerCollideBetween(int idx1, int idx2);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern void disableLayerCollideBetween(uint idx1, uint idx2);

    /// <summary>
    /// Overload choice follows the argument types, as for disableLayerCollideBetween: int literals
    /// reach the int version and uint values the uint version.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern void enableLayerCollideBetween(uint idx1, uint idx2);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern void enableLayerCollideBetween(int idx1, int idx2);

    /// <summary>
    /// Still called by WrappedArrayContainer_CollideLayer, so the deprecation only warns. Reading
    /// CollideLayer[idx] adds a C# bounds check before this same call.
    /// </summary>
    [global::System.Obsolete("method via::havok::System::getCollideLayer() is deprecated. use wrapped property via::havok.System.CollideLayer instead.")]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern via.havok.System.Layer getCollideLayer(uint idx);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern uint getCollideLayerCount();

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern via.havok.System.DevelopDrawMode getDevelopDrawMode();

    /// <summary>
    /// Returns an array of the base event type, which can hold any of its subclasses. Test each
    /// element's type, for example with is HavokContactEvent, before reading subclass members such
    /// as NumPoint or Normal.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern via.havok.HavokColliderEvent[] getEventTbl(uint i);

    /// <summary>
    /// This static, int-indexed lookup is separate from the instance method
    /// Layer.getLayerName(uint).
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern string getLayerName(int idx);

    /// <summary>
    /// None of the members in this class checks hasInstance before calling into native code.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern bool hasInstance();

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern int searchPhysSystemId(string name);

    /// <summary>
    /// This is the way to replace a collide layer, since the CollideLayer indexer setter throws.
    /// Later CollideLayer reads fetch the layer again through getCollideLayer.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern void setCollideLayer(uint idx, via.havok.System.Layer layer);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern void setDevelopDrawMode(via.havok.System.DevelopDrawMode value);

    /// <summary>
    /// flag is typed int, so a bit pattern with the top bit set has to be passed as a negative
    /// number; for example, unchecked((int)0x80000000) is -2147483648.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern void setLayerFlag(uint idx, int flag);

    /// <summary>
    /// The uint and int overloads are chosen by argument type, so an int literal index binds to the
    /// int version.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern void setLayerName(uint idx, string str);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern void setLayerName(int idx, string str);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public static extern void updateCollisionLayer();

    public static extern global::System.Type TypeInfo
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// 開発時の描画フラグ
    /// </summary>
    public static extern bool DevelopDraw
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    public static extern uint PhysSystemIdCount
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    public static extern int CastRayLayer
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    public static extern int CastShapeLayer
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// how many Thread of ThreadManager can use
    /// </summary>
    public static extern int MaxThreadNum
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// The setter does not compare the value with the read-only MaxThreadNum in C#. Any limit is
    /// left to native code.
    /// </summary>
    public static extern int PhysicsWorkerThreadNum
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    public static extern int ClothWorkerThreadNum
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    public static extern uint PhysJobNum
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    public static extern uint ClothJobNum
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    public static extern uint EventJobNum
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Static property that returns a new, stateless wrapper on each read. The wrapper has no
    /// fields and calls the static natives directly, so every instance sees the same layers.
    /// </summary>
    public static WrappedArrayContainer_CollideLayer CollideLayer
    {
        get => new WrappedArrayContainer_CollideLayer();
    }

    /// <summary>
    /// Inside this class, System resolves to the enclosing via.havok.System and not to the
    /// framework namespace. That is why the calls read System.getCollideLayerCount() and
    /// System.getCollideLayer().
    /// </summary>
    public class WrappedArrayContainer_CollideLayer : global::System.Collections.Generic.IList<via.havok.System.Layer>
    {
        public WrappedArrayContainer_CollideLayer()
        {
        }

        /// <summary>
        /// The count is read once when iteration begins, so a change in the native layer count
        /// during the loop does not change how many layers are visited.
        /// </summary>
        public global::System.Collections.Generic.IEnumerator<via.havok.System.Layer> GetEnumerator()
        {
            var len = (int)System.getCollideLayerCount();
            for (int i = 0; i < len; i++)
            {
                yield return System.getCollideLayer((uint)i);
            }
        }
        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        public void Add(via.havok.System.Layer item)
        {
            throw new global::System.NotSupportedException();
        }
        public void Clear()
        {
            throw new global::System.NotSupportedException();
        }
        /// <summary>
        /// Delegates to IndexOf, so it inherits that method's equality rule and makes one native
        /// call per layer checked.
        /// </summary>
        public bool Contains(via.havok.System.Layer item)
        {
            return IndexOf(item) != -1;
        }
        /// <summary>
        /// Same precondition as the name-list CopyTo: dst must have Count free slots from
        /// arrayIndex, or the array write throws partway through after earlier slots are written.
        /// </summary>
        public void CopyTo(via.havok.System.Layer[] dst, int arrayIndex)
        {
            var j = 0;
            var len = (int)System.getCollideLayerCount();
            for (int i = 0; i < len; i++, j++)
            {
                dst[arrayIndex + j] = System.getCollideLayer((uint)i);
            }
        }
        public bool Remove(via.havok.System.Layer item)
        {
            throw new global::System.NotSupportedException();
        }
        public int Count => (int)System.getCollideLayerCount();
        public bool IsReadOnly => true;
        /// <summary>
        /// Layer declares no == operator, so == compares references. A match requires
        /// getCollideLayer to return the very same object as item, and IndexOf(null) matches an
        /// index whose layer comes back null.
        /// </summary>
        public int IndexOf(via.havok.System.Layer item)
        {
            int len = (int)System.getCollideLayerCount();
            for (int i = 0; i < len; i++)
            {
                if (item == System.getCollideLayer((uint)i))
                    return i;
            }
            return -1;
        }
        public void Insert(int index, via.havok.System.Layer item)
        {
            throw new global::System.NotSupportedException();
        }
        public void RemoveAt(int index)
        {
            throw new global::System.NotSupportedException();
        }
        /// <summary>
        /// The index is checked against the live count before the native call, so an index of -1 or
        /// Count throws ArgumentOutOfRangeException.
        /// </summary>
        public via.havok.System.Layer this[int index]
        {
            get
            {
                var len = (int)System.getCollideLayerCount();
                if (index < 0 || index >= len)
                    throw new global::System.ArgumentOutOfRangeException();

                return System.getCollideLayer((uint)index);
            }
            set
            {
                throw new global::System.NotSupportedException();
            }
        }
    }
}
