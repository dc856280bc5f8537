namespace via.physics
{
    /// <summary>
    /// Material of a shape part (Shape.getMaterialInfo): its material id index and attribute bits.
    /// </summary>
    [via.attribute.NativeType]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 16)]
    public struct MaterialInfo {
        public uint Id;
        public uint Attribute1;
    }
}
