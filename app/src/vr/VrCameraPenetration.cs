/*
 * Fades the VR view out while the eye root is inside geometry and fades it back in once the root
 * is clear. Each stereo frame, a sphere of CheckRadius at the root's position is tested for
 * penetration. The first hit starts a fade under FadeKey. The fade ends only after the sphere is
 * free and a ray from the player camera to the root hits nothing.
 */
using app;
using via;
using app.Collision;

namespace app.vr
{
    public class VrCameraPenetration : VrBehavior
    {
        private const string FadeKey = "Penetration";

        [via.attribute.Description("カメラの中心座標からめり込みチェックする球の半径")]
        [via.attribute.DataMember]
        private float CheckRadius = 0.1f;

        /// <summary>
        /// Set while a fade started here is active, so the start and end calls are each issued once
        /// per blackout.
        /// </summary>
        private bool IsBlackOut = false;
        private bool PrevHitSphere = false;

        protected override void onStereoMode()
        {
            base.onStereoMode();

            if (CameraService.BinocularEyes == null) { return; }

            GameObject root = CameraService.BinocularEyes.Root;
            if (root == null) { return; }

            if (CameraManager.Instance.playerCamera == null) { return; }

            via.Sphere sphereInfo = new via.Sphere(root.Transform.Position, CheckRadius);
            if (CollisionSystem.Instance.isPenetration(sphereInfo, CollisionSystem.Filter.EffectCheckVision))
            {
                if (!IsBlackOut)
                {
                    MenuManager.Instance.dispStartVrFade(false, FadeKey);
                    IsBlackOut = true;
                }
            }
            else
            {
                if (IsBlackOut)
                {
                    PlayerCamera player = CameraManager.Instance.playerCamera;
                    // Leaving the sphere is not enough: while geometry lies between the player
                    // camera and the eye root, the screen stays dark.
                    if (!castRay(player.CameraPosition, root.Transform.Position, CollisionSystem.Filter.EffectCheckVision))
                    {
                        MenuManager.Instance.dispEndVrFade(false, FadeKey);
                        IsBlackOut = false;
                    }
                }
            }
        }

        /// <summary>
        /// レイチェック
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns>ヒットしたらtrue</returns>
        private bool castRay(via.vec3 start,via.vec3 end, via.physics.FilterInfo filter)
        {
            return CollisionSystem.Instance.castRay(start, end, filter, true);
        }
    }
}
