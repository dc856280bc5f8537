/*
 * Reacts to physics callbacks in one of three modes chosen by CollideAction. ScaleUp enlarges the
 * other object on contact and sets it back to unit scale on separation. Push adds up a push-out
 * vector from each overlap, and lateUpdate moves the object back by that sum. update resets the
 * sum each frame.
 */
using via;
using via.physics;


namespace VerticalSlice.Test.Vanus
{
    [via.attribute.MenuCategoryAttribute("Behavior/Test/vanus/")]
    public class VanusCollisionTest : Behavior, IColliders
    {
        public void onContact(CollisionInfo collisionInfo)
        {
            if (CollideAction == ActionType.ScaleUp)
            {
                GameObject gobj = collisionInfo.CollidableB.GameObject;
                if (gobj != null)
                {
                    gobj.Transform.LocalScale = new vec3(1.5f, 1.5f, 1.5f);
                }
            }
        }

        public void onOverlapping(CollisionInfo collisionInfo)
        {
            if (CollideAction == ActionType.Push)
            {
                // Each overlap adds its contact normal times (distance + PushBackSigma). For
                // example, normal (1,0,0) with distance 0.2 adds (0.21,0,0), and lateUpdate then
                // moves the object by -0.21 on x.
                _PushBackDistance += collisionInfo.ContactPoint.Normal * (collisionInfo.ContactPoint.Distance + PushBackSigma);
            }
        }

        public void onSeparate(CollisionInfo collisionInfo)
        {
            if (CollideAction == ActionType.ScaleUp)
            {
                GameObject gobj = collisionInfo.CollidableB.GameObject;
                if (gobj != null)
                {
                    gobj.Transform.LocalScale = new vec3(1, 1, 1);
                }
            }
        }


        public enum ActionType
        {
            None,
            ScaleUp,
            Push
        }
        public ActionType CollideAction = ActionType.Push;
        public const float PushBackSigma = 0.01f;


        #region private

        private vec3 _PushBackDistance;
        private RequestSetCollider _CharacterCollider;

        public override void awake()
        {
            _CharacterCollider = GameObject.getComponent<RequestSetCollider>();
            if (_CharacterCollider != null)
            {
                // Request set 0 is registered only when a RequestSetCollider is on the same
                // object.
                _CharacterCollider.registerRequestSet(0);
            }

        }

        public override void update()
        {
            _PushBackDistance = vec3.Zero;
        }

        public override void lateUpdate()
        {
            GameObject.Transform.Position -= _PushBackDistance;
        }

        #endregion

    }


}
