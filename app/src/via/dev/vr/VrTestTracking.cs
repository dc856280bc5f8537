/*
 * Test behaviour that copies the HMD pose onto the binocular root each frame while tracking. On
 * entering tracking it records the head position. After that it sets the root's local position to
 * the current position minus that record, so the rig starts at its local origin, and it copies the
 * orientation as it is. Either part can be switched off with its flag.
 */
using via.attribute;
using via.dev.vr.utility;
using via.hid;
using via.hid.hmd;

namespace via.dev.vr
{
    internal class VrTestTracking
        : VrApplicationBehavior
    {
        #region instance fields

        [DataMember]
        [Description("位置トラッキング")]
        bool _EnablePositionTracking = true;

        [Description("回転トラッキング")]
        bool _EnableRotationTracking = true;

        /// <summary>
        /// Captured again on every entry into tracking, so losing and regaining tracking re-centres
        /// the position.
        /// </summary>
        vec3 _InitialHeadPosition = vec3.Zero;

        #endregion

        #region overrides methods

        protected override void onTrackingEnter(VrTrackerBase tracker)
        {
            base.onTrackingEnter(tracker);
            if (tracker == HMDTracker)
            {
                //デバイス取り付け時に初期位置を設定する
                _InitialHeadPosition = HMDTracker.ResultData.DevicePose.Position;
            }
        }

        protected override void onTracking(VrTrackerBase tracker)
        {
            base.onTracking(tracker);
            if (tracker == HMDTracker)
            {
                applyTracking();
            }
        }

        #endregion

        #region privates

        /// <summary>
        /// 現在時刻のトラッキングを反映させます
        /// </summary>
        void applyTracking()
        {
            if (_EnablePositionTracking)
            {
                applyPositionTracking();
            }

            if (_EnableRotationTracking)
            {
                applyRotationTracking();
            }
        }

        void applyPositionTracking()
        {
            vec3 offset = HMDTracker.ResultData.DevicePose.Position - _InitialHeadPosition;
            // Overwrites the local position rather than adding to it. For example, with a start of
            // (0, 1.6, 0) and a current position of (0.1, 1.6, 0), the root goes to (0.1, 0, 0).
            TargetTransform.LocalPosition = offset;
        }

        void applyRotationTracking()
        {
            VrTrackerResultData result = HMDTracker.ResultData;
            TargetTransform.LocalRotation = result.DevicePose.Orientation;
        }

        Transform TargetTransform
        {
            get
            {
                return CameraService.BinocularEyes.Root.Transform;
            }
        }

        #endregion
    }
}
