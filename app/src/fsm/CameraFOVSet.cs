/*
 * On start, forces the player camera's normal field of view toward TargetFOV through
 * CameraManager, with ChangeFrame passed as the change duration.
 */
using System;
using via;
using via.fsm;
using via.attribute;

namespace app.fsm {
    [DisplayName("appFsm.CameraFOVSet")]
    /// <summary>
    /// カメラの画角設定
    /// </summary>
    public class CameraFOVSet : via.fsm.Action {
        /// <summary>
        /// 目標の大きさ(角度)
        /// </summary>
        public float TargetFOV;

        /// <summary>
        /// 変化にかかるフレーム
        /// </summary>
        public float ChangeFrame;

        /// <summary>
        /// 開始
        /// </summary>
        /// <param name="arg"></param>
        public override void start(ActionArg arg) {
            // A zero or negative TargetFOV, including the default value of 0, skips the change
            // entirely.
            if (TargetFOV <= 0.0f) {
                return;
            }
            if( SingletonBehavior<CameraManager>.Instance == null || SingletonBehavior<CameraManager>.Instance.playerCamera == null ) {
                //プレイヤーカメラが無い
                return;
            }
            // ChangeFrame is passed unchanged, so its default of 0 also reaches the camera.
            SingletonBehavior<CameraManager>.Instance.playerCamera.setForceNormalFov(TargetFOV, ChangeFrame);
        }
    }
}
