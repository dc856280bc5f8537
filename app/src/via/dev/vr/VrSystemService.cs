/*
 * Singleton service that reports whether the renderer is in VR video mode. On each update it
 * raises StereoRenderingChanged if that value differs from the one seen on the previous update.
 */
using System;
using via.render;

namespace via.dev.vr
{
    public sealed class VrSystemService :
        VrServiceBase<VrSystemService>,
        IVrSingletonServiceAutoCreationAttribute
    {
        #region instance fields

        /// <summary>
        /// Starts false, so if VR video mode is already on, the first update raises the event with
        /// true.
        /// </summary>
        bool _OldStereoRendering = false;

        #endregion

        #region properties

        public bool StereoRendering
        {
            get
            {
                return VrVideoModeEnabled;
            }
        }

        public override bool Enabled
        {
            get
            {
                return true;
            }
        }

        private bool VrVideoModeEnabled
        {
            get
            {
                return Renderer.VrVideoMode;
            }
        }

        #endregion

        #region overrides methods

        public override void update()
        {
            base.update();
            checkStereoRenderingChanged();
        }

        #endregion

        #region privates

        void checkStereoRenderingChanged()
        {
            bool stereo = StereoRendering;
            if (stereo != _OldStereoRendering)
            {
                StereoRenderingChanged.Invoke(stereo);
                _OldStereoRendering = stereo;
            }
        }

        #endregion

        #region events

        /// <summary>
        /// Initialised with an empty handler, so Invoke never meets a null delegate even when
        /// nothing has subscribed.
        /// </summary>
        public event Action<bool> StereoRenderingChanged = (stereo) =>
        {
        };

        #endregion
    }
}
