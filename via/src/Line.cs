using System;
using System.Runtime.InteropServices;
using via.attribute;

namespace via {
    /// <summary>
    /// An infinite line through from along dir.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack=16), NativeType]
    public struct Line {
        public vec3 from;
        public vec3 dir;

        public Line( vec3 from, vec3 dir ) {
            this.from = from;
            this.dir = dir;
        }
    }
}
