/*
 * Marks an exception zone. On awake it registers with EnvCullingController and turns off its own
 * updates. While the Player-tagged object overlaps it, it queues itself, and the controller then
 * adds the EnvCullingOrder on the UseOrder object as a current zone.
 */
using via;
using via.attribute;
using via.physics;

namespace app
{
    public class EnvCullingExceptionOrder : Behavior, IColliders
    {
        [Description("使用するCullingOrder")]
        public GameObjectRef UseOrder;

        private vec3 ZoneCenter;

        public override void awake()
        {
            var colliders = GameObject.getComponent<Colliders>();
            if (colliders != null)
            {
                // Only the first collider is examined. An AABB shape gives its center, a box gives
                // its position, and any other shape leaves ZoneCenter at its default.
                var childCollider = colliders.getColliders(0);
                var AABB = childCollider.Shape as AabbShape;
                if (AABB != null)
                {
                    ZoneCenter = AABB.Aabb.getCenter();
                }
                else
                {
                    var boxShape = childCollider.Shape as BoxShape;
                    if (boxShape != null)
                    {
                        ZoneCenter = boxShape.Box.Position;
                    }
                }
            }

            EnvCullingController.addExceptionList(this);
            GameObject.UpdateSelf = false;
        }

        public override void onDestroy()
        {
            EnvCullingController.removeExceptionList(this);
        }

        public void onContact(CollisionInfo collisionInfo)
        {
        }

        /// <summary>
        /// Runs every frame while overlapping; the controller ignores repeats until its queue is
        /// cleared.
        /// </summary>
        public void onOverlapping(CollisionInfo collisionInfo)
        {
            if (collisionInfo.CollidableB.GameObject.Tag != "Player")
            {
                return;
            }
            EnvCullingController.addRequestExceptionList(this);
        }

        public void onSeparate(CollisionInfo collisionInfo)
        {
            return;
        }
    }

}
