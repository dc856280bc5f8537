/*
 * Primitive handle holding three uint values P0, P1 and P2, stored natively like the inherited
 * properties.
 */
namespace via.navigation {
    [ via.attribute.NativeType ]
    public class ManagedPrimitiveIndexedTriangle : ManagedPrimitiveHandle
    {
        public ManagedPrimitiveIndexedTriangle() {}

        public extern uint P0 {get; set;}

        public extern uint P1 {get; set;}

        public extern uint P2 {get; set;}
    }
}
