/*
 * A handle to one navigation map, implemented entirely by the runtime. It finds nodes, either the
 * one closest to a position or a list. Each query can be narrowed by a NodeQueryInfo. It converts
 * points, directions and shapes between the map's local frame and the global frame, and exposes
 * the map name and type. It also holds toggles that are read and written on the native side for
 * drawing the lower and upper layers, their IDs and links, the boundary, and a debug ID.
 */
using System.Runtime.CompilerServices;
using via.attribute;
using via.navigation.map;

namespace via.navigation
{
    [NativeType]
    public class MapHandle
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern int queryAttributeBitNo(string name);

        /// <summary>
        /// This overload has no query settings. The next one applies the region, filters, segment
        /// layer and EnabledOnly flag held by the given NodeQueryInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern NodeInfo queryClosestNode(vec3 pos);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern NodeInfo queryClosestNode(vec3 pos, NodeQueryInfo query_info);

        /// <summary>
        /// Returns a NodeInfoList. The overload below narrows the result with a NodeQueryInfo in
        /// the same way as queryClosestNode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern NodeInfoList queryNode();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern NodeInfoList queryNode(NodeQueryInfo query_info);


        /// <summary>
        /// Each transformGlobal overload rewrites its argument in place through ref. Pass a copy
        /// when the local-frame value is still needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void transformGlobal(ref LineSegment l0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void transformGlobal(ref vec3 p0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void transformGlobal(ref Sphere s);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void transformGlobal(ref Capsule c);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void transformGlobal(ref AABB aabb);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void transformGlobal(ref Line l0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void transformGlobal(ref OBB obb);

        /// <summary>
        /// A separate method from the vec3 overload of transformGlobal, used for direction vectors.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void transformGlobalDir(ref vec3 v0);

        /// <summary>
        /// The transformLocal overloads mirror transformGlobal for the same shape types and also
        /// rewrite their argument in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void transformLocal(ref LineSegment l0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void transformLocal(ref Line l0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void transformLocal(ref vec3 p0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void transformLocal(ref Sphere s);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void transformLocal(ref Capsule c);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void transformLocal(ref AABB aabb);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void transformLocal(ref OBB obb);

        public extern string MapName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public extern MapType MapType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The Draw properties are plain get/set switches kept on the native side, one each for the
        /// lower and upper layers, their IDs and links, and the boundary.
        /// </summary>
        public extern bool DrawLower
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        public extern bool DrawLowerID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        public extern bool DrawLowerLink
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        public extern bool DrawUpper
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        public extern bool DrawUpperID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        public extern bool DrawUpperLink
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        public extern bool DrawWithBoundary
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        public extern uint DebugID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
