/*
 * Natively backed record of three uint values V0 to V2, with a ulong Attribute and an Enabled
 * flag.
 */
namespace via.navigation.map {
    [ via.attribute.NativeType ]
    public class ManagedIndexedTriangle
    {
        public ManagedIndexedTriangle() {}
        
        public extern uint V0 {get; set;}
        
        public extern uint V1 {get; set;}
        
        public extern uint V2 {get; set;}
        
        public extern ulong Attribute {get; set;}
        
        public extern bool Enabled {get; set;}
    }
}
