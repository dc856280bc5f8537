/*
 * Lowers selected lighting and shadow settings while stereo VR rendering is active, as chosen by
 * the serialized toggles. On entering stereo, each enabled toggle first saves the renderer's
 * current value into a Prev field and then writes the configured value. On exit, the same toggles
 * write the saved values back, but only once the VR mode is None. The toggles guard both the save
 * and the restore, so they must keep the same values between enter and exit, or a restore writes
 * the Prev field's initial default.
 */
using via;
using via.attribute;
using via.render;
using app.vr;

namespace app.vr
{
    public class VrLightParamController : VrBehavior
    {
        [DataMember]
        private bool IsSoftShadowDisable = true;
        [DataMember]
        private bool IsLightDistanceChange = true;
        /// <summary>
        /// Written directly to LightRenderer.EffectiveRangeScale on enter. It is used only when
        /// IsLightDistanceChange is set, and the slider limits it to 0 through 1.
        /// </summary>
        [DataMember]
        [DynamicBrowsable("IsLightDistanceChange",true)]
        [Slider(0, 1)]
        private float EffectiveRangeScale = 0.5f;
        [DataMember]
        private bool IsDynamicShadowDisable = true;
        [DataMember]
        private bool IsForwardLightingLevelChange;
        [DataMember]
        [DynamicBrowsable("IsForwardLightingLevelChange", true)]
        private LightImportantLevel LightImportantLevel = LightImportantLevel.Level5;
        [DataMember]
        private bool IsShadowResolutionChange;
        [DataMember]
        [DynamicBrowsable("IsShadowResolutionChange", true)]
        private ShadowResolution ShadowResolutionLevel = ShadowResolution.Resolution256;

        /// <summary>
        /// These hold values captured on enter. Their initializers only matter if an exit restore
        /// runs without a matching enter.
        /// </summary>
        float PrevEffectiveRangeScale = 1.0f;
        float PrevShadowVarianceScale = 1.0f;
        bool PrevDynamicShadowEnable = false;
        LightImportantLevel PrevLightImportantLevel = LightImportantLevel.Level5;
        ShadowResolution PrevShadowResolution = ShadowResolution.Resolution256;
        ShadowFilter PrevShadowFilter;

        protected override void onStereoModeEnter()
        {
            base.onStereoModeEnter();
            if(IsSoftShadowDisable)
            {
                PrevShadowFilter = LightRenderer.ShadowFilter;
                PrevShadowVarianceScale = LightRenderer.ShadowVarianceScale;
                // Soft shadows are turned off by zeroing the variance scale and switching to
                // nearest filtering. Both old values are saved so exit can restore them as a pair.
                LightRenderer.ShadowVarianceScale = 0.0f;
                LightRenderer.ShadowFilter = ShadowFilter.Nearest;
            }
            if(IsLightDistanceChange)
            {
                PrevEffectiveRangeScale = LightRenderer.EffectiveRangeScale;
                LightRenderer.EffectiveRangeScale = EffectiveRangeScale;
            }
            if(IsDynamicShadowDisable)
            {
                PrevDynamicShadowEnable = Renderer.DynamicShadowEnable;
                Renderer.DynamicShadowEnable = false;
            }
            if(IsForwardLightingLevelChange)
            {
                PrevLightImportantLevel = LightRenderer.ForwardLightingtLevel;
                LightRenderer.ForwardLightingtLevel = LightImportantLevel;
            }
            if(IsShadowResolutionChange)
            {
                PrevShadowResolution = LightRenderer.ShadowResolution;
                LightRenderer.ShadowResolution = ShadowResolutionLevel;
            }
        }
        protected override void onStereoModeExit()
        {
            base.onStereoModeExit();
            // Returns while any VR mode other than None is active. Leaving stereo for another VR
            // mode therefore keeps the reduced settings.
            if(VrSystemService.Instance.VrMode != VrMode.None)
            {
                return;
            }
            if(IsSoftShadowDisable)
            {
                LightRenderer.ShadowFilter = PrevShadowFilter;
                LightRenderer.ShadowVarianceScale = PrevShadowVarianceScale;
            }
            if(IsLightDistanceChange)
            {
                LightRenderer.EffectiveRangeScale = PrevEffectiveRangeScale;
            }
            if(IsDynamicShadowDisable)
            {
                Renderer.DynamicShadowEnable = PrevDynamicShadowEnable;
            }
            if(IsForwardLightingLevelChange)
            {
                LightRenderer.ForwardLightingtLevel = PrevLightImportantLevel;
            }
            if(IsShadowResolutionChange)
            {
                LightRenderer.ShadowResolution = PrevShadowResolution;
            }
        }

    }
}
