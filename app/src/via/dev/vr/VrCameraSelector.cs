/*
 * Keeps one camera setup active: the monocular eye when stereo rendering is off, the binocular
 * pair when it is on. It listens to VrSystemService.StereoRenderingChanged from awake to
 * onDestroy. In start it first disables both setups and then applies the current mode.
 */
using System;
using via.attribute;
using via.render;

namespace via.dev.vr
{

    ///<summary>
    ///ステレオ描画の有無に応じて、適切なカメラを提供するカメラセレクターです
    ///</summary>
    [Browsable(false)]
    public class VrCameraSelector :
        VrBehavior
    {
        public override void awake()
        {
            base.awake();
            SystemService.StereoRenderingChanged += onStereoRenderingChanged;
        }

        public override void onDestroy()
        {
            base.onDestroy();
            SystemService.StereoRenderingChanged -= onStereoRenderingChanged;
        }

        public override void start()
        {
            base.start();
            disableAllCameras();
            changeCamera();
        }

        public override void update()
        {
            base.update();
        }

        #region privates

        void disableAllCameras()
        {
            CameraService.MonocularEye.Enabled = false;
            CameraService.BinocularEyes.Enabled = false;
            infoLine("すべてのカメラオブジェクトを一時的に無効化しました。");
        }

        /// <summary>
        /// ステレオ描画の有無に応じて、単眼カメラと双眼カメラを切り替える
        /// </summary>
        void changeCamera()
        {
            bool stereoRendering = SystemService.StereoRendering;

            CameraService.MonocularEye.Enabled = !stereoRendering;
            // BinocularEyes ignores this assignment unless both of its eyes are valid.
            CameraService.BinocularEyes.Enabled = stereoRendering;
        }

        void onStereoRenderingChanged(Boolean stereoRendering)
        {
            changeCamera();
        }
        #endregion
    }
}
