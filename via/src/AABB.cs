using System;
using System.Runtime.InteropServices;
using via.attribute;

namespace via {
    /// <summary>
    /// Axis-aligned box from minpos to maxpos. Empty has min above max, so the first inflate sets both to the point.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack=16), NativeType]
    public struct AABB {
        public vec3 minpos;
        public vec3 maxpos;

        public static readonly AABB Empty = new AABB( vec3.Max, -vec3.Max );

        public AABB( vec3 minpos, vec3 maxpos ) {
            this.minpos = minpos;
            this.maxpos = maxpos;
        }

        public vec3 getCenter() {
            return ( minpos + maxpos ) * 0.5f;
        }

        /// <summary>
        /// Grows the box to hold pos.
        /// </summary>
        public void inflate( vec3 pos ) {
            minpos = new vec3( Math.Min( minpos.x, pos.x ), Math.Min( minpos.y, pos.y ), Math.Min( minpos.z, pos.z ) );
            maxpos = new vec3( Math.Max( maxpos.x, pos.x ), Math.Max( maxpos.y, pos.y ), Math.Max( maxpos.z, pos.z ) );
        }
    }
}
