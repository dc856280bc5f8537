/*
 * Top-level reaction once a target is known: the enemy keeps following the target, and attack
 * goals interrupt when the target is close and in front. Follow is the only basic goal and is
 * reselected every frame. GrappleThrow and Attack are interrupt goals, each scored by a facing
 * check and a distance check against an AITarget that wraps the context target. Interrupts are
 * selected by first score on permitted frames and again when a goal finishes.
 */
using app.AI;

namespace app.Em0000.Goal
{
    /// <summary>
    /// 基本行動：発見系統
    /// </summary>
    public class Discovery : Base
    {
        public enum GoalId
        {
            Follow,
            GrappleThrow,
            Attack,
        }

        public Discovery()
        {
            this.SubGoalPool.pull((int)GoalId.Follow, new Follow());
            this.SubGoalPool.pull((int)GoalId.Attack, new Attack());
            this.SubGoalPool.pull((int)GoalId.GrappleThrow, new GrappleThrow());
        }

        public override bool precondition()
        {
            return this.hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // One AITarget built from the target object feeds every evaluator added below.
            var aiTarget = new AITarget { TargetObj = this.Context.target };

            //--前提：プレイヤーが前にいる

            this.SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
            {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.EveryFrame,
            };

            //--追従はずっと選択.
            this.SubGoalUpdater.addBasicGoal(this.SubGoalPool.clearFetch((int)GoalId.Follow));


            this.SubGoalUpdater.interruptGoalSelectSetting = new GoalArbitrator.Setting
            {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted,
                isSelectOnFinish = true,
            };

            //--投げ攻撃
            {
                // Grapple uses InRange 1.5 and Front rangeY 120, a shorter reach than Attack's 2.5
                // but with a wider rangeY than its 90.
                var goal = this.SubGoalPool.clearFetch((int)GoalId.GrappleThrow);
                goal.evaluation.addEvaluator(new CommonEvaluator.Front(aiTarget, rangeY: 120.0f));
                goal.evaluation.addEvaluator(new CommonEvaluator.InRange(aiTarget, distance: 1.5f));
                this.SubGoalUpdater.addInterruptGoal(goal);
            }

            //--攻撃
            {
                var goal = this.SubGoalPool.clearFetch((int)GoalId.Attack);
                goal.evaluation.addEvaluator(new CommonEvaluator.Front(aiTarget, rangeY: 90));
                goal.evaluation.addEvaluator(new CommonEvaluator.InRange(aiTarget, distance: 2.5f));
                this.SubGoalUpdater.addInterruptGoal(goal);
            }
        }

        protected override bool processOwn()
        {
            return true;
        }
    }
}
