/*
 * Condition that pairs a Variable, identified by a System.Guid, with a float Min and a float Max.
 * Its evaluate override is an internal call, so the runtime decides how the bounds are applied.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public class ConditionVariableRange : Condition {
        public extern System.Guid Variable {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Min and Max have separate setters and no managed code compares them. Changing both takes
        /// two calls, and between those calls Min may briefly sit above Max.
        /// </summary>
        public extern float Min {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        public extern float Max {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern bool evaluate(ConditionArg arg_ptr);
    }
}
