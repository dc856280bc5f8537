/*
 * ContentArg subclass that gets and sets a SelectorCallerArg.EventType through internal calls.
 * Being partial, it is joined with the nested enum declared separately.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public partial class SelectorCallerArg : ContentArg {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern SelectorCallerArg.EventType getEventType();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setEventType(SelectorCallerArg.EventType type);
    }
}
