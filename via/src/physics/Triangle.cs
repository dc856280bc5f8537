/*
 * Three-corner triangle value with exact, order-sensitive equality, laid out sequentially with
 * 16-byte packing.
 */
namespace via.physics
{
    /// <summary>
    /// A triangle of a mesh shape: its corners p0, p1 and p2.
    /// </summary>
    [via.attribute.NativeType]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 16)]
    public struct Triangle {
        public via.vec3 p0;
        public via.vec3 p1;
        public via.vec3 p2;

        /// <summary>
        /// Corners are compared in order with exact float equality.
        /// </summary>
        public static bool operator ==(Triangle a, Triangle b) { return a.p0 == b.p0 && a.p1 == b.p1 && a.p2 == b.p2; }
        public static bool operator !=(Triangle a, Triangle b) { return !(a == b); }

        public override bool Equals(object obj) { return obj is Triangle && this == (Triangle)obj; }

        /// <summary>
        /// XOR ignores order, so (a,b,c) and (c,b,a) hash alike though they are unequal; two equal
        /// corners cancel.
        /// </summary>
        public override int GetHashCode() { return p0.GetHashCode() ^ p1.GetHashCode() ^ p2.GetHashCode(); }
    }
}
