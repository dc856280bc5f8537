/*
 * Defines the leg-cut scissors attack goal. It needs a target, an action status that allows a leg
 * cut, and the base checks. Setup sets the short leg-cut scissors attack type. Activation
 * registers one stick-driven action subgoal, code (28, 16), that faces Context.Target at the
 * clamped rate, and that subgoal's outcome is relayed as this goal's result.
 */
using System.Linq;
using app;
using app.AI.CommonEvaluator;
using via;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em8000.Goal.Scissors
{
    /// <summary>
    /// 一刀両断のゴール。
    /// </summary>
    public class Em8000ScissorsLegCutAttack : Em8000ScissorsAttackBase
    {
        /// <summary>
        /// Passes a default turn rate of 1.
        /// </summary>
        public Em8000ScissorsLegCutAttack(GameObject target) : this(target, 1) { }
        public Em8000ScissorsLegCutAttack(GameObject target, float turnRate) : base(target)
        {
            this.Target = target;
            // Clamped into 0..1, so 5 becomes 1 and the stick value never goes above 1.
            this.MyTurnRate = MathEx.clamp01(turnRate);
        }

        public override bool precondition()
        {
            // The target check comes first and rejects the goal when there is nothing to attack.
            if (!this.hasTarget())
                return false;

            // The null test short-circuits the flag read, so a missing status rejects the goal
            // instead of dereferencing null.
            if (MyAction.Em8000ActionStatus == null || MyAction.Em8000ActionStatus.IsLegCutAble == false)
                return false;

            return base.precondition();
        }

        /// <summary>
        /// Set up meta information and action codes.
        /// </summary>
        protected override void doSetup()
        {
            base.doSetup();
            // Assigned after base setup, so the leg-cut type stays on the goal.
            this.AttackActionType = Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_LegCut_Scissors;
        }

        /// <summary>
        /// Submit the goal to the arbitrator.
        /// </summary>
        protected override void activateOwn()
        {
            base.activateOwn();

            AITarget target = new AITarget();
            target.TargetObj = this.Context.Target;

            ///// Basic Goal /////

            // Select only one goal from basic goals.
            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            this.SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

            // _1600.
            ActionTargetWithStick _1600 = new ActionTargetWithStick();
            {
                _1600.CancelableEnd = false;
                _1600.DoWaitPermitted = true;
                _1600.ActionCode = new ActionCode(28, 16);
                _1600.Target = this.Context.Target;
                // The clamped turn rate is handed to the subgoal as its stick value.
                _1600.StickValue = this.MyTurnRate;
                _1600.RequestTargetDirectionOnExecute = true;
                // Success and failure are forwarded, so the goal ends when action (28, 16) does.
                _1600.SuccessHandler += () =>
                {
                    this.sendSuccessEvent();
                };
                _1600.FailHandler += () =>
                {
                    this.sendFailEvent();
                };
                this.SubGoalUpdater.addBasicGoal(_1600);
            }

        }
    }
}
