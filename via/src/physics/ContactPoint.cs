namespace via.physics
{
    /// <summary>
    /// A contact of a cast or collision: where it touches, the surface normal there, how far along
    /// the cast (TimeOfImpact, 0 to 1) and the shape key of the part that was hit.
    /// </summary>
    [via.attribute.NativeType]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 16)]
    public struct ContactPoint {
        public via.vec3 Position;
        public via.vec3 Normal;
        public float Distance;
        public float TimeOfImpact;
        public uint ShapeKey2;
    }
}
