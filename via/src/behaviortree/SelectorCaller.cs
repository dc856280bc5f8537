/*
 * Runtime-backed type with a virtual evaluate that returns bool and a virtual start; both take a
 * SelectorCallerArg and are internal calls.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public class SelectorCaller {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool evaluate(SelectorCallerArg arg_ptr);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void start(SelectorCallerArg arg_ptr);
    }
}
