/*
 * Serializable native 16-packed struct holding a vec4 field followed by a vec3.
 */
using System;
using System.Runtime.InteropServices;
using via.attribute;

namespace via {
    [Serializable, StructLayout(LayoutKind.Sequential, Pack=16), NativeType]
    public struct Segment {
        public vec4 from;
        public vec3 dir;
    }
}
