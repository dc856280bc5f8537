/*
 * Forces the FOV of both eye cameras to the serialized _OverwriteFOV (87.5 by default, slider
 * range 1 to 180). The value is written again after the base call in both the Morpheus update and
 * the late update, so the override is in place whichever of the two runs last in a frame.
 */
using via.attribute;

namespace AppE3
{
    /// <summary>
    /// Morpheusのカメラパラメータをいじるクラス
    /// </summary>
    class E3MorpheusCameraParameterController : E3MorpheusBehavior
    {
        [DescriptionAttribute("上書きするFOV値")][DataMember][SliderAttribute(1, 180)]
        private float _OverwriteFOV = 87.5f;

        protected override void morpheusUpdate()
        {
            base.morpheusUpdate();
            this.apply();
        }

        protected override void morpheusLateUpdate()
        {
            base.morpheusLateUpdate();
            this.apply();
        }

        private void apply()
        {
            // Each camera is checked on its own, so a missing left camera doesn't stop the right
            // one from being set.
            if (this.LeftCamera != null)
            {
                this.LeftCamera.FOV = _OverwriteFOV;
            }
            if (this.RightCamera != null)
            {
                this.RightCamera.FOV = _OverwriteFOV;
            }
        }
    }
}
