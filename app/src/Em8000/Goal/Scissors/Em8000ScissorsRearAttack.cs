/*
 * Builds the rear swing attack goal against the current target. It requires a target and the base
 * checks, and it marks itself with the zero back swing type. On activation it offers two candidate
 * action subgoals under FirstScore selection. Action (28, 5) carries a Left evaluator over 180
 * degrees, while action (28, 6) has no evaluator. Both candidates face Context.Target at the
 * clamped turn rate, and whichever one runs reports its success or failure as this goal's result.
 */
using System;
using System.Linq;
using app;
using app.AI.CommonEvaluator;
using via;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em8000.Goal.Scissors
{
    /// <summary>
    /// A scissors goal of the rear attack.
    /// </summary>
    public class Em8000ScissorsRearAttack : Em8000ScissorsAttackBase
    {
        /// <summary>
        /// Defaults the turn rate to 1.
        /// </summary>
        public Em8000ScissorsRearAttack(GameObject target) : this(target, 1) { }
        public Em8000ScissorsRearAttack(GameObject target, float turnRate) : base(target)
        {
            this.Target = target;
            // Clamped into 0..1; both candidates use this value as their stick value.
            this.MyTurnRate = MathEx.clamp01(turnRate);
        }

        public override bool precondition()
        {
            // Without a target the goal is rejected, and the base checks are not run.
            if (!this.hasTarget())
                return false;

            return base.precondition();
        }

        /// <summary>
        /// Set up meta information and action codes.
        /// </summary>
        protected override void doSetup()
        {
            base.doSetup();
            // Assigned after base.doSetup so the back swing type is what the goal carries.
            this.AttackActionType = Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Zero_Back_Swing;
        }

        /// <summary>
        /// Submit the goal to the arbitrator.
        /// </summary>
        protected override void activateOwn()
        {
            base.activateOwn();

            // Wraps Context.Target in an AITarget so the Left evaluator can measure against it.
            AITarget target = new AITarget() { TargetObj = Context.Target };

            ///// Basic Goal /////

            // Select only one goal from basic goals.
            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            this.SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

            // _0500.
            ActionTargetWithStick _0500 = new ActionTargetWithStick();
            {
                _0500.CancelableEnd = false;
                _0500.DoWaitPermitted = true;
                _0500.ActionCode = new ActionCode(28, 5);
                _0500.Target = this.Context.Target;
                _0500.StickValue = this.MyTurnRate;
                _0500.RequestTargetDirectionOnExecute = true;
                // Scores this candidate with a Left evaluator built from the target with a
                // 180-degree span. This is the only evaluator here, so it is the only thing that
                // sets the two candidates apart in scoring.
                _0500.evaluation.addEvaluator(new Left(target, 180));
                _0500.SuccessHandler += () =>
                {
                    this.sendSuccessEvent();
                };
                _0500.FailHandler += () =>
                {
                    this.sendFailEvent();
                };
                // Added first, ahead of (28, 6), in the basic goal list.
                this.SubGoalUpdater.addBasicGoal(_0500);
            }

            // Execute Action Code(28 , 6)
            ActionTargetWithStick _0600 = new ActionTargetWithStick();
            {
                _0600.CancelableEnd = false;
                _0600.DoWaitPermitted = true;
                // This candidate matches (28, 5) in target, stick value and handlers, and it
                // differs only in its code and in having no evaluator.
                _0600.ActionCode = new ActionCode(28, 6);
                _0600.Target = this.Context.Target;
                _0600.StickValue = this.MyTurnRate;
                _0600.RequestTargetDirectionOnExecute = true;
                // Both candidates end the goal through the same success and fail events.
                _0600.SuccessHandler += () =>
                {
                    this.sendSuccessEvent();
                };
                _0600.FailHandler += () =>
                {
                    this.sendFailEvent();
                };
                this.SubGoalUpdater.addBasicGoal(_0600);
            }
        }
    }
}
