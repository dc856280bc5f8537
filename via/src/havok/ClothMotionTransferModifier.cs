/*
 * Holds motion-transfer settings for cloth. There is one overall switch and a UseDefault flag,
 * plus separate translation and rotation groups. Each group has its own switch and a min/max pair
 * for speed and a min/max pair for blend. All values live in native memory behind InternalCall
 * accessors, and the setupCloth override is native as well.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.havok
{
    [NativeType]
    public class ClothMotionTransferModifier : ClothInstanceModifier
    {
        /// <summary>
        /// Replaces the base class's native setupCloth with this type's own native implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public override extern bool setupCloth(Cloth comp);

        /// <summary>
        /// Read and written natively with no managed state, like every other property here.
        /// </summary>
        public extern bool UseDefault { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern bool Enable { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern bool EnableTranslation { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Translation bounds come in min/max pairs; nothing on the managed side checks that min is
        /// less than or equal to max.
        /// </summary>
        public extern float MinTranslationSpeed { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern float MaxTranslationSpeed { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern float MinTranslationBlend { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern float MaxTranslationBlend { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern bool EnableRotation { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The rotation group mirrors the translation group with its own switch and min/max pairs,
        /// also unchecked on the managed side.
        /// </summary>
        public extern float MinRotationSpeed { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern float MaxRotationSpeed { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern float MinRotationBlend { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern float MaxRotationBlend { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
