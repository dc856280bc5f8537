/*
 * Serializable native struct in sequential order: a Float3 normal, a width, a Float3 center, then
 * a height.
 */
using System;
using System.Runtime.InteropServices;
using via.attribute;

namespace via {
    [Serializable, StructLayout(LayoutKind.Sequential, Pack=16), NativeType]
    public struct Rect3D {
        public Float3 normal;
        public float sizeW;
        public Float3 center;
        public float sizeH;
    }
}
