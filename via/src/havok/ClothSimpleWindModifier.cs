/*
 * Holds a single wind setting: a direction vector, a min/max speed pair, a frequency and a drag
 * limit. All of these are native InternalCall properties, and the instance-name and target-id
 * lists come from ClothInstanceModifier.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.havok
{
    [NativeType]
    public class ClothSimpleWindModifier : ClothInstanceModifier
    {
        public extern vec3 WindDirection { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The speed bounds are separate values; the managed side does not check their order.
        /// </summary>
        public extern float WindMinSpeed { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern float WindMaxSpeed { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern float WindFrequency { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern float WindMaximumDrag { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
