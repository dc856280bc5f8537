/*
 * Native-backed component holding a GameObjectRef named ShallowWater, a Radius/Length shape, a
 * HeightOffset and Edit and DebugDraw switches. update, postUpdate and feedbackTransform are its
 * native entry points; it repeats the Radius, Length, DebugDraw and update/postUpdate set of
 * GridFluid2DWaterObstacle.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
    [NativeType]
    public class GridFluid2DWaterFloating : Component
    {
        #region Methods

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void feedbackTransform(bool execute);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void postUpdate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void update();

        #endregion

        #region Properties

        public extern GameObjectRef ShallowWater { get; set; }

        public extern float Radius { get; set; }

        public extern float Length { get; set; }

        public extern float HeightOffset { get; set; }

        public extern bool Edit { get; set; }

        public extern bool DebugDraw { get; set; }

        #endregion
    }
}
