/*
 * LookAtMarkerZone collects the child LookAtMarkerZoneGroup components once at awake. It registers
 * itself in ObjectManager's LookAtMarkerZone list and stays there until onDestroy. Each group
 * keeps a list of the objects whose colliders touched its own, updated by the contact and separate
 * callbacks, plus the markers found below it at doAwake. findMarkers asks every group whether the
 * object is inside and merges their markers.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;

namespace app
{
    /// <summary>
    /// 注目マーカーのゾーン
    /// Its child LookAtMarkerZoneGroups are the areas; findMarkers gives the markers of the areas
    /// an object is in.
    /// </summary>
    [MenuCategory("Behavior/AI/")]
    public class LookAtMarkerZone : DoomsZone
    {
        private List<LookAtMarkerZoneGroup> ZoneGroups = new List<LookAtMarkerZoneGroup>();

        public override void awake()
        {
            base.awake();

            // The list is filled only here, so findMarkers searches just the groups present at
            // awake.
            Util.getComponentsInChildren(this.GameObject, this.ZoneGroups);
            SingletonBehavior<ObjectManager>.Instance.addBehaviorList(ObjectManager.ListType.LookAtMarkerZone, this);
        }

        public override void onDestroy()
        {
            base.onDestroy();

            // The ObjectManager instance is checked for null so that unregistering is skipped when
            // no instance exists.
            if (SingletonBehavior<ObjectManager>.Instance != null)
            {
                SingletonBehavior<ObjectManager>.Instance.delBehaviorList(ObjectManager.ListType.LookAtMarkerZone, this);
            }
        }

        /// <summary>
        /// obj が居るエリアのマーカー一覧。どのエリアにも居なければ null
        /// </summary>
        public List<LookAtMarker> findMarkers(GameObject obj)
        {
            // The list stays null until some group contains obj, so callers must treat null as "in
            // no area". Example: if obj is in area A (m1, m2) and area B (m2, m3), the result is
            // [m1, m2, m3].
            List<LookAtMarker> list = null;
            foreach (var zoneGroup in this.ZoneGroups)
            {
                if (zoneGroup.isInZone(obj))
                {
                    if (list == null)
                    {
                        list = new List<LookAtMarker>();
                    }
                    foreach (var marker in zoneGroup.Markers)
                    {
                        // A marker shared by overlapping areas is kept once. The check is a linear
                        // scan, so the cost grows with the square of the marker count.
                        if (!list.Contains(marker))
                        {
                            list.Add(marker);
                        }
                    }
                }
            }
            return list;
        }
    }

    /// <summary>
    /// 注目マーカーのエリア（詳細実装用コンポーネント）
    /// Tracks the objects inside its colliders and holds the markers below it.
    /// </summary>
    [MenuCategory("Behavior/AI/")]
    public class LookAtMarkerZoneGroup : DoomsBehavior, IColliders
    {
        private List<LookAtMarker> MarkerList = new List<LookAtMarker>();
        private List<GameObject> TargetObjects = new List<GameObject>();

        public IEnumerable<LookAtMarker> Markers { get { return this.MarkerList; } }

        public void onContact(CollisionInfo collisionInfo)
        {
            var targetObj = collisionInfo.CollidableB.GameObject;
            // Every access to TargetObjects takes this same lock, so the collision callbacks and
            // isInZone never use the list at the same time.
            lock (this.TargetObjects)
            {
                // Entries are not deduplicated. An object that touches through two colliders is
                // listed twice, and because each separate removes one copy, it stays in the zone
                // until both have separated.
                this.TargetObjects.Add(targetObj);
            }
        }

        public void onOverlapping(CollisionInfo collisionInfo)
        {
        }

        public void onSeparate(CollisionInfo collisionInfo)
        {
            var targetObj = collisionInfo.CollidableB.GameObject;
            lock (this.TargetObjects)
            {
                this.TargetObjects.Remove(targetObj);
            }
        }

        public bool isInZone(GameObject obj)
        {
            if (obj == null) { return false; }
            lock (this.TargetObjects)
            {
                return this.TargetObjects.Contains(obj);
            }
        }

        protected override void doAwake()
        {
            base.doAwake();

            // Markers are gathered once from this group's children.
            Util.getComponentsInChildren(this.GameObject, this.MarkerList);
        }
    }
}
