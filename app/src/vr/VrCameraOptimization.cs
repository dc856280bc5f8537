/*
 * Applies a fixed set of rendering adjustments to its own GameObject once per entry into stereo
 * mode. Entering stereo raises a request. Each stereo frame then checks the request and, once the
 * camera service has enabled binocular eyes, runs OptimizeOn and clears it, so the work waits
 * until the eyes exist. Each public flag selects one adjustment, and OptimizeOff undoes the same
 * set by resetting and removing the components.
 */
using app;
using via;
using via.render;

namespace app.vr
{
    public class VrCameraOptimization : VrBehavior
    {
        public bool SSRDisable = true;
        public bool SSSSSDisable = true;
        public bool ShadowQualityFast = true;
        public bool FXAAEnable = true;
        public bool HmdMultiResolution = false;

        private bool requestOptimize = true;

        protected override void onStereoModeEnter()
        {
            base.onStereoModeEnter();
            requestOptimize = true;
        }

        protected override void onStereoMode()
        {
            base.onStereoMode();

            if (!requestOptimize) { return; }

            // When the eyes are not ready, the request stays set and the check repeats on the next
            // stereo frame.
            if (CameraService.BinocularEyes == null || !CameraService.BinocularEyes.Enabled)
            {
                requestOptimize = true;
                return;
            }

            OptimizeOn();

            requestOptimize = false;
        }



        [via.attribute.Action]
        private void OptimizeOn()
        {
            // When this flag is set, an SSRControl is ensured, enabled and given type High.
            if (SSRDisable)
            {
                SSRControl ctrl = this.getOrCreateComponent<SSRControl>();
                ctrl.Enabled = true;
                ctrl.Type = SSRControl.SSRControlType.High;
            }

            if (SSSSSDisable)
            {
                var ctrl = this.getOrCreateComponent<SSSSSControl>();
                ctrl.Enabled = false;
            }

            if (ShadowQualityFast)
            {
                ShadowQualityControl ctrl = this.getOrCreateComponent<ShadowQualityControl>();
                ctrl.Enabled = true;
                ctrl.Type = ShadowQualityControl.ShadowQualityType.High;
            }

            if (FXAAEnable)
            {
                var ctrl = this.getOrCreateComponent<FXAA>();
                ctrl.Enabled = true;
            }
            // Unlike the other steps, this one writes Renderer.HMDMultiResolution instead of a
            // component on this GameObject. OptimizeOn only ever switches it on.
            if (HmdMultiResolution)
            {
                if (!Renderer.HMDMultiResolution)
                {
                    Renderer.HMDMultiResolution = true;
                }
            }
        }
        [via.attribute.Action]
        private void OptimizeOff()
        {
            // getOrCreateComponent runs before removal, so a component that was absent is created,
            // set and then destroyed.
            if (SSRDisable)
            {
                var ctrl = this.getOrCreateComponent<SSRControl>();
                ctrl.Type = SSRControl.SSRControlType.ShadowMax;
                ctrl.Enabled = false;
                this.removeComponent<SSRControl>();
            }

            if (SSSSSDisable)
            {
                var ctrl = this.getOrCreateComponent<SSSSSControl>();
                ctrl.Enabled = true;
                this.removeComponent<SSSSSControl>();
            }

            if (ShadowQualityFast)
            {
                var ctrl = this.getOrCreateComponent<ShadowQualityControl>();
                ctrl.Type = ShadowQualityControl.ShadowQualityType.ShadowMax;
                ctrl.Enabled = false;
                this.removeComponent<ShadowQualityControl>();
            }

            if (FXAAEnable)
            {
                var ctrl = this.getOrCreateComponent<FXAA>();
                ctrl.Enabled = false;
                this.removeComponent<FXAA>();
            }
            if (HmdMultiResolution)
            {
                if (Renderer.HMDMultiResolution)
                {
                    Renderer.HMDMultiResolution = false;
                }
            }
        }

        /// <summary>
        /// Returns the existing T0 component on this GameObject and creates one only when none is
        /// found, so repeated OptimizeOn calls reuse the same components.
        /// </summary>
        private T0 getOrCreateComponent<T0>() where T0 : Component
        {
            T0 ret = GameObject.getComponent<T0>();
            if (ret == null)
            {
                ret = GameObject.createComponent<T0>();
            }

            return ret;
        }

        /// <summary>
        /// Destroys the T0 component if one is present; an absent one is ignored.
        /// </summary>
        private void removeComponent<T0>() where T0 : Component
        {
            T0 ret = GameObject.getComponent<T0>();
            if (ret != null)
            {
                destroy(ret);
            }
        }

    }
}
