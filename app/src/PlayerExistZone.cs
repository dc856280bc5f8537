using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// The areas the player may stand in, one PlayerExistZoneGroup (with colliders) per area among the
    /// children. Registered with ObjectManager so that enemies can find where the player is.
    /// </summary>
    [ZoneGroupDependComponent("app.PlayerExistZoneGroup")]
    public class PlayerExistZone : DoomsZone
    {
        private List<PlayerExistZoneGroup> Groups = new List<PlayerExistZoneGroup>();

        public List<PlayerExistZoneGroup> groups
        {
            get { return this.Groups; }
        }

        /// <summary>
        /// The first group the object stands in, or null.
        /// </summary>
        public PlayerExistZoneGroup findPlayerExist(GameObject obj)
        {
            return this.Groups.Find((PlayerExistZoneGroup zg) => zg.isInZone(obj));
        }

        public override void awake()
        {
            base.awake();
            Util.getComponentsInChildren(base.GameObject, this.Groups);
            SingletonBehavior<ObjectManager>.Instance.addBehaviorList(ObjectManager.ListType.PlayerExistZone, this);
        }

        public override void onDestroy()
        {
            if (SingletonBehavior<ObjectManager>.Instance != null) SingletonBehavior<ObjectManager>.Instance.delBehaviorList(ObjectManager.ListType.PlayerExistZone, this);
            base.onDestroy();
        }
    }
}
