/*
 * Starts the gamepad tracker once stereo mode has camera eyes and an active device, then turns the
 * pad's pose into a world position and rotation placed around the player's camera. initPosition is
 * the baseline that doCalibration captures when calibration ends or tracking begins.
 * calcTrackingDataForPL measures the pad from that baseline, falling back to the last valid
 * sample, and places the result in a frame built from the camera's yaw and position.
 */
using via;
using via.attribute;

namespace app.vr
{
	public class GamePadTrackingController : VrGamePadTrackerBehavior
	{
        /// <summary>
        /// Pad position captured at calibration exit or tracking start; each reported position is
        /// this baseline minus the current pose.
        /// </summary>
        private via.vec3 initPosition = via.vec3.Zero;
        /// <summary>
        /// Last valid pad position, reused while the tracker marks position invalid so the result
        /// holds still instead of jumping.
        /// </summary>
        private via.vec3 prevTrackingPosition = via.vec3.Zero;

        /// <summary>
        /// Each guard returns without starting, so the start is attempted again on a later call
        /// once every condition holds.
        /// </summary>
        protected override void onStereoMode()
        {
            base.onStereoMode();

            // ステレオカメラの存在チェック
            if (!CameraService.Enabled || CameraService.BinocularEyes == null)
            {
                return;
            }

            // デバイスの存在チェック
            if (this.GamePadDevice.Status != DeviceStatus.Active)
            {
                return;
            }

            // トラッキング開始
            if (!this.GamePadTracker.Started)
            {
                // 開始可能なら開始する
                if (this.GamePadTracker.Startable)
                {
                    this.GamePadTracker.start();
                }
            }

        }

        // トラッキングデータからを得るための取り回し
        public class TrackingResult
        {
            public via.vec3 Position = via.vec3.Zero;
            public via.Quaternion Rotation = via.Quaternion.Identity;
        }

        /// <summary>
        /// Returns zero position and identity rotation when there is no player. The frame keeps
        /// only the camera's yaw, so view pitch and roll do not tilt the placement, and offset is
        /// added along that frame's X, Y and Z axes.
        /// </summary>
        public TrackingResult calcTrackingDataForPL(via.vec3 offset)
        {
            TrackingResult result = new TrackingResult();
            // プレイヤーなし
            via.GameObject player = GameManager.getPlayer();
            if (player == null)
            {
                return result;
            }

            // カメラ情報
            via.vec3 position = via.vec3.Zero;
            PlayerCamera pCamera = player.getComponent<PlayerCamera>();
            via.vec3 subjectPosition = pCamera.CameraPosition;
            via.Quaternion subjectRotation = pCamera.CameraRotation;
            via.vec3 vSubjectAngle = via.quaternion.eulerAngle(subjectRotation);
            vSubjectAngle.x = 0;
            vSubjectAngle.z = 0;
            via.mat4 playerMatrix = via.matrix.makeEulerPos(vSubjectAngle, subjectPosition);

            // トラッキング
            if (GamePadTracker.ResultData.PositionValidattion == via.hid.VrTrackerResultData.Validation.Valid)
            {
                position = initPosition - GamePadTracker.ResultData.DevicePose.Position;
                prevTrackingPosition = GamePadTracker.ResultData.DevicePose.Position;
            }
            else
            {
                position = initPosition - prevTrackingPosition;
            }

            // Baseline (0,1,0) and device (0.1,1.2,0) give (-0.1,-0.2,0), and negating Y gives
            // (-0.1,0.2,0), so vertical motion keeps its sign while X and Z come out reversed
            // before the frame is applied.
            position.y *= -1;
            position = via.vector.transformCoord(position, playerMatrix);

            result.Position = position
                + MathEx.getAxisX(playerMatrix) * offset.x
                + MathEx.getAxisZ(playerMatrix) * offset.z
                + MathEx.getAxisY(playerMatrix) * offset.y;

            // 回転情報
            if (GamePadTracker.ResultData.OrientationValidation == via.hid.VrTrackerResultData.Validation.Valid)
            {
                via.Quaternion myRotation = GamePadTracker.ResultData.DevicePose.Orientation;
                if (via.quaternion.isNanOrInfiniteOrZero(result.Rotation))
                {
                    myRotation = via.Quaternion.Identity;
                }

                // The pad orientation is turned half a revolution about Y, then composed with the
                // full camera rotation.
                myRotation *= via.quaternion.makeRotationAxis(via.vec3.AxisY, via.math.deg2rad(180.0f));
                result.Rotation = myRotation * subjectRotation;
            }

            // Callers get identity instead of a NaN, infinite or zero quaternion.
            if (via.quaternion.isNanOrInfiniteOrZero(result.Rotation))
            {
                result.Rotation = via.Quaternion.Identity;
            }

            return result;
        }

        protected override void onCalibrationExit(VrTrackerBase tracker)
        {
            base.onCalibrationExit(tracker);
            doCalibration(tracker);
        }

        protected override void onTrackingEnter(VrTrackerBase tracker)
        {
            base.onTrackingEnter(tracker);
            doCalibration(tracker);
        }

        protected void doCalibration(VrTrackerBase tracker)
        {
            if (tracker.ResultData.PositionValidattion == via.hid.VrTrackerResultData.Validation.Valid)
            {
                initPosition = tracker.ResultData.DevicePose.Position;
            }
        }
    }
}
