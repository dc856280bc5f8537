/*
 * Checks each mouth joint. The result is true if at least one joint is inside the camera view and
 * a terrain ray from that joint to the player's camera joint hits nothing. No player, no joint
 * list or an empty list gives false.
 */
using app.Collision;
using via;
using via.attribute;

namespace app.Em8100.Evaluator
{
    // 口のジョイントがカメラ内にあり、プレイヤーまで遮蔽物が無ければ
    public class IsSplashRay : ConditionBase
    {
        protected override bool condition()
        {
            var plGameObject = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if (plGameObject == null)
                return false;

            if (MyAction.MouthJoint == null)
                return false;

            if (MyAction.MouthJoint.Count == 0)
                return false;

            bool result = false;
            vec3 plPos = plGameObject.Transform.getJointByHash(PlayerJoint.Hash.Cam).Position;

            // The loop does not stop at the first match, so every joint is tested on each call.
            for (int i = 0; i < MyAction.MouthJoint.Count; i++)
            {
                if (SingletonBehavior<CameraManager>.Instance.isInCameraView(MyAction.MouthJoint[i].Position, 1.0f, 1.0f, true) 
                    && !SingletonBehavior<CollisionSystem>.Instance.castRay(MyAction.MouthJoint[i].Position, plPos, CollisionSystem.Filter.TerrainCheckDefault, false))
                {
                    result = true;
                }
            }
            return result;
        }
    }
}
