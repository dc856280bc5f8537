using System;
using System.Runtime.InteropServices;
using via.attribute;

namespace via {
    /// <summary>
    /// The segment from p0 to p1.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack=16), NativeType]
    public struct LineSegment {
        public vec3 p0;
        public vec3 p1;

        public LineSegment( vec3 p0, vec3 p1 ) {
            this.p0 = p0;
            this.p1 = p1;
        }

        public vec3 start {
            get { return p0; }
            set { p0 = value; }
        }

        public vec3 end {
            get { return p1; }
            set { p1 = value; }
        }

        /// <summary>
        /// p1 - p0, its length the segment's.
        /// </summary>
        public vec3 getDirNoNormalize() {
            return p1 - p0;
        }
    }
}
