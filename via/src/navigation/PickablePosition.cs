/*
 * Natively held vec3 pair, Pos and GlobalPos; PickPos and link arrow ends use it.
 */
namespace via.navigation
{
    [ via.attribute.NativeType ]
    public class PickablePosition
    {
        public PickablePosition() {}
        
        public extern vec3 Pos {get; set;}
        
        public extern vec3 GlobalPos {get; set;}
    }
}
