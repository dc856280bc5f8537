/*
 * Keeps a sphere as its centre pos and radius r. Center and Radius read and write those same two
 * fields, so changing either name changes the one stored value.
 */
using System;
using System.Runtime.InteropServices;
using via.attribute;

namespace via {
    /// <summary>
    /// Centre pos and radius r.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack=16), NativeType]
    public struct Sphere {
        public vec3 pos;
        public float r;

        public Sphere( vec3 pos, float r ) {
            this.pos = pos;
            this.r = r;
        }

        public vec3 Center {
            get { return pos; }
            set { pos = value; }
        }

        public float Radius {
            get { return r; }
            set { r = value; }
        }
    }
}
