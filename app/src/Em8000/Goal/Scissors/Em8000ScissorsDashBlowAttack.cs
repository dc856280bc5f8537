/*
 * Provides the dash swing attack goal for the current target. Its precondition needs a target and
 * then defers to the base. Setup tags the goal with the middle dash swing type. Activation
 * registers one stick-driven action subgoal, code (28, 8), aimed at Context.Target using the
 * clamped turn rate, and that subgoal's outcome is passed on as this goal's own.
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
    /// A scissors goal of the dash swing attack.
    /// </summary>
    public class Em8000ScissorsDashBlowAttack : Em8000ScissorsAttackBase
    {
        /// <summary>
        /// The short constructor fixes the turn rate at 1.
        /// </summary>
        public Em8000ScissorsDashBlowAttack(GameObject target) : this(target, 1) { }
        public Em8000ScissorsDashBlowAttack(GameObject target, float turnRate) : base(target)
        {
            this.Target = target;
            // Clamped into 0..1, so 1.7 is stored as 1 and later used as the stick value.
            this.MyTurnRate = MathEx.clamp01(turnRate);
        }

        public override bool precondition()
        {
            // Rejects the goal when there is no target, before any base check runs.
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
            // Written after base.doSetup so this attack type is not replaced during setup.
            this.AttackActionType = Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Middle_Dash_Swing;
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
            
            // _0800.
            ActionTargetWithStick _0800 = new ActionTargetWithStick();
            {
                _0800.CancelableEnd = false;
                _0800.DoWaitPermitted = true;
                _0800.ActionCode = new ActionCode(28, 8);
                _0800.Target = this.Context.Target;
                // The clamped turn rate is passed through, so 0.3 from the constructor becomes a
                // stick value of 0.3.
                _0800.StickValue = this.MyTurnRate;
                _0800.RequestTargetDirectionOnExecute = true;
                // Both outcomes are forwarded, tying the goal's completion to its one subgoal.
                _0800.SuccessHandler += () =>
                {
                    this.sendSuccessEvent();
                };
                _0800.FailHandler += () =>
                {
                    this.sendFailEvent();
                };
                this.SubGoalUpdater.addBasicGoal(_0800);
            }
        }
    }
}
