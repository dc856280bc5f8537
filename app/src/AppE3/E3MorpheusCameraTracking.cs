/*
 * Drives a camera root from the headset's head pose. awake records the starting position, and it
 * shifts the object by _WorldOffset when a Morpheus device exists. Each Morpheus late update,
 * while the headset tracks, applyTracking sets the root's rotation to the head orientation
 * combined with a fixed Y rotation of _WorldRotationY degrees. It sets the root's position to the
 * initial position plus the rotated head position, minus a rotated calibration head position, plus
 * a rotated world offset. Calibration happens on the first tracked frame and runs again after
 * VrPositionReset clears the flag through ResetPosition. E3PlayerBlend reads WorldRotationY to
 * turn pad positions into the same space.
 */
using app;
using app.vr;
using via;
using via.attribute;
using via.hid;
using via.hid.hmd;

namespace AppE3
{
    /// <summary>
    /// Morpheusのカメラを制御するクラス
    /// </summary>
    class E3MorpheusCameraTracking : E3MorpheusBehavior
    {

        [DescriptionAttribute("座標情報を適用する")][DataMember]
        private bool _ApplyPosition = true;

        [DescriptionAttribute("回転情報を適用する")][DataMember]
        private bool _ApplyRotation = true;

        [DescriptionAttribute("ワールド座標オフセット（Morpheusカメラの位置を少し変更したいときの調整用）")][DataMember]
        private vec3 _WorldOffset = vec3.Zero;

        [DescriptionAttribute("ワールドY軸回転角度（Morpheusカメラの回転を少し変更したいときの調整用）")][DataMember]
        private float _WorldRotationY = 90.0f;

        /// <summary>
        /// True once _CalibrationOffset holds a baseline. ResetPosition clears it, so the next
        /// tracked frame calls calibration() again.
        /// </summary>
        private bool _IsCalibration = false;

        /// <summary>
        /// Head position captured at calibration, already rotated by _WorldRotationY. applyPosition
        /// subtracts it so that the calibrated head spot maps to _InitialPosition.
        /// </summary>
        private vec3 _CalibrationOffset = vec3.Zero;

        /// <summary>
        /// Recorded in awake before _WorldOffset is added, so applyPosition starts from the
        /// unshifted position and adds its own rotated copy of the offset.
        /// </summary>
        private vec3 _InitialPosition = vec3.Zero;

        [HideAttribute]
        public bool IsApplyTracking = true;

        public vec3 WorldOffset
        {
            get
            {
                return this._WorldOffset;
            }
        }

        public float WorldRotationY
        {
            get
            {
                return this._WorldRotationY;
            }
        }

        public vec3 CalibrationOffset
        {
            get
            {
                return this._CalibrationOffset;
            }
        }

        public vec3 InitialPosition
        {
            get
            {
                return this._InitialPosition;
            }
        }

        public override void awake()
        {
            base.awake();
            // Captured before the offset shift below, so it stays the unshifted base used by
            // applyPosition.
            this._InitialPosition = this.GameObject.Transform.Position;

            // Morpheusが導入されていない場合は何もしない
            // SetUpのInitializeVR()の中で行ってしまうとＶＲデバイスが未初期化で、VrServiceBase<VrTrackerService>.Instance.Tracking常にがFalseになる場合がある。
            if (null != this.Morpheus)
            {
                this.GameObject.Transform.Position += this._WorldOffset;
            }
        }

        public override void start()
        {
            base.start();
            // Both handlers are removed in onDestroy with the same targets.
            VrServiceBase<VrTrackerService>.Instance.HMD.StatusChanged += CallCalibration;
            SystemService.VrPositionReset += ResetPosition;
        }

        public override void onDestroy()
        {
            base.onDestroy();
            VrServiceBase<VrTrackerService>.Instance.HMD.StatusChanged -= CallCalibration;
            SystemService.VrPositionReset -= ResetPosition;
        }

        public void ResetPosition()
        {
            // Clearing the flag makes applyPosition call calibration() on the next frame whose
            // tracker status is Tracking, so the head position at that moment becomes the new
            // zero.
            via.debug.infoLine("[KITCHEN]Resetposition");
            // Calibration（cameraの座標セット）する
            this._IsCalibration = false;
        }

        public void CallCalibration(VrTrackerBase device, VrTrackerResultData.Status status)
        {
            // Only logs when the headset enters Calibrating while started; the calibration values
            // themselves are set in applyPosition.
            if (status == VrTrackerResultData.Status.Calibrating && device.Started)
            {
                via.debug.infoLine("[KITCHEN]CallCalibration");
            }
        }

        /**
         * InitializeVRの中に記載すると、ResetPositionを通さないので、新しくメソッドを定義
         */
        public void calibration()
        {
            // Morpheusが導入されていない場合は何もしない
            // SetUpのInitializeVR()の中で行ってしまうとＶＲデバイスが未初期化で、VrServiceBase<VrTrackerService>.Instance.Tracking常にがFalseになる場合がある。
            if (null != this.Morpheus)
            {
                // Raw head position from the tracker, before any rotation.
                this._CalibrationOffset = VrServiceBase<VrTrackerService>.Instance.HMD.ResultData.HeadPose.Position;
            }
            // The same Y rotation is applied here and to every later head position in
            // applyPosition, so both sides of the subtraction there are in one rotated space.
            Quaternion qua = quaternion.makeRotationAxis(vec3.AxisY, math.deg2rad(this._WorldRotationY));
            this._CalibrationOffset = vector.transform(this._CalibrationOffset, qua);
            this._IsCalibration = true;
        }

        protected override void morpheusLateUpdate()
        {
            base.morpheusLateUpdate();
            this.applyTracking();
        }

        /// <summary>
        /// トラッキングを適用する
        /// </summary>
        private void applyTracking()
        {
            // Morpheusが導入されていない場合は何もしない
            // SetUpのInitializeVR()の中で行ってしまうとＶＲデバイスが未初期化で、VrServiceBase<VrTrackerService>.Instance.Tracking常にがFalseになる場合がある。
            if (null != this.Morpheus)
            {
                VrTrackerResultData state = VrServiceBase<VrTrackerService>.Instance.HMD.ResultData;
                // When the headset isn't tracking, the method returns before rotation and position
                // are written, so the root keeps its last pose.
                if (VrServiceBase<VrTrackerService>.Instance.HMD.Tracking == false)
                {
                    return;
                }

                if (this._ApplyRotation)
                {
                    this.applyRotation(state);
                }
                if (this._ApplyPosition)
                {
                    this.applyPosition(state);
                }
            }
        }

        private void applyRotation(VrTrackerResultData state)
        {
            // An invalid head orientation is skipped for this frame and leaves the previous
            // rotation in place.
            if (false == quaternion.isValid(state.HeadPose.Orientation))
            {
                return;
            }
            Quaternion qua = quaternion.makeRotationAxis(vec3.AxisY, math.deg2rad(this._WorldRotationY));
            Quaternion trackingQua = state.HeadPose.Orientation;
            // The head orientation is combined with the fixed Y turn, and the same angle rotates
            // positions in applyPosition.
            this.CameraRootObject.Transform.Rotation = trackingQua * qua;
        }

        private void applyPosition(VrTrackerResultData state)
        {
            // Calibration only starts on a frame with Tracking status, so the baseline is never
            // taken from a pose that isn't tracked.
            if (this._IsCalibration == false && state.TrackerStatus == VrTrackerResultData.Status.Tracking)
            {
                this.calibration();
            }
            if (this._IsCalibration == false)
            {
                return;
            }
            // After calibration, frames without Tracking status leave the position unchanged.
            if (state.TrackerStatus != VrTrackerResultData.Status.Tracking)
            {
                return;
            }

            vec3 trackingPositionNew = state.HeadPose.Position;
            Quaternion qua = quaternion.makeRotationAxis(vec3.AxisY, math.deg2rad(this._WorldRotationY));
            trackingPositionNew = vector.transform(trackingPositionNew, qua);
            vec3 worldOffsetNew = vector.transform(this._WorldOffset, qua);
            // Standing at the calibrated spot makes trackingPositionNew equal _CalibrationOffset,
            // giving _InitialPosition + rotated _WorldOffset. A head move of 0.2 from that spot
            // moves the root 0.2 along the same move turned by _WorldRotationY about Y.
            this.CameraRootObject.Transform.Position = this._InitialPosition + trackingPositionNew - this._CalibrationOffset + worldOffsetNew;
        }
    }
}
