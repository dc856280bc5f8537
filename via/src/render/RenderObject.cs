/*
 * Gives a native component visibility control through a ulong bit mask: isVisible tests a mask,
 * and setVisibleOn and setVisibleOff change it. It also has a virtual messageHandler that takes a
 * method name.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render {
    [NativeType]
    public class RenderObject : Component {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool isVisible(ulong visibleMask);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void messageHandler(string methodName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setVisibleOff(ulong visibleMask);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setVisibleOn(ulong visibleMask);
    }
}
