using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// The areas an enemy may stand in, one EnemyExistZoneGroup (with colliders) per area among the
    /// children. Registered with ObjectManager so that enemies can find it.
    /// </summary>
    [ZoneGroupDependComponent("app.EnemyExistZoneGroup")]
    public class EnemyExistZone : DoomsZone
    {
        private List<EnemyExistZoneGroup> Groups = new List<EnemyExistZoneGroup>();

        public List<EnemyExistZoneGroup> groups
        {
            get { return this.Groups; }
        }

        /// <summary>
        /// The first group the object stands in, or null.
        /// </summary>
        public EnemyExistZoneGroup findEnemyExist(GameObject obj)
        {
            return this.Groups.Find((EnemyExistZoneGroup zg) => zg.isInZone(obj));
        }

        /// <summary>
        /// The group whose position is nearest to the object, or null when there is no group.
        /// </summary>
        public EnemyExistZoneGroup findNearlyEnemyExist(GameObject obj)
        {
            EnemyExistZoneGroup nearest = null;
            float nearestDistanceSq = float.MaxValue;
            foreach (EnemyExistZoneGroup zg in this.Groups) {
                float distanceSq = MathEx.distanceSq(obj.Transform.Position, zg.GameObject.Transform.Position);
                if (distanceSq < nearestDistanceSq) {
                    nearestDistanceSq = distanceSq;
                    nearest = zg;
                }
            }
            return nearest;
        }

        public override void awake()
        {
            base.awake();
            Util.getComponentsInChildren(base.GameObject, this.Groups);
            SingletonBehavior<ObjectManager>.Instance.addBehaviorList(ObjectManager.ListType.EnemyExistZone, this);
        }

        public override void onDestroy()
        {
            if (SingletonBehavior<ObjectManager>.Instance != null) SingletonBehavior<ObjectManager>.Instance.delBehaviorList(ObjectManager.ListType.EnemyExistZone, this);
            base.onDestroy();
        }
    }
}
