/*
 * Handle type nested in BehaviorTree that exposes a settable Enabled flag and a log call, both
 * internal calls. The partial declaration lets it sit in its own file while staying a member of
 * BehaviorTree.
 */
namespace via.behaviortree {
    public partial class BehaviorTree {
        [via.attribute.NativeType()]
        public class CoreHandle {
            public extern bool Enabled {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                set;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public extern void log();
        }
    }
}
