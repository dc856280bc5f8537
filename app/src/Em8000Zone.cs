/*
 * Collects the Em8000ZoneGroup components of its child zone groups at awake and answers two
 * queries over them: which groups currently contain a given object, and which groups have a given
 * ID. Both queries build new lists with List.FindAll, so a query with no match returns an empty
 * list.
 */
using System.Collections.Generic;
using via.attribute;
using via.physics;

namespace app
{
    public class Em8000Zone : DoomsZone
    {
        public override void awake()
        {
            base.awake();

            // Fills ZoneGroups from the children; only those whose GameObject also has an
            // Em8000ZoneGroup are kept.
            Util.getComponentsInChildren(GameObject, ZoneGroups);

            foreach(var zone in ZoneGroups)
            {
                var zoneGroup = zone.GameObject.getComponent<Em8000ZoneGroup>();
                if(zoneGroup != null)
                {
                    Em8000ZoneGroups.Add(zoneGroup);
                }
            }
        }

        #region method
        /// <summary>
        /// 指定したオブジェクトを含んでいるZoneGroupを探す
        /// </summary>
        /// <param name="target">指定オブジェクト</param>
        /// <returns>指定オブジェクトを含んでいるZoneGroup</returns>
        public List<Em8000ZoneGroup> findExistZoneGroup(via.GameObject target)
        {
            // Each isInZone call takes that group's own lock, and inactive groups never match.
            var zoneGroupList = Em8000ZoneGroups.FindAll(g => { return g.isInZone(target); } );
            if(zoneGroupList != null)
            {
                return zoneGroupList;
            }

            return null;
        }

        /// <summary>
        /// 指定したIDを持つZoneGroupを取得する
        /// </summary>
        /// <param name="id">IDの種類</param>
        /// <returns>指定したIDを持つZoneGroup</returns>
        public List<Em8000ZoneGroup> getZoneGroupListByID(Em8000ZoneGroup.ID id)
        {
            // Several groups may share one ID, so every match is returned.
            var zone = Em8000ZoneGroups.FindAll(g => { return (g.ZoneGroupID == id); } );

            return zone;
        }
        #endregion

        // デバッグ関数
        #region debug method
        [Action]
        private void debugDrawZoneGroupID()
        {
        }
        #endregion

        #region parameter
        /// <summary>
        /// Filled by awake and only read there.
        /// </summary>
        private List<ZoneGroup> ZoneGroups = new List<ZoneGroup>();
        private List<Em8000ZoneGroup> Em8000ZoneGroups = new List<Em8000ZoneGroup>();
        #endregion
    }
}
