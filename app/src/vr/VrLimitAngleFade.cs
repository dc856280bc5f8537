/*
 * Each stereo frame, drives a keyed VR fade that grows as the tracked head rotation nears the
 * camera's angle limits. This applies only while the camera is animation-controlled or the
 * tracking override is on. Player, camera, PlayerCamera and tracking controller are looked up
 * lazily and cached. If any is missing, the sequence flag is off, or the camera is free, the
 * method ends its own fade and returns. Otherwise it starts the fade once, rebuilds the limits
 * from PlayerCamera in radians, and sets the fade alpha from calcFadeRate. IsFadeRequest pairs
 * each dispStartVrFade with one dispEndVrFade under FadeKey.
 */
using via;
using via.attribute;
using app.vr;

namespace app.vr
{
    public class VrLimitAngleFade : VrBehavior
    {
        /// <summary>
        /// Gives the width, in radians, of the ramp band just inside each limit. With a zero offset
        /// the band is empty: the outer test then implies the inner one, which returns 1, so the
        /// division is never reached.
        /// </summary>
        [DataMember]
        private LimitAngles OffsetLimitAngles = new LimitAngles();
        /// <summary>
        /// Rebuilt every frame by updateLimitAngles. Left and Lower act as lower bounds, and Right
        /// and Upper as upper bounds.
        /// </summary>
        private LimitAngles CurrentLimitAngles = new LimitAngles();

        /// <summary>
        /// Keys this fade in MenuManager, separately from other keyed fades such as the
        /// "PlayerCamera" fade in VrManager.
        /// </summary>
        private const string FadeKey = "LimitAngle";

        private GameObject _PlayerObject;
        private GameObject _CameraObject;
        private PlayerCamera _PlayerCamera;
        private HmdTrackingController _HmdTrackingController;

        /// <summary>
        /// Fetches the player again when the cache is empty or the cached object is no longer
        /// Valid.
        /// </summary>
        private GameObject PlayerObject
        {
            get
            {
                if(_PlayerObject == null || !_PlayerObject.Valid)
                {
                    _PlayerObject = GameManager.getPlayer();
                }
                return _PlayerObject;
            }
        }
        /// <summary>
        /// Cached on the first lookup that finds a main camera.
        /// </summary>
        private GameObject CameraObject
        {
            get
            {
                if(_CameraObject == null && CameraManager.Instance.mainCamera != null)
                {
                    _CameraObject = CameraManager.Instance.mainCamera.GameObject;
                }
                return _CameraObject;
            }
        }
        /// <summary>
        /// Cached on the first lookup that finds the component.
        /// </summary>
        private PlayerCamera PlayerCamera
        {
            get
            {
                if(_PlayerCamera == null && PlayerObject != null)
                {
                    _PlayerCamera = PlayerObject.getComponent<PlayerCamera>();
                }
                return _PlayerCamera;
            }
        }
        private HmdTrackingController HmdTrackingController
        {
            get
            {
                if(_HmdTrackingController == null)
                {
                    _HmdTrackingController = VrManager.Instance.HmdTrackingController;

                }
                return _HmdTrackingController;
            }
        }

        /// <summary>
        /// True between this component's dispStartVrFade and its matching dispEndVrFade.
        /// </summary>
        bool IsFadeRequest = false;
        protected override void onStereoMode()
        {
            base.onStereoMode();

            if(PlayerObject == null || CameraObject == null || PlayerCamera == null || HmdTrackingController == null)
            {
                if(IsFadeRequest)
                {
                    MenuManager.Instance.dispEndVrFade(false, FadeKey);
                    IsFadeRequest = false;
                }
                return;
            }
            if(!VrManager.Instance.VrSequenceManager.EnableLimitAngleFade)
            {
                if(IsFadeRequest)
                {
                    MenuManager.Instance.dispEndVrFade(false, FadeKey);
                    IsFadeRequest = false;
                }
                return;
            }
            // The fade only applies while PlayerCamera is under half or full animation control, or
            // while the tracking controller overrides the camera transform. A freely controlled
            // camera ends the fade.
            if(!PlayerCamera.IsControlledByHalfAnimation && !PlayerCamera.IsControlledByAnimation && !VrManager.Instance.HmdTrackingController.IsOverrideCameraTransform)
            {
                if(IsFadeRequest)
                {
                    MenuManager.Instance.dispEndVrFade(false, FadeKey);
                    IsFadeRequest = false;
                }
                return;
            }

            // Starts the fade only on the first qualifying frame. Later frames just update the
            // alpha.
            if(!IsFadeRequest)
            {
                MenuManager.Instance.dispStartVrFade(false, FadeKey);
                IsFadeRequest = true;
            }

            updateLimitAngles();

            MenuManager.Instance.setAlphaRateVrFade(calcFadeRate(), FadeKey);
        }


        private void updateLimitAngles()
        {
            // Under half animation, the left and right limits come from the current value.
            // Otherwise they come from the default value. The vertical limits come from the
            // current values in both cases. The left/right limit is negated so that Left is the
            // negative yaw bound.
            if(PlayerCamera.IsControlledByHalfAnimation)
            {
                CurrentLimitAngles.Left = math.deg2rad(-PlayerCamera.currentControlledAngleLRLimit);
                CurrentLimitAngles.Right = math.deg2rad(PlayerCamera.currentControlledAngleLRLimit);
                CurrentLimitAngles.Lower = math.deg2rad(PlayerCamera.currentXRotateLowerLimit);
                CurrentLimitAngles.Upper = math.deg2rad(PlayerCamera.currentXRotateUpperLimit);
            }
            else
            {
                CurrentLimitAngles.Left = math.deg2rad(-PlayerCamera.defaultControlledAngleLRLimit);
                CurrentLimitAngles.Right = math.deg2rad(PlayerCamera.defaultControlledAngleLRLimit);
                CurrentLimitAngles.Lower = math.deg2rad(PlayerCamera.currentXRotateLowerLimit);
                CurrentLimitAngles.Upper = math.deg2rad(PlayerCamera.currentXRotateUpperLimit);
            }
        }
        /// <summary>
        /// Returns 1 as soon as the view is past any limit. Inside a limit's offset band it
        /// computes 1 minus the distance to the limit divided by the band width, and it returns the
        /// largest such value, or 0 if no band is entered. For example, with Left -1.0 and offset
        /// 0.5, a yaw of -0.8 falls in the band below -0.5 and gives 1 - 0.2/0.5 = 0.6.
        /// </summary>
        private float calcFadeRate()
        {
            var playerCamRotate = PlayerCamera.CameraRotation.eulerAngle();
            vec3 track = HmdTrackingController.TrackingRotation.eulerAngle();
            // The camera's pitch is added so the vertical limits are tested against combined
            // pitch. Yaw is tested from tracking alone.
            track.x += playerCamRotate.x;

            var trackingAlpha = 0.0f;
            if(track.y < CurrentLimitAngles.Left + OffsetLimitAngles.Left)
            {
                if(track.y < CurrentLimitAngles.Left)
                {
                    return 1.0f;
                }
                var alpha = 1.0f - math.fabsf(track.y - CurrentLimitAngles.Left) / OffsetLimitAngles.Left;
                if(trackingAlpha < alpha)
                {
                    trackingAlpha = alpha;
                }
            }
            if(track.y > CurrentLimitAngles.Right - OffsetLimitAngles.Right)
            {
                if(track.y > CurrentLimitAngles.Right)
                {
                    return 1.0f;
                }
                var alpha = 1.0f -math.fabsf(track.y - CurrentLimitAngles.Right) / OffsetLimitAngles.Right;
                if(trackingAlpha < alpha)
                {
                    trackingAlpha = alpha;
                }
            }
            if(track.x > CurrentLimitAngles.Upper - OffsetLimitAngles.Upper)
            {
                if(track.x > CurrentLimitAngles.Upper)
                {
                    return 1.0f;
                }
                // For example, with Upper 0.5 and offset 0.2, the band starts at 0.3, and a pitch
                // of 0.45 gives 1 - 0.05/0.2 = 0.75.
                var alpha = 1.0f - math.fabsf(track.x - CurrentLimitAngles.Upper) / OffsetLimitAngles.Upper;
                if(trackingAlpha < alpha)
                {
                    trackingAlpha = alpha;
                }
            }
            if(track.x < CurrentLimitAngles.Lower + OffsetLimitAngles.Lower)
            {
                if(track.x < CurrentLimitAngles.Lower)
                {
                    return 1.0f;
                }
                var alpha = 1.0f - math.fabsf(track.x - CurrentLimitAngles.Lower) / OffsetLimitAngles.Lower;
                if(trackingAlpha < alpha)
                {
                    trackingAlpha = alpha;
                }
            }
            return trackingAlpha;
        }


        /// <summary>
        /// Holds four angles in radians, compared against Euler angles from the camera and tracking
        /// rotations.
        /// </summary>
        public class LimitAngles
        {
            public float Left;
            public float Right;
            public float Upper;
            public float Lower;
        }
    }
}
