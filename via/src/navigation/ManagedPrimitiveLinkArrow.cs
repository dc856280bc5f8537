/*
 * Primitive handle with two PickablePosition ends, FromPos and ToPos, both held natively.
 */
namespace via.navigation {
    [ via.attribute.NativeType ]
    public class ManagedPrimitiveLinkArrow : ManagedPrimitiveHandle
    {
        public ManagedPrimitiveLinkArrow() {}

        public extern PickablePosition FromPos {get; set;}

        public extern PickablePosition ToPos {get; set;}
    }
}
