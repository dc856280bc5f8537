/*
 * Base of the ManagedPrimitive classes here; every property is extern, so colours, type and ID,
 * pick and selection flags, pick position and attribute bits live natively.
 */
namespace via.navigation
{
    [ via.attribute.NativeType ]
    public class ManagedPrimitiveHandle
    {
        public ManagedPrimitiveHandle() {}
        
        public extern Color Color {get; set;}
            
        public extern Color SelectedColor {get; set;}

        public extern uint Type {get; set;}

        public extern uint ID {get; set;}

        public extern bool Pickable {get; set;}

        public extern bool EnabledPick {get; set;}

        public extern bool Selected {get; set;}

        public extern PickablePosition PickPos {get; set;}

        public extern bool UseAttributeColor {get; set;}
            
        public extern ulong Attribute {get; set;}
    }
}
