/*
 * Keeps three corner points, which the constructor stores as p0, p1 and p2 in the order they are
 * given.
 */
using System;
using System.Runtime.InteropServices;
using via.attribute;

namespace via {
    /// <summary>
    /// The corners p0, p1 and p2.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack=16), NativeType]
    public struct Triangle {
        public vec3 p0;
        public vec3 p1;
        public vec3 p2;

        public Triangle( vec3 p0, vec3 p1, vec3 p2 ) {
            this.p0 = p0;
            this.p1 = p1;
            this.p2 = p2;
        }
    }
}
