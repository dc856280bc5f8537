/*
 * Primitive handle with two uint type-and-ID pairs, FromType/FromID and ToType/ToID, plus a
 * UseWideLink flag, all natively backed.
 */
namespace via.navigation {
    [ via.attribute.NativeType ]
    public class ManagedPrimitiveLinkPrimArrow : ManagedPrimitiveHandle
    {
        public ManagedPrimitiveLinkPrimArrow() {}
        
        public extern uint FromType {get; set;}

        public extern uint FromID {get; set;}

        public extern uint ToType {get; set;}

        public extern uint ToID {get; set;}

        public extern bool UseWideLink {get; set;}
    }
}
