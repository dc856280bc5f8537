/*
 * Components for the Em8520 enemy's order, status, strike and think behavior. The think component
 * targets the player. In setupGoals it sets up its updater, then registers one flow goal per think
 * state, but it disables itself instead when its parent's name contains Em8530. The order
 * component forwards appear events to the action controller it caches at wake.
 */
namespace app
{
    using System;
    using System.Runtime.CompilerServices;
    using app.AI;
    using via;
    using via.attribute;

    [MenuCategory("Behavior/Enemy/Em8520/")]
    public class Em8520Order : EnemyOrder, IEm8520Order, IEnemyOrder, ICharacterOrder
    {
        private Em8520ActionController MyAction;

        protected override void doAwake()
        {
            base.doAwake();
            this.MyAction = base.GameObject.getComponent<Em8520ActionController>();
        }

        protected override void onAppear(AIThinkAppearSet appearSet)
        {
            base.onAppear(appearSet);
            // Passes index 0 to the action controller regardless of the appear set received.
            this.MyAction.onAppear(0);
        }

        [Serializable]
        public class Appear
        {
            public enum Type
            {
                Idle,
            }
        }
    }

    [MenuCategory("Behavior/Enemy/Em8520/")]
    public class Em8520Status : EnemyStatus, IEm8520Status, IEnemyStatus, ICharacterStatus
    {
    }

    [MenuCategory("Behavior/Enemy/Em8520/")]
    public class Em8520StrikeController : EnemyStrikeController
    {
    }

    [MenuCategory("Behavior/Enemy/Em8520/")]
    public class Em8520Think : EnemyThinkBase
    {
        [DataMember]
        private bool IsDebugBiteAttack;
        [DataMember]
        private bool IsDebugStraightAttack;

        protected override void updateTarget()
        {
            base.updateTarget();
            // Overrides whatever target the base chose with the player.
            this._Target = GameManager.getPlayer();
        }

        protected override void createGoals()
        {
            base.createGoals();
        }

        protected override void setupGoals()
        {
            base.setupGoals();
            this.GoalUpdater.setup(this, null);
            Transform parent = base.GameObject.Transform.Parent;
            // Under a parent whose name contains Em8530, the component is disabled right after its
            // updater is set up, and no flow goals are registered.
            if ((parent != null) && parent.GameObject.Name.Contains("Em8530"))
            {
                base.Enabled = false;
            }
            else
            {
                // Each flow is gated by its matching think state and added in a fixed order for
                // FirstScore selection.
                this.GoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting() {
                    selectMode = GoalArbitrator.Mode.FirstScore,
                    selectCycle = GoalArbitrator.Cycle.Permitted
                };
                Em8520.Goal.Battle1 battle1 = new Em8520.Goal.Battle1();
                battle1.evaluation.addEvaluator(new Em8520.Evaluator.SpecifiedThinkState(Em8520.ThinkState.Battle1));
                this.GoalUpdater.addBasicGoal(battle1);
                Em8520.Goal.Battle2 battle2 = new Em8520.Goal.Battle2();
                battle2.evaluation.addEvaluator(new Em8520.Evaluator.SpecifiedThinkState(Em8520.ThinkState.Battle2));
                this.GoalUpdater.addBasicGoal(battle2);
                Em8520.Goal.StraightAttackFlow straightAttackFlow = new Em8520.Goal.StraightAttackFlow();
                straightAttackFlow.evaluation.addEvaluator(new Em8520.Evaluator.SpecifiedThinkState(Em8520.ThinkState.StraightAttack));
                this.GoalUpdater.addBasicGoal(straightAttackFlow);
                Em8520.Goal.BiteAttackFlow biteAttackFlow = new Em8520.Goal.BiteAttackFlow();
                biteAttackFlow.evaluation.addEvaluator(new Em8520.Evaluator.SpecifiedThinkState(Em8520.ThinkState.BiteAttack));
                this.GoalUpdater.addBasicGoal(biteAttackFlow);
                // The debug flags append one more flow with no state evaluator after the gated
                // ones. When both flags are set, the straight attack flow is the one added.
                if (this.IsDebugStraightAttack)
                {
                    this.GoalUpdater.addBasicGoal(new Em8520.Goal.StraightAttackFlow());
                }
                else if (this.IsDebugBiteAttack)
                {
                    this.GoalUpdater.addBasicGoal(new Em8520.Goal.BiteAttackFlow());
                }
            }
        }
    }
}
