/*
 * Extends ManagedPrimitiveHandle with two natively backed AABB values and a SecondColor beside the
 * inherited Color.
 */
namespace via.navigation {
    [ via.attribute.NativeType ]
    public class ManagedPrimitiveAABB2 : ManagedPrimitiveHandle
    {
        public ManagedPrimitiveAABB2() {}
        
        public extern AABB AABB0 {get; set;}
        public extern AABB AABB1 {get; set;}
        public extern Color SecondColor {get; set;}
    }
}
