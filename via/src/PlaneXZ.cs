/*
 * Serializable native struct holding one float, laid out to 16 bytes.
 */
using System;
using System.Runtime.InteropServices;
using via.attribute;

namespace via {
    [Serializable, StructLayout(LayoutKind.Sequential, Pack=16, Size=16), NativeType]
    public struct PlaneXZ {
        public float dist;
    }
}
