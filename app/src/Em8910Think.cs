/*
 * Think component for an Em8910 tentacle that always targets the player and builds its goals
 * according to a serialized tentacle type. Only AttackTentacle instances get the
 * AttackTentacleFlow goal; MoveTentacle instances finish setup with no basic goal added by this
 * class. Em8910Status reads the type through tentacleType.
 */
using app;
using app.AI;
using app.Em8910;
using app.Em8910.Goal;
using System;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// エネミーの思考処理です。
    /// </summary>
    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em8910/")]
    public class Em8910Think : EnemyThinkBase
    {
        /// <summary>
        /// MoveTentacle is value 0, so a Type field left at its default counts as a body tentacle.
        /// </summary>
        public enum TentacleType
        {
            /// <summary>
            /// 胴体の触手
            /// </summary>
            MoveTentacle,
            /// <summary>
            /// 攻撃する触手
            /// </summary>
            AttackTentacle,
        }

        /// <summary>
        /// Serialized choice read by setupGoals and exposed read-only through tentacleType.
        /// </summary>
        [DataMember]
        private Em8910Think.TentacleType Type;

        public Em8910Think.TentacleType tentacleType
        {
            get { return this.Type; }
        }

        protected override void doAwake()
        {
            base.doAwake();
        }

        protected override void doStart()
        {
            base.doStart();
        }

        protected override void doUpdate()
        {
            base.doUpdate();
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();
        }

        /// <summary>
        /// Whatever target the base picks is overwritten with GameManager.getPlayer().
        /// </summary>
        protected override void updateTarget()
        {
            base.updateTarget();

            this._Target = GameManager.getPlayer();
        }

        protected override void createGoals()
        {
            base.createGoals();
        }

        protected override void setupGoals()
        {
            base.setupGoals();

            GoalUpdater.setup(this);

            // FirstScore selection is configured before the optional goal is added.
            GoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
            {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };

            // Move tentacles skip this branch, so their GoalUpdater gets no basic goal here.
            if (this.Type == TentacleType.AttackTentacle)
            {
                Em8910.Goal.AttackTentacleFlow seCAttackfaceflow_;
                seCAttackfaceflow_ = new Em8910.Goal.AttackTentacleFlow();
                GoalUpdater.addBasicGoal(seCAttackfaceflow_);
            }
        }
    }
}
