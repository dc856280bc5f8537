/*
 * Builds the knee-break attack goal against the current target. It needs a target and the base
 * checks, and it sets the short knee-break scissors type during setup. On activation it offers the
 * arbitrator two candidate action subgoals under FirstScore selection, so only one of them is run.
 * Action (28, 3) carries a Front evaluator over 180 degrees, while action (28, 4) has no
 * evaluator. Whichever one runs, its success or failure becomes this goal's result.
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
    /// A scissors goal of the knee break attack.
    /// </summary>
    public class Em8000ScissorsDownAttack : Em8000ScissorsAttackBase
    {
        /// <summary>
        /// Defaults the turn rate to 1.
        /// </summary>
        public Em8000ScissorsDownAttack(GameObject target) : this(target, 1) { }
        public Em8000ScissorsDownAttack(GameObject target, float turnRate) : base(target)
        {
            this.Target = target;
            // Clamped to 0..1; both candidate subgoals share this value as their stick value.
            this.MyTurnRate = MathEx.clamp01(turnRate);
        }

        public override bool precondition()
        {
            // A target is required; without one the goal is rejected before the base checks.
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
            // Set after base.doSetup so the knee-break type is what the goal keeps.
            this.AttackActionType = Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_KneeBreak_Scissors;
        }

        /// <summary>
        /// Submit the goal to the arbitrator.
        /// </summary>
        protected override void activateOwn()
        {
            base.activateOwn();

            // Wraps Context.Target in an AITarget so the Front evaluator below can score against
            // it.
            AITarget target = new AITarget() { TargetObj = Context.Target };

            ///// Basic Goal /////

            // Select only one goal from basic goals.
            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            this.SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;


            // _0300.
            ActionTargetWithStick _0300 = new ActionTargetWithStick();
            {
                _0300.CancelableEnd = false;
                _0300.DoWaitPermitted = true;
                _0300.ActionCode = new ActionCode(28, 3);
                // Scores this candidate with a Front evaluator built from the target with a
                // 180-degree span. Only this candidate carries an evaluator, so the two candidates
                // can score differently.
                _0300.evaluation.addEvaluator(new Front(target, 180));
                _0300.Target = this.Context.Target;
                _0300.StickValue = this.MyTurnRate;
                _0300.RequestTargetDirectionOnExecute = true;
                _0300.SuccessHandler += () =>
                {
                    this.sendSuccessEvent();
                };
                _0300.FailHandler += () =>
                {
                    this.sendFailEvent();
                };
                // Registered before (28, 4), so this candidate is the first in the basic goal
                // list.
                this.SubGoalUpdater.addBasicGoal(_0300);
            }


            // Execute Action Code(28 , 4)
            ActionTargetWithStick _0400 = new ActionTargetWithStick();
            {
                _0400.CancelableEnd = false;
                _0400.DoWaitPermitted = true;
                // The second candidate uses the same target, stick value and handlers, and it
                // differs only in its action code and in having no evaluator.
                _0400.ActionCode = new ActionCode(28, 4);
                _0400.Target = this.Context.Target;
                _0400.StickValue = this.MyTurnRate;
                _0400.RequestTargetDirectionOnExecute = true;
                // Either candidate ends the whole goal through the same success and fail events.
                _0400.SuccessHandler += () =>
                {
                    this.sendSuccessEvent();
                };
                _0400.FailHandler += () =>
                {
                    this.sendFailEvent();
                };
                this.SubGoalUpdater.addBasicGoal(_0400);
            }
        }
    }
}
