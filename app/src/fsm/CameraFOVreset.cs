/*
 * Clears the player camera's forced normal field of view on start, through CameraManager, with
 * ChangeFrame (0.1 by default) as the change duration. It does nothing when the manager or its
 * player camera is missing.
 */
using System;
using via;
using via.fsm;
using via.attribute;

namespace app.fsm {
    [DisplayName("appFsm.CameraFOVreset")]
    /// <summary>
    /// カメラの画角リセット
    /// </summary>
    public class CameraFOVreset : via.fsm.Action {
        /// <summary>
        /// 変化にかかるフレーム
        /// </summary>
        public float ChangeFrame = 0.1f;

        /// <summary>
        /// 開始
        /// </summary>
        /// <param name="arg"></param>
        public override void start(ActionArg arg) {
            if( SingletonBehavior<CameraManager>.Instance == null || SingletonBehavior<CameraManager>.Instance.playerCamera == null ) {
                //プレイヤーカメラが無い
                return;
            }
            SingletonBehavior<CameraManager>.Instance.playerCamera.clearForceNormalFov(ChangeFrame);
        }
    }
}
