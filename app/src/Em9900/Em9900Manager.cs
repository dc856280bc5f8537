/*
 * Holds the corpses found under this object and counts how many have appeared and how many have
 * been seen, per group and in total. At start, every child matching NameCorpse is hidden,
 * deactivated and linked back to this manager. State-machine actions then activate one group at a
 * time through setActionType, or show all corpses at once, and poll the check methods until a
 * count reaches their trigger. Corpses raise the counters from their own updates, and every
 * counter read or write goes through ObjLock.
 */
using System;
using System.Collections.Generic;

namespace app.Em9900
{
    [System.Serializable]
    internal class Em9900Parameter
    {
        /// <summary>
        /// Group is set per corpse in data. Only A to D have a counter slot in the manager.
        /// </summary>
        [via.attribute.DataMember]
        internal Group MyGroup = Em9900Parameter.Group.NONE;

        [System.Serializable]
        internal enum Group
        {
            NONE = 0,
            A,
            B,
            C,
            D,
        }
    }

    public class Em9900Manager : DoomsBehavior
    {
        [via.attribute.DataMember]
        private string NameCorpse = "";

        private via.GameObject[] ObjCorpse;

        private List<Em9900> Corpse = new List<Em9900>();

        /// <summary>
        /// Seen counts for groups A to D are kept in slots 0 to 3, and SenceSum is their total.
        /// AppearNum and AppearSum follow the same layout for appearances.
        /// </summary>
        private uint[] SebceNum = new uint[4];

        private uint SenceSum = 0;

        private uint[] AppearNum = new uint[4];

        private uint AppearSum = 0;

        private System.Object ObjLock = new Object();

        protected override void doStart()
        {
            base.doStart();

            // ぶら下げてるconoのリスト化
            ObjCorpse = Util.findChildrenRecursively(this.GameObject, NameCorpse);

            // それぞれにコンポーネント
            for (int i = 0; i < ObjCorpse.Length; i++)
            {
                Em9900 comp_em9900 = ObjCorpse[i].getComponent<Em9900>();
                Corpse.Add(comp_em9900);

                // start時の行動は全て非アクティブ、非表示
                comp_em9900.setActivate(false);
                comp_em9900.setAppear(false);
                comp_em9900.setManager(this);
            }
        }

        internal void setActionType(app.fsm.Em9900ManagerActionBase.ActionType actionType)
        {
            switch (actionType)
            {
                case app.fsm.Em9900ManagerActionBase.ActionType.A:
                    activateCorpse(Em9900Parameter.Group.A);
                    break;
                case app.fsm.Em9900ManagerActionBase.ActionType.B:
                    activateCorpse(Em9900Parameter.Group.B);
                    break;
                case app.fsm.Em9900ManagerActionBase.ActionType.C:
                    activateCorpse(Em9900Parameter.Group.C);
                    break;
                case app.fsm.Em9900ManagerActionBase.ActionType.D:
                    activateCorpse(Em9900Parameter.Group.D);
                    break;
            }
        }

        /// <summary>
        /// The slot is the group value minus one, so A (1) lands in slot 0 and D (4) in slot 3.
        /// </summary>
        internal void callSenced(Em9900Parameter.Group group)
        {
            lock (ObjLock)
            {
                SebceNum[(uint)(group - 1)]++;
                SenceSum++;
            }
        }

        /// <summary>
        /// ActionType A has the value 2, so subtracting two maps A to slot 0 and D to slot 3, the
        /// same slots callSenced fills. Any other action type returns false. For A to D, a num of 0
        /// is met at once.
        /// </summary>
        internal bool checkSenceNum(app.fsm.Em9900ManagerActionBase.ActionType actionType, uint num)
        {
            lock (ObjLock)
            {
                switch (actionType)
                {
                    case app.fsm.Em9900ManagerActionBase.ActionType.A:
                    case app.fsm.Em9900ManagerActionBase.ActionType.B:
                    case app.fsm.Em9900ManagerActionBase.ActionType.C:
                    case app.fsm.Em9900ManagerActionBase.ActionType.D:
                        return SebceNum[(uint)(actionType - 2)] >= num;
                }
            }

            return false;
        }

        internal bool checkSenceNumSum(uint num)
        {
            lock (ObjLock)
            {
                return num <= SenceSum;
            }
        }

        internal void callAppeared(Em9900Parameter.Group group)
        {
            lock (ObjLock)
            {
                AppearNum[(uint)(group - 1)]++;
                AppearSum++;
            }
        }

        internal bool checkAppearNum(app.fsm.Em9900ManagerActionBase.ActionType actionType, uint num)
        {
            lock (ObjLock)
            {
                switch (actionType)
                {
                    case app.fsm.Em9900ManagerActionBase.ActionType.A:
                    case app.fsm.Em9900ManagerActionBase.ActionType.B:
                    case app.fsm.Em9900ManagerActionBase.ActionType.C:
                    case app.fsm.Em9900ManagerActionBase.ActionType.D:
                        return AppearNum[(uint)(actionType - 2)] >= num;
                }
            }

            return false;
        }

        internal bool checkAppearNumSum(uint num)
        {
            lock (ObjLock)
            {
                return num <= AppearSum;
            }
        }

        /// <summary>
        /// Shows and activates every corpse, whatever its group. Each corpse's MyIsAppeared stays
        /// false, so a corpse shown this way still reports itself as appeared on its first update
        /// outside the camera view.
        /// </summary>
        internal void appearAllCorpse()
        {
            Corpse.ForEach((c) =>
            {
                c.setActivate(true);
                c.setAppear(true);
            });
        }

        private void activateCorpse(Em9900Parameter.Group group)
        {
            // FindAll is used only for its predicate, which activates each corpse in the group.
            // The returned list is not kept.
            Corpse.FindAll((c) =>
            {
                if (c.Parameter.MyGroup != group)
                    return false;
                c.setActivate(true);
                return true;
            });
        }

        [via.attribute.Action]
        public void DebugDraw(
        )
        {
        }
    }

}
