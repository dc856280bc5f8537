using System;
using System.Runtime.InteropServices;
using via.attribute;

namespace via {
    /// <summary>
    /// The points within r of the axis p0 to p1, between its end caps.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack=16), NativeType]
    public struct Cylinder {
        public vec3 p0;
        public vec3 p1;
        public float r;

        public Cylinder( vec3 p0, vec3 p1, float r ) {
            this.p0 = p0;
            this.p1 = p1;
            this.r = r;
        }
    }
}
