/*
 * A shell that stamps what it hits. On contact it looks for a StampController on the other body,
 * calls paintStampRandom at either the contact point or its own position, and then destroys
 * itself. Overlap and separation events are ignored.
 */
using via;
using via.attribute;
using via.physics;

namespace app
{
    [MenuCategory("Behavior/Test/vanus/")]
    public class VanusStampBullet : SampleShell, IColliders
    {

        // 法線情報をコリジョン情報から取得するかどうか
        bool calcNormalUsingCollisionInfo = true;

        public override void onContact(CollisionInfo collisionInfo)
        {
            // CollidableB is treated as the struck object. A hit on a body without a
            // StampController leaves the bullet alive.
            GameObject targetGameObject = collisionInfo.CollidableB.GameObject;
            StampController sc = targetGameObject.getComponent<StampController>();

            if (sc != null)
            {
                // 押し、凹ませたい点　と　当たりの外向きベクトル
                vec3 targetPos;
                vec3 targetDir;

                // コリジョン情報から取得する場合は、衝突点の座標と、法線の逆ベクトル
                if (calcNormalUsingCollisionInfo)
                {
                    targetPos = collisionInfo.ContactPoint.Position;
                    targetDir = collisionInfo.ContactPoint.Normal * -1.0f;
                }
                // そうでなければ、このゲームオブジェクトの現在地を点、そこからターゲットのゲームオブジェクトまでのベクトルの正規化を姿勢として扱う
                else
                {
                    targetPos = GameObject.Transform.Position;
                    targetDir = vector.normalize(targetGameObject.Transform.Position - GameObject.Transform.Position);
                }


                // The stamp is oriented by this object's forward axis, and the bullet is destroyed
                // only after painting.
                sc.paintStampRandom(targetPos, GameObject.Transform.AxisZ, true);
                GameObject.destroy(GameObject);
            }
        }

        public override void onOverlapping(CollisionInfo collisionInfo)
        {
        }

        public override void onSeparate(CollisionInfo collisionInfo)
        {
        }

    }
}
