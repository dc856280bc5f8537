/*
 * Gathers the settings that MapHandle.queryNode and queryClosestNode apply to a node query. These
 * are a region shape, named attribute filters, a segment layer and an EnabledOnly flag. Regions
 * and filters are set and cleared through separate calls, so a reused instance keeps earlier
 * settings until clearRegion or clearFilters is called.
 */
using System.Runtime.CompilerServices;
using via.attribute;
using via.navigation.map;
using via.physics;

namespace via.navigation
{
    [NativeType]
    public class NodeQueryInfo
    {
        /// <summary>
        /// None plus one value for each setRegion overload, in the same order as those overloads:
        /// Sphere, AABB, OBB, Capsule, Cylinder, LineSegment and Collidable.
        /// </summary>
        [NativeType]
        public enum RegionType
        {
            None,
            Sphere,
            AABB,
            OBB,
            Capsule,
            Cylinder,
            LineSegment,
            Collidable,
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void clearFilters();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void clearRegion();


        /// <summary>
        /// Filters are addressed by attribute name and use NodeFilterInfo.FilterType. This overload
        /// also takes an enabled flag, which the two-argument overload below does not.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setFilter(string name, NodeFilterInfo.FilterType type, bool enabled);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setFilter(string name, NodeFilterInfo.FilterType type);

        /// <summary>
        /// Each setRegion overload takes a different shape type. The shape is passed by value,
        /// unlike the ref arguments of MapHandle's transforms.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setRegion(Sphere s);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setRegion(AABB aabb);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setRegion(OBB obb);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setRegion(Capsule c);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setRegion(Cylinder c);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setRegion(LineSegment ls);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setRegion(Collidable collidable);


        public extern SegmentLayer SegmentLayer
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        public extern bool EnabledOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
