/*
 * Holds a scene name plus thirteen per-kind lists of level objects to save, and clean empties
 * every list at once. Only the enemy list has its own filler: gatherEnemySaveAllList copies
 * enemy-save behaviors from the ObjectManager singleton while the list is empty, and
 * cleanEnemySaveAllList empties it again so that the next gather reloads it.
 */
using System;
using System.Collections.Generic;
using via.attribute;

namespace app
{
    [MenuCategory("Behavior/Level/")]
    public class SaveDataParam
    {
        public string SceneName = "";

        public List<via.fsm.Fsm> FsmSaveAllList = new List<via.fsm.Fsm>();
        public List<EnemySave> EnemySaveAllList = new List<EnemySave>();
        public List<Item> ItemSaveAllList = new List<Item>();
        public List<OtherObjectSave> OtherObjectSaveAllList = new List<OtherObjectSave>();
        public List<DoorPush> DoorPushSaveAllList = new List<DoorPush>();
        public List<InteractObjectBase> InteractSaveAllList = new List<InteractObjectBase>();
        public List<TriggerInAction> TriggerInActionSaveAllList = new List<TriggerInAction>();
        public List<TriggerActionAreaHit> TriggerActionAreaHitSaveAllList = new List<TriggerActionAreaHit>();
        public List<MotionDestruct> MotionDestructSaveAllList = new List<MotionDestruct>();
        public List<app.Havok.RigidBodyDestruct> RigidBodyDestructSaveAllList = new List<app.Havok.RigidBodyDestruct>();
        public List<TimeLineKicker> TimeLineKickerSaveAllList = new List<TimeLineKicker>();
        public List<GimmickActiveControl> GimmickActiveControlSaveAllList = new List<GimmickActiveControl>();
        public List<ItemDropDestruct> ItemDropDestructSaveAllList = new List<ItemDropDestruct>();

        /// <summary>
        /// Leaves SceneName unchanged; only the thirteen lists are emptied.
        /// </summary>
        public void clean()
        {
            //clean list.
            this.FsmSaveAllList.Clear();
            this.EnemySaveAllList.Clear();
            this.ItemSaveAllList.Clear();
            this.OtherObjectSaveAllList.Clear();
            this.DoorPushSaveAllList.Clear();
            this.InteractSaveAllList.Clear();
            this.TriggerInActionSaveAllList.Clear();
            this.TriggerActionAreaHitSaveAllList.Clear();
            this.MotionDestructSaveAllList.Clear();
            this.RigidBodyDestructSaveAllList.Clear();
            this.TimeLineKickerSaveAllList.Clear();
            this.GimmickActiveControlSaveAllList.Clear();
            this.ItemDropDestructSaveAllList.Clear();
        }

        public void gatherEnemySaveAllList()
        {
            // Locks on the list object itself, so gathers running at the same time fill it one at
            // a time, and a later one sees the filled count.
            lock (EnemySaveAllList)
            {
                // The list is only filled when empty, so repeated calls add no duplicates until
                // the list is cleaned.
                if (EnemySaveAllList.Count <= 0)
                {
                    System.Collections.Generic.List<via.Behavior> tmp_list = SingletonBehavior<ObjectManager>.Instance.getBehaviorList(ObjectManager.ListType.EnemySave);
                    if (tmp_list != null)
                    {
                        System.Collections.Generic.List<EnemySave> tmp_list2 = new System.Collections.Generic.List<EnemySave>();
                        foreach (via.Behavior tmp_b in tmp_list)
                        {
                            // The as cast gives null for a behavior that is not an EnemySave, and
                            // that null is still added.
                            EnemySave tmp_enemy = tmp_b as EnemySave;
                            tmp_list2.Add(tmp_enemy);
                        }
                        // The manager's list order is kept.
                        this.EnemySaveAllList.AddRange(tmp_list2);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike clean, this empties only the enemy list.
        /// </summary>
        public void cleanEnemySaveAllList()
        {
            this.EnemySaveAllList.Clear();
        }

    }
}
