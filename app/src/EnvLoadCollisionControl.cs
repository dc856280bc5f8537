/*
 * A trigger that turns off the colliders of the listed EnvLoadReceiver objects when anything
 * contacts it and turns them back on when it separates. Receivers are resolved in start. Because
 * requestCollidersEnable counts requests, triggers that share a receiver keep its colliders off
 * until each of them has separated.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;

namespace app
{
    public class EnvLoadCollisionControl : Behavior, IColliders
    {
        public List<GameObjectRef> TargetObjects = new List<GameObjectRef>();

        private List<EnvLoadReceiver> TargetColliders = new List<EnvLoadReceiver>();


        public override void start()
        {

            foreach (var elm in TargetObjects)
            {
                // Empty or unresolved references, and objects without an EnvLoadReceiver, are
                // skipped.
                if (!elm.IsEmpty && elm.Target != null)
                {
                    var target = elm.Target.getComponent<EnvLoadReceiver>();
                    if(target != null)
                    {
                        TargetColliders.Add(target);
                    }
                    
                }
            }
        }


        public override void onDestroy()
        {
            TargetObjects.Clear();
            TargetColliders.Clear();
        }


        public void setCollisionEnable(bool flag)
        {
            foreach (var elm in TargetColliders)
            {
                elm.requestCollidersEnable(flag);
            }
        }



        public void onContact(CollisionInfo collisionInfo)
        {
            lock (TargetColliders)
            {
                setCollisionEnable(false);
            }
        }
        public void onOverlapping(CollisionInfo collisionInfo)
        {
        }
        public void onSeparate(CollisionInfo collisionInfo)
        {
            lock (TargetColliders)
            {
                setCollisionEnable(true);
            }
        }
    }
}
