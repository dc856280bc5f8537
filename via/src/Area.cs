using System;
using System.Runtime.InteropServices;
using via.attribute;

namespace via {
    /// <summary>
    /// A prism: the quad p0..p3 on the XZ plane, from bottom up to bottom + height.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack=16), NativeType]
    public struct Area {
        public vec2 p0;
        public vec2 p1;
        public vec2 p2;
        public vec2 p3;
        public float height;
        public float bottom;
    }
}
