/*
 * Native-backed component with only a Radius, a Length and a DebugDraw switch, plus update and
 * postUpdate entry points. It is GridFluid2DWaterFloating without the GameObjectRef, HeightOffset,
 * Edit and feedbackTransform.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
    [NativeType]
    public class GridFluid2DWaterObstacle : Component
    {
        #region Methods

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void postUpdate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void update();

        #endregion

        #region Properties

        public extern float Radius { get; set; }

        public extern float Length { get; set; }

        public extern bool DebugDraw { get; set; }

        #endregion
    }
}
