/*
 * Natively backed From/To pair of uint values; DrawMapGraphHandle.Links stores these.
 */
namespace via.navigation.map {
    [ via.attribute.NativeType ]
    public class ManagedIndexedLink
    {
        public ManagedIndexedLink() {}
        
        public extern uint From {get; set;}
        
        public extern uint To {get; set;}
    }
}
