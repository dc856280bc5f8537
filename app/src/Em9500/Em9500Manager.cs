/*
 * Manages a set of corpses placed under its object. doStart finds every child named NameCorpse,
 * hides and deactivates each one, and registers itself with it. setActionType activates the
 * corpses of one group, and each of them later reports appearing and being sensed. The manager
 * counts those reports per group and in total under a lock, and the check methods let callers test
 * whether a count has reached a threshold. appearAllCorpse instead activates and shows every
 * corpse at once.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using app.fsm;

namespace app.Em9500
{
    /// <summary>
    /// Em9500管理
    /// </summary>
    [Obsolete]
    public class Em9500Manager : DoomsBehavior
    {
        #region メンバ
        /// <summary>
        /// 死体
        /// </summary>
        private List<Em9500> Corpse = new List<Em9500>();

        /// <summary>
        /// シーンに入った数
        /// </summary>
        private uint[] SebceNum = new uint[(uint)(Em9500Parameter.Group.D)];

        /// <summary>
        /// 出現した数
        /// </summary>
        private uint[] AppearNum = new uint[(uint)(Em9500Parameter.Group.D)];

        /// <summary>
        /// シーンに入った数
        /// </summary>
        private uint SenceSum = 0;

        /// <summary>
        /// 出現した数
        /// </summary>
        private uint AppearSum = 0;

        /// <summary>
        /// 排他制御オブジェクト
        /// </summary>
        private object ObjLock = new object();

        /// <summary>
        /// 子から探す時の名前
        /// </summary>
        [DataMember]
        private String NameCorpse = "";

        /// <summary>
        /// 死体
        /// </summary>
        private GameObject[] ObjCorpse;
        #endregion

        #region コールバック
        protected override void doStart()
        {
            base.doStart();
            // Children are matched by NameCorpse at any depth; each match must carry an Em9500
            // component, since the loop uses it without a null check.
            ObjCorpse = Util.findChildrenRecursively(GameObject, NameCorpse);
            for (int i = 0; i < ObjCorpse.Length; i++)
            {
                Em9500 em = ObjCorpse[i].getComponent<Em9500>();
                Corpse.Add(em);
                // Corpses start inactive and hidden until their group is activated.
                em.setActivate(false);
                em.setAppear(false);
                em.setManager(this);
            }
        }
        #endregion

        #region 操作
        /// <summary>
        /// アクションセット
        /// </summary>
        /// <param name="actionType"></param>
        internal void setActionType(Em9500ManagerActionBase.ActionType actionType)
        {
            // None, Start and End fall to default and change nothing.
            switch (actionType)
            {
                case Em9500ManagerActionBase.ActionType.A:
                    activateCorpse(Em9500Parameter.Group.A);
                    break;
                case Em9500ManagerActionBase.ActionType.B:
                    activateCorpse(Em9500Parameter.Group.B);
                    break;
                case Em9500ManagerActionBase.ActionType.C:
                    activateCorpse(Em9500Parameter.Group.C);
                    break;
                case Em9500ManagerActionBase.ActionType.D:
                    activateCorpse(Em9500Parameter.Group.D);
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// シーンが映った通知
        /// </summary>
        /// <param name="group"></param>
        internal void callSenced(Em9500Parameter.Group group)
        {
            lock (ObjLock)
            {
                // Group is 1-based with NONE at 0, so subtracting 1 maps A to D onto slots 0 to 3;
                // for example, group C (3) increments SebceNum[2]. The group must not be NONE.
                SebceNum[(uint)group - 1]++;
                SenceSum++;
            }
        }
        
        /// <summary>
        /// シーンが映った数を調べる
        /// </summary>
        /// <param name="actionType"></param>
        /// <param name="num"></param>
        internal bool checkSenceNum(Em9500ManagerActionBase.ActionType actionType, uint num)
        {
            lock (ObjLock)
            {
                switch (actionType)
                {
                    case Em9500ManagerActionBase.ActionType.A:
                    case Em9500ManagerActionBase.ActionType.B:
                    case Em9500ManagerActionBase.ActionType.C:
                    case Em9500ManagerActionBase.ActionType.D:
                        // ActionType sits two above Group because None and Start come before A, so
                        // subtracting 2 reaches the slot callSenced used; for example,
                        // ActionType.C (4) reads SebceNum[2], the same slot as Group.C.
                        return SebceNum[(uint)actionType - 2] >= num;
                    default:
                        break;
                }
            }
            // Reached only for None, Start or End, which always give false.
            return false;
        }

        /// <summary>
        /// シーンが映った数を調べる
        /// (全体)
        /// </summary>
        /// <param name="num"></param>
        internal bool checkSenceNumSum(uint num)
        {
            lock (ObjLock)
            {
                // Compares against the total over all groups; a num of 0 always passes.
                return num <= SenceSum;
            }
        }
        
        /// <summary>
        /// 出現した通知
        /// </summary>
        /// <param name="group"></param>
        internal void callAppeared(Em9500Parameter.Group group)
        {
            lock (ObjLock)
            {
                // Same 1-based group mapping as callSenced.
                AppearNum[(uint)group - 1]++;
                AppearSum++;
            }
        }
        
        /// <summary>
        /// 出現した数を調べる
        /// </summary>
        /// <param name="actionType"></param>
        /// <param name="num"></param>
        internal bool checkAppearNum(Em9500ManagerActionBase.ActionType actionType, uint num)
        {
            lock (ObjLock)
            {
                switch (actionType)
                {
                    case Em9500ManagerActionBase.ActionType.A:
                    case Em9500ManagerActionBase.ActionType.B:
                    case Em9500ManagerActionBase.ActionType.C:
                    case Em9500ManagerActionBase.ActionType.D:
                        // Same minus-2 mapping as checkSenceNum, here on the appear counters.
                        return AppearNum[(uint)actionType - 2] >= num;
                    default:
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// 出現した数を調べる
        /// (全体)
        /// </summary>
        /// <param name="num"></param>
        internal bool checkAppearNumSum(uint num)
        {
            lock (ObjLock)
            {
                return num <= AppearSum;
            }
        }
        
        /// <summary>
        /// 登録してある死体を全出現させる
        /// </summary>
        internal void appearAllCorpse()
        {
            // The counters are not changed here; each corpse still reports appearing and being
            // sensed through its own update.
            Corpse.ForEach(delegate (Em9500 c)
                {
                    c.setActivate(true);
                    c.setAppear(true);
                });
        }
        #endregion

        /// <summary>
        /// 死体をアクティブにする
        /// </summary>
        /// <param name="group"></param>
        private void activateCorpse(Em9500Parameter.Group group)
        {
            // The predicate activates every corpse of the group as it is tested; these corpses
            // stay hidden until each one appears on its own.
            Corpse.FindAll(delegate (Em9500 c)
            {
                if (c.Parameter.MyGroup != group)
                {
                    return false;
                }
                c.setActivate(true);
                return true;
            });
		}

        
        #region エディタUI
        [ActionAttribute]
        public void DebugDraw()
        {
        }
        #endregion
    }
}
