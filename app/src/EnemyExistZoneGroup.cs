/*
 * Records which GameObjects are inside one zone area by listening to collision callbacks.
 * onContact adds the other collider's object, onSeparate removes it, and isInZone checks the list,
 * all under one lock on the list.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;

namespace app
{
    /// <summary>
    /// One area of an EnemyExistZone: keeps the objects whose colliders touch its colliders.
    /// </summary>
    [BrowsableAttribute(false)]
    public class EnemyExistZoneGroup : DoomsBehavior, IColliders
    {
        private List<GameObject> TargetObjects = new List<GameObject>();

        public void onContact(CollisionInfo collisionInfo)
        {
            lock (this.TargetObjects) {
                // Each contact adds an entry and each separation removes one, so an object
                // touching two colliders stays in the zone until both have separated.
                this.TargetObjects.Add(collisionInfo.CollidableB.GameObject);
            }
        }

        public void onOverlapping(CollisionInfo collisionInfo)
        {
        }

        public void onSeparate(CollisionInfo collisionInfo)
        {
            lock (this.TargetObjects) {
                this.TargetObjects.Remove(collisionInfo.CollidableB.GameObject);
            }
        }

        public bool isInZone(GameObject obj)
        {
            if (obj == null) {
                return false;
            }
            lock (this.TargetObjects) {
                return this.TargetObjects.Contains(obj);
            }
        }
    }
}
