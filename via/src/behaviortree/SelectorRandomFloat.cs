/*
 * SelectorRandom subclass that overrides only setup and inherits the other hooks and both
 * properties.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public class SelectorRandomFloat : SelectorRandom {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void setup(SelectorArg arg);
    }
}
