/*
 * Component that drives behavior trees through the runtime. Every property and method is an
 * internal call, so the managed class keeps no state. Enabled and Paused are separate flags, each
 * with its own getter and setter, and ExecGroup is settable too. User variables are reached
 * through UserVariablesHub objects. Reset and restart each come as a pair, one overload taking a
 * uint index and one with no argument.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public partial class BehaviorTree : Component {
        public extern bool Enabled {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        public extern bool Paused {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Has only a getter and returns the component-level hub. The findUserVariable overloads
        /// below are separate lookups.
        /// </summary>
        public extern via.userdata.UserVariablesHub ComponentUserVariables {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        public extern ExecGroup ExecGroup {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void debugDraw();
        /// <summary>
        /// One overload is keyed by a uint id and the other takes no argument; both return a
        /// UserVariablesHub.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.userdata.UserVariablesHub findUserVariable(uint id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.userdata.UserVariablesHub findUserVariable();
        /// <summary>
        /// resetTree and restartTree are distinct internal calls. Each has an index overload and a
        /// parameterless overload, and the runtime decides which tree the parameterless forms act
        /// on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void resetTree(uint index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void resetTree();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void restartTree(uint index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void restartTree();
    }
}
