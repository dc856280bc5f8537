/*
 * Receives think orders for an Em8910 enemy and turns them into status and action changes. doAwake
 * caches the command action controller, the Em8910ActionController and the IEm8910Status from the
 * same GameObject. requestAction, recoveryTentacle and requestThinkOrder use those caches, so they
 * assume doAwake ran first. requestThinkOrder records the chosen attack in the status's
 * currentAttackOrder and then forwards every order set to the base class.
 */
using app;
using app.AI;
using app.Em8910;
using System;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// エネミーを操作するクラス。
    /// </summary>
    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em8910/")]
    public class Em8910Order : EnemyOrder, IEm8910Order
    {

        private CommandActionController myCommandActionController;
        /// <summary>
        /// Idle is the only appear state; Em8910ThinkAppearSet is typed on this enum.
        /// </summary>
        [System.Serializable]
        public class Appear
        {
            public enum Type
            {
                Idle,
            }
        }

        private IEm8910Status MyStatus;

        private Em8910ActionController MyAction;

        /// <summary>
        /// 触手状態を回復させる。
        /// </summary>
        public void recoveryTentacle()
        {
            // Health is restored before the action controller's tentacle recovery runs.
            this.recoveryHealthAll(-1.0f);
            this.MyAction.recoveryTentacle();
        }
        protected override void doAwake()
        {
            base.doAwake();

            this.myCommandActionController = this.GameObject.getComponent<CommandActionController>();
            this.MyAction = this.GameObject.getComponent<Em8910ActionController>();
            this.MyStatus = this.GameObject.getCharacterStatus<IEm8910Status>();
        }

        /// <summary>
        /// 指定したアクションを要求する。
        /// </summary>
        /// <param name="actionCode">アクションコード。</param>
        public void requestAction(ActionCode actionCode)
        {
            myCommandActionController.requestCommandAction(actionCode);
        }

        /// <summary>
        /// ゴールではなく、思考制御として状態を要求されたときに呼ばれます。
        /// </summary>
        /// <param name="appearSet">思考制御として要求する状態とメッセージ。</param>
        protected override void onAppear(AIThinkAppearSet appearSet)
        {
            // Only forwards to the base; Em8910 adds no appear handling of its own.
            base.onAppear(appearSet);
        }

        /// <summary>
        /// 思考命令を要求します。
        /// </summary>
        /// <param name="orderSet">思考命令。</param>
        /// <returns></returns>
        public override AIThinkOrderSetBase.Handle requestThinkOrder(AIThinkOrderSet orderSet)
        {
            // Order sets of another type give null here and skip the switch, but they still reach
            // the base call below.
            Em8910ThinkOrderSet set = orderSet as Em8910ThinkOrderSet;
            if (set != null)
            {
                switch (set.ThinkOrder)
                {
                    // The four attack orders copy themselves into currentAttackOrder; for example,
                    // PierceAttack leaves currentAttackOrder equal to PierceAttack.
                    case ThinkOrder.CleaveAttack:
                        MyStatus.currentAttackOrder = ThinkOrder.CleaveAttack;
                        break;

                    case ThinkOrder.PierceAttack:
                        MyStatus.currentAttackOrder = ThinkOrder.PierceAttack;
                        break;

                    case ThinkOrder.PoundingAttack:
                        MyStatus.currentAttackOrder = ThinkOrder.PoundingAttack;
                        break;

                    case ThinkOrder.BattleEndPierceAttack:
                        MyStatus.currentAttackOrder = ThinkOrder.BattleEndPierceAttack;
                        break;

                    case ThinkOrder.ForceDead:
                        // ForceDead kills the enemy through selfDie with the Force reason and then
                        // clears the attack order to None.
                        this.MyAction.selfDie(EnemyActionController.SelfDieReasonType.Force);
                        MyStatus.currentAttackOrder = ThinkOrder.None;
                        break;

                    case ThinkOrder.ForceAttackEnd:
                        MyStatus.currentAttackOrder = ThinkOrder.None;
                        break;

                    // Other ThinkOrder values, None included, leave currentAttackOrder as it was.
                    default:
                        break;
                }
            }

            // This runs after the switch for every order set, so the base class sees the order
            // only after the status has been updated.
            return base.requestThinkOrder(orderSet);
        }
    }
}
