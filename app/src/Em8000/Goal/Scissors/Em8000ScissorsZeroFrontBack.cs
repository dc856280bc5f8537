/*
 * Implements the zero-front back attack goal against the current target. It needs a target and the
 * base checks, and it sets the zero-front back attack type during setup. On activation it
 * registers a single stick-driven action subgoal, code (28, 17), aimed at Context.Target at the
 * clamped turn rate. That subgoal's success or failure is relayed as this goal's own result.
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
    /// A scissors goal of the zero front back attack.
    /// </summary>
    public class Em8000ScissorsZeroFrontBack : Em8000ScissorsAttackBase
    {
        /// <summary>
        /// The short constructor uses a turn rate of 1.
        /// </summary>
        public Em8000ScissorsZeroFrontBack(GameObject target) : this(target, 1) { }
        public Em8000ScissorsZeroFrontBack(GameObject target, float turnRate) : base(target)
        {
            this.Target = target;
            // Clamped into 0..1; for example, -0.1 becomes 0, which then becomes the subgoal's
            // stick value.
            this.MyTurnRate = MathEx.clamp01(turnRate);
        }

        public override bool precondition()
        {
            // Returns false with no target, so the base checks are skipped in that case.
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
            // Assigned after base.doSetup so the zero-front back type is the final value.
            this.AttackActionType = Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Zero_Front_Back;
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

            // _1700.
            ActionTargetWithStick _1700 = new ActionTargetWithStick();
            {
                _1700.CancelableEnd = false;
                _1700.DoWaitPermitted = true;
                _1700.ActionCode = new ActionCode(28, 17);
                _1700.Target = this.Context.Target;
                // The stick value is the clamped turn rate from the constructor, 1 when the short
                // form is used.
                _1700.StickValue = this.MyTurnRate;
                _1700.RequestTargetDirectionOnExecute = true;
                // Both results are relayed, so this goal finishes together with its only subgoal.
                _1700.SuccessHandler += () =>
                {
                    this.sendSuccessEvent();
                };
                _1700.FailHandler += () =>
                {
                    this.sendFailEvent();
                };
                this.SubGoalUpdater.addBasicGoal(_1700);
            }
        }
    }
}
