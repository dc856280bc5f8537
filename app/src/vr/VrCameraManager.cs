/*
 * Builds the stereo camera rig from the game's main camera while VR stereo mode is active. It
 * tears the rig down when the mode switches to screen or stereo mode is exited. It also drops its
 * build flag when the registered eyes stop being valid, which allows a rebuild on a later update.
 * Building goes through the eyes factory and registers the result with the camera service;
 * teardown restores the root's RenderOutput and hides and resets the eyes. A flag records whether
 * a rig built here is live, so each update builds or destroys at most once.
 */
using via;

namespace app.vr
{
    public class VrCameraManager : VrBehavior
    {
        private VrBinocularEyesFactory eyesFactory = new VrBinocularEyesFactory();
        /// <summary>
        /// True from a successful build until a teardown; it stops the main camera from being
        /// converted twice and keeps teardown from running without a build.
        /// </summary>
        private bool IsMakeCamera = false;
        private bool prevDipShow;

        public override void update()
        {
            base.update();

            if (SystemService.VrMode == VrMode.Stereo)
            {
                if (!IsMakeCamera)
                {
                    // With no main camera yet, the build waits and is retried on the next update.
                    if(CameraManager.Instance.mainCamera == null)
                    {
                        return;
                    }
                    // トランジション中は、1度構築してしまうと再構築せずに先付きのカメラのままになり、トランジション不能が発生するので、回避処理追加
                    if(!AAASceneTransitionController.EnableBehavior && GameManager.Instance.CurrentChapter == GameManager.ChapterNo.Title &&
                        CameraManager.Instance.mainCamera.GameObject.Name == "Main Camera")
                    {
                        return;
                    }


                    createBinocularCamera(CameraManager.Instance.mainCamera);
                    IsMakeCamera = true;
                }
                else
                {
                    // Here destroyBinocularCamera does nothing, because CameraService.Enabled
                    // requires valid eyes, but clearing the flag lets a later update build again.
                    if (!CameraService.BinocularEyes.Valid)
                    {
                        if (IsMakeCamera)
                        {
                            destroyBinocularCamera();
                            IsMakeCamera = false;
                        }
                    }
                    else
                    {
                        // 以下の場合は、カメラが双眼カメラで先付きになっており、トランジションに失敗しているので、解除してトランジションに復帰させる
                        if (GameManager.Instance.CurrentChapter == GameManager.ChapterNo.Title && !AAASceneTransitionController.EnableBehavior && IsMakeCamera && 
                            CameraService.BinocularEyes.Root.Name == "Main Camera")
                        {
                            destroyBinocularCamera();
                            IsMakeCamera = false;
                        }
                    }
                }
            }
            else if (SystemService.VrMode == VrMode.Screen && IsMakeCamera)
            {
                destroyBinocularCamera();
                IsMakeCamera = false;
            }
        }

        protected override void onStereoModeExit()
        {
            base.onStereoModeExit();
            if (IsMakeCamera)
            {
                destroyBinocularCamera();
                IsMakeCamera = false;
            }
        }

        /// <summary>
        /// Creates the eyes from the main camera's GameObject, registers them with the camera
        /// service, then destroys the main camera's own RenderOutput; destroyBinocularCamera
        /// re-creates a RenderOutput on the root if none is present.
        /// </summary>
        private void createBinocularCamera(via.Camera mainCamera)
        {
            if(mainCamera == null)
            {
                return;
            }
            VrBinocularEyes Eyes = eyesFactory.createBinocularEyes(mainCamera.GameObject);
            CameraService.setBinocularEyes(Eyes);
            destroy(mainCamera.GameObject.getComponent<via.render.RenderOutput>());
        }

        private void destroyBinocularCamera()
        {
            // Runs only while eyes are registered and valid. It strips each eye's
            // VrCameraOptimization, stops both eye objects from updating and drawing, then resets
            // the eye set.
            if (CameraService.BinocularEyes != null && CameraService.Enabled)
            {
                if (CameraService.BinocularEyes.Root.getComponent<via.render.RenderOutput>() == null)
                {
                    CameraService.BinocularEyes.Root.createComponent<via.render.RenderOutput>();
                }

                if (CameraService.BinocularEyes[Eye.Left].GameObject.getComponent<VrCameraOptimization>())
                {
                    destroy(CameraService.BinocularEyes[Eye.Left].GameObject.getComponent<VrCameraOptimization>());
                }
                if (CameraService.BinocularEyes[Eye.Right].GameObject.getComponent<VrCameraOptimization>())
                {
                    destroy(CameraService.BinocularEyes[Eye.Right].GameObject.getComponent<VrCameraOptimization>());
                }

                CameraService.BinocularEyes[Eye.Left].GameObject.DrawSelf = false;
                CameraService.BinocularEyes[Eye.Left].GameObject.UpdateSelf = false;
                CameraService.BinocularEyes[Eye.Right].GameObject.DrawSelf = false;
                CameraService.BinocularEyes[Eye.Right].GameObject.UpdateSelf = false;
                CameraService.BinocularEyes.reset();
            }
        }
    }
}
