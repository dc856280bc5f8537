/*
 * Extends ManagedPrimitiveHandle with one natively backed AABB property.
 */
namespace via.navigation {
    [ via.attribute.NativeType ]
    public class ManagedPrimitiveAABB : ManagedPrimitiveHandle
    {
        public ManagedPrimitiveAABB() {}
        
        public extern AABB AABB {get; set;}
    }
}
