using System;
using System.Runtime.InteropServices;
using via.attribute;

namespace via {
    /// <summary>
    /// The points within r of the segment p0 to p1.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack=16), NativeType]
    public struct Capsule {
        public vec3 p0;
        public vec3 p1;
        public float r;

        public Capsule( vec3 p0, vec3 p1, float r ) {
            this.p0 = p0;
            this.p1 = p1;
            this.r = r;
        }

        public float Radius {
            get { return r; }
            set { r = value; }
        }
    }
}
