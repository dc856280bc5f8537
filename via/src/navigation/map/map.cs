/*
 * Presents engine-owned navigation map data as read-only wrappers: NodeInfo describes one node,
 * LinkInfo one link, and NodeInfoList a collection of nodes handed back by the engine. A node
 * leads to its linked nodes through queryLinkToNodes, which returns a NodeInfoList, and a link
 * yields a NodeInfo through queryToNode. Wrapper objects are not the identity of map elements, so
 * nodes and links are compared with isSame. NodeInfoList's Node property turns its count-and-index
 * accessors into a read-only IList.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.Contracts;
using System.Collections.Generic;
using via;
using via.attribute;
using via.navigation;
using via.render;
using via.timeline;

namespace via.navigation.map {
/// <summary>
/// Read-only view of a single navigation map node. Every member is answered by the engine.
/// </summary>
[NativeType]
public class NodeInfo {
    // @property
    public extern UInt32 ID {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
    }
    // @property
    public extern Boolean Enabled {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
    }
    // @property
    public extern vec3 Pos {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
    }
    // @property
    public extern vec3 Normal {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
    }
    // @property
    public extern UInt64 Attribute {
        // A raw 64-bit value as the engine returns it; hasAttribute asks the same kind of question
        // by name instead.
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
    }
    /// <summary>
    /// pos is passed by ref, so the native call can write into the caller's vector.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern Boolean findIntersection(ref vec3 pos, LineSegment ls);
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern Boolean hasAttribute(String name);
    /// <summary>
    /// Compares native identity. Two NodeInfo wrappers can be different objects yet the same node,
    /// so use this and not reference equality.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern Boolean isSame(NodeInfo info_ptr);
    /// <summary>
    /// The returned list is read through its Node view or through getNodeCount and getNode.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern NodeInfoList queryLinkToNodes();
}
/// <summary>
/// Link counterpart of NodeInfo with the same ID, Enabled, Attribute and hasAttribute members, plus
/// Extra and queryToNode, which returns a NodeInfo.
/// </summary>
[NativeType]
public class LinkInfo {
    // @property
    public extern UInt32 ID {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
    }
    // @property
    public extern Boolean Enabled {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
    }
    // @property
    public extern UInt64 Attribute {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
    }
    // @property
    public extern Boolean Extra {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        get;
    }
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern Boolean hasAttribute(String name);
    /// <summary>
    /// Native identity comparison for links, used the same way as NodeInfo.isSame rather than
    /// reference equality.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern Boolean isSame(LinkInfo info_ptr);
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern NodeInfo queryToNode();
}
/// <summary>
/// List of nodes returned by the engine. The Node wrapper only reads it.
/// </summary>
[NativeType]
public class NodeInfoList {
    // @property (list<node>, readOnly)
    public NodeInfoList.WrappedArrayContainer_Node Node {
        // Builds a new view on every get, holding only this list and no copy of its entries.
        get { return new NodeInfoList.WrappedArrayContainer_Node(this); }
    }
    /// <summary>
    /// A native call on the list itself, so it stays usable even though the view's Clear throws
    /// NotSupportedException; it is virtual, so a subclass can override it.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public virtual extern void clear();
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [Obsolete("method via::navigation::map::NodeInfoList::getNode() is deprecated. use wrapped property via::navigation::map.NodeInfoList.Node instead.")]
    public extern NodeInfo getNode(UInt32 index);
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    public extern UInt32 getNodeCount();
    /// <summary>
    /// Read-only IList over the native node list. Every mutator throws NotSupportedException.
    /// </summary>
    public class WrappedArrayContainer_Node : IList<NodeInfo> {
        private NodeInfoList _object = null;

        public WrappedArrayContainer_Node(NodeInfoList v) {
            _object = v;
        }

        /// <summary>
        /// The count is read once at the start of enumeration, and each entry is then fetched by
        /// index through getNode.
        /// </summary>
        public IEnumerator<NodeInfo> GetEnumerator() {
            int count = (int)_object.getNodeCount();
            for (int i = 0; i < count; ++i) {
                yield return _object.getNode((UInt32)i);
            }
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
        public void Add(NodeInfo item) {
            throw new NotSupportedException();
        }
        public void Clear() {
            throw new NotSupportedException();
        }
        public Boolean Contains(NodeInfo item) {
            return IndexOf(item) != -1;
        }
        /// <summary>
        /// There is no size check on dst, so a too-short array throws IndexOutOfRangeException
        /// after earlier slots have been filled.
        /// </summary>
        public void CopyTo(NodeInfo[] dst, int arrayIndex) {
            int dstOffset = 0;
            int length = (int)_object.getNodeCount();
            for (int i = 0; i < length; i++) {
                dst[arrayIndex+dstOffset] = _object.getNode((UInt32)i);
                dstOffset++;
            }
        }
        public Boolean Remove(NodeInfo item) {
            throw new NotSupportedException();
        }
        public int Count {
            get { return (int)_object.getNodeCount(); }
        }
        public Boolean IsReadOnly {
            get { return true; }
        }
        /// <summary>
        /// Compares by reference, so a NodeInfo obtained another way may not be found even when
        /// isSame would match. Use isSame to compare nodes.
        /// </summary>
        public int IndexOf(NodeInfo item) { // Object identity based.
            int length = (int)_object.getNodeCount();
            for (int i = 0; i < length; i++) {
                if (object.ReferenceEquals(item, _object.getNode((UInt32)i))) {
                    return i;
                }
            }
            return -1;
        }
        public void Insert(int index, NodeInfo item) {
            throw new NotSupportedException();
        }
        public void RemoveAt(int index) {
            throw new NotSupportedException();
        }
        /// <summary>
        /// The getter checks the index against the count read on this call, and the setter always
        /// throws NotSupportedException.
        /// </summary>
        public NodeInfo this[int index] {
            get {
                int count = (int)_object.getNodeCount();
                if (index < 0 || index >= count) throw new ArgumentOutOfRangeException();
                return _object.getNode((UInt32)index);
            }
            set {
                throw new NotSupportedException();
            }
        }
    }
}
}
