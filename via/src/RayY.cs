/*
 * Serializable native 32-byte struct: a vec3 field followed by one float.
 */
using System;
using System.Runtime.InteropServices;
using via.attribute;

namespace via {
    [Serializable, StructLayout(LayoutKind.Sequential, Pack=16, Size=32), NativeType]
    public struct RayY {
        public vec3 from;
        public float dir;
    }
}
