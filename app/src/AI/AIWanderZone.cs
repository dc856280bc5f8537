/*
 * Wander zone that collects the wander zone groups among its child objects on awake and registers
 * itself with the navigation manager singleton. Its queries test an object against those groups.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app.AI
{
    [BrowsableAttribute(false)]
    [ZoneGroupDependComponent("app.AI.AIWanderZoneGroup")]
    public class AIWanderZone : DoomsZone
    {
        [DataMember]
        private string MapName = "";

        private List<AIWanderZoneGroup> ZoneGroups = new List<AIWanderZoneGroup>();

        public string mapName
        {
            get
            {
                return MapName;
            }
        }

        public AIWanderZoneGroup findInZone(GameObject obj)
        {
            // Returns the first group whose isInZone accepts obj, or null when none does.
            return ZoneGroups.Find((AIWanderZoneGroup zg) => zg.isInZone(obj));
        }

        public List<AIWanderZoneGroup> findAllInZone(GameObject obj)
        {
            // Returns a new list, which is empty when no group matches.
            return ZoneGroups.FindAll((AIWanderZoneGroup zg) => zg.isInZone(obj));
        }

        public override void awake()
        {
            base.awake();
            // Groups are gathered only once here, so the queries see only groups that are children
            // at awake.
            Util.getComponentsInChildren(base.GameObject, ZoneGroups);
            SingletonBehavior<AINavigationManager>.Instance.addWanderZone(this);
        }

        public override void onDestroy()
        {
            base.onDestroy();
        }

        public override void editUpdate()
        {
            base.editUpdate();
        }
    }
}
