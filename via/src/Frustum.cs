/*
 * Holds a frustum as six planes plus an infinite flag, laid out sequentially in 112 bytes with
 * 16-byte packing for native interop.
 */
namespace via {
    [via.attribute.NativeType()]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 16, Size = 112)]
    [System.SerializableAttribute()]
    public struct Frustum {
        public via.Plane plane0;
        public via.Plane plane1;
        public via.Plane plane2;
        public via.Plane plane3;
        public via.Plane plane4;
        public via.Plane plane5;
        public bool infinite;
    }
}
