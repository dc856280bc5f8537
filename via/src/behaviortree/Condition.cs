/*
 * Base behavior-tree condition backed by the runtime. ID and GUID are settable identifiers, and
 * evaluate is the virtual test that subclasses override. getCondition and setCondition read and
 * write a separate boolean through internal calls.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public class Condition {
        public extern uint ID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        public extern System.Guid GUID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Virtual, so each Condition subclass supplies its own evaluate, still as an internal call
        /// that takes a ConditionArg and returns bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool evaluate(ConditionArg arg_ptr);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool getCondition();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setCondition(bool cond);
    }
}
