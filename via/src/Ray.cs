using System;
using System.Runtime.InteropServices;
using via.attribute;

namespace via {
    /// <summary>
    /// A half line from from along dir.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack=16), NativeType]
    public struct Ray {
        public vec3 from;
        public vec3 dir;

        public Ray( vec3 from, vec3 dir ) {
            this.from = from;
            this.dir = dir;
        }

        /// <summary>
        /// The point t along dir from from.
        /// </summary>
        public vec3 getPos( float t ) {
            return from + dir * t;
        }
    }
}
