/*
 * Extends ManagedPrimitiveHandle with a single natively backed Sphere property.
 */
namespace via.navigation {
    [ via.attribute.NativeType ]
    public class ManagedPrimitiveSphere : ManagedPrimitiveHandle
    {
        public ManagedPrimitiveSphere() {}
        
        public extern Sphere Sphere {get; set;}
    }
}
