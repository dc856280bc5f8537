/*
 * Exposes a single host-implemented set() call that takes no arguments.
 */
using System.Runtime.CompilerServices;

namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseSetStateListParam {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern void set();
    }
}
