/*
 * Declares an abstract behavior whose only member is an overridable, host-implemented drawDebug
 * call.
 */
using System.Runtime.CompilerServices;

namespace via.wwise
{
    [via.attribute.NativeType]
    public abstract class Wwise : via.Behavior
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void drawDebug();
    }
}
