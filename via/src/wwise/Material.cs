/*
 * Carries a uint MaterialId and a string material that is reached through a get/set method pair
 * rather than a property.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class Material {
        public extern uint MaterialId { get; set; }
        /// <summary>
        /// Both material accessors are internal calls into the runtime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string getMaterial();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setMaterial(string material);
    }
}
