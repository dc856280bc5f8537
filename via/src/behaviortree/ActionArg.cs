/*
 * Argument object handed to Action hooks. It extends ContentArg, so it carries the owner component
 * and game object, and it adds clear and two node-end notification overloads as internal calls.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public class ActionArg : ContentArg {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void clear();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void notifyNodeEnd();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void notifyNodeEnd(bool is_break);
    }
}
