/*
 * Declares an engine-backed Wwise component whose enable, disable, start and unload hooks run
 * natively, and whose three settings are get/set properties stored on the native side.
 */
namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseSpaceDeterminationListenerOverwriter : Wwise
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onDisable();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onEnable();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onUnload();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start();

        /// <summary>
        /// GeneratorLinkage, Offset and JointName have no managed storage; every get and set goes
        /// to the runtime.
        /// </summary>
        public extern System.Boolean GeneratorLinkage { get; set; }

        public extern @via.vec3 Offset { get; set; }

        public extern System.String JointName { get; set; }
    }
}
