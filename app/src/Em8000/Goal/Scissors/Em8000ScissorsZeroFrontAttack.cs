/*
 * Defines the zero-front scissors attack goal for the current target. Its precondition needs a
 * target and then defers to the base checks. Setup sets the zero-front scissors type. Activation
 * registers one stick-driven action subgoal, code (28, 7), that turns toward Context.Target at the
 * clamped rate, and that subgoal's success or failure is passed on as this goal's result.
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
    /// Scissors for front attack.
    /// </summary>
    public class Em8000ScissorsZeroFrontAttack : Em8000ScissorsAttackBase
    {
        /// <summary>
        /// Chains with a default turn rate of 1.
        /// </summary>
        public Em8000ScissorsZeroFrontAttack(GameObject target) : this(target, 1) { }
        public Em8000ScissorsZeroFrontAttack(GameObject target, float turnRate) : base(target)
        {
            this.Target = target;
            // Clamped to 0..1, so 1.1 is stored as 1 before it becomes the stick value.
            this.MyTurnRate = MathEx.clamp01(turnRate);
        }

        public override bool precondition()
        {
            // A missing target rejects the goal before the base precondition is evaluated.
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
            // Set after base setup so this attack type is the one kept.
            this.AttackActionType = Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Zero_Front_Scissors;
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

            // _0700.
            ActionTargetWithStick _0700 = new ActionTargetWithStick();
            {
                _0700.CancelableEnd = false;
                _0700.DoWaitPermitted = true;
                _0700.ActionCode = new ActionCode(28, 7);
                _0700.Target = this.Context.Target;
                // The clamped turn rate is forwarded as the stick value, always within 0..1.
                _0700.StickValue = this.MyTurnRate;
                _0700.RequestTargetDirectionOnExecute = true;
                // Forwards both outcomes, so the goal ends exactly when action (28, 7) ends.
                _0700.SuccessHandler += () =>
                {
                    this.sendSuccessEvent();
                };
                _0700.FailHandler += () =>
                {
                    this.sendFailEvent();
                };
                this.SubGoalUpdater.addBasicGoal(_0700);
            }
        }
    }
}
