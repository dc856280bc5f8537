/*
 * Base of DrawMapGraphHandle and DrawTrianglesHandle: draw and pick flags plus a uint Type, all
 * held on the native side; Pickable can only be read.
 */
namespace via.navigation {
    [ via.attribute.NativeType ]
    public class AIMapToolHandle
    {
        public AIMapToolHandle() {}
        
        [ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ]
        public extern bool isDraw();

        public extern bool Draw {get; set;}

        public extern bool Pickable {get;}

        public extern bool EnabledPick {get; set;}

        public extern uint Type {get; set;}
    }
}
