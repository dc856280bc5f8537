/*
 * A Component whose only member, requestBake, is a call implemented by the runtime.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.physics {
    [NativeType]
    public class StaticCompoundChildren : Component {
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void requestBake();
    }
}
