/*
 * Defines a counterattack goal that can start only while the enemy is in a damage action that the
 * action status marks as cancelable by attack. When those checks and the base checks pass, it tags
 * itself with the damage-cancel swing type. It then registers one stick-driven action subgoal,
 * code (28, 12), aimed at Context.Target, and relays that subgoal's success or failure as its own
 * result.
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
    /// A scissors goal of the DamageCancel attack.
    /// </summary>
    public class Em8000ScissorsDamageCancelAttack : Em8000ScissorsAttackBase
    {
        /// <summary>
        /// Defaults the turn rate to 1.
        /// </summary>
        public Em8000ScissorsDamageCancelAttack(GameObject target) : this(target, 1) { }
        public Em8000ScissorsDamageCancelAttack(GameObject target, float turnRate) : base(target)
        {
            this.Target = target;
            // Clamped to 0..1, so 0.25 is kept as is and 4 becomes 1.
            this.MyTurnRate = MathEx.clamp01(turnRate);
        }

        public override bool precondition()
        {
            // Checks run from cheapest to most specific, and the first one that fails returns
            // false.
            if (!this.hasTarget())
                return false;

            // This null test must come before the two flag reads below, which dereference the
            // status.
            if (MyAction.Em8000ActionStatus == null)
                return false;

            // The enemy must currently be in a damage action, and that action must also allow a
            // cancel attack; if either flag is false, the goal is refused.
            if (MyAction.Em8000ActionStatus.IsDamageAction == false)
                return false;

            if (MyAction.Em8000ActionStatus.IsDamageCancelAttackAble == false)
                return false;

            return base.precondition();
        }

        /// <summary>
        /// Set up meta information and action codes.
        /// </summary>
        protected override void doSetup()
        {
            base.doSetup();
            // Set after base.doSetup so the damage-cancel type is what the goal carries.
            this.AttackActionType = Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.DamageCancel_Swing;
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

            // _1200.
            ActionTargetWithStick _1200 = new ActionTargetWithStick();
            {
                _1200.CancelableEnd = false;
                _1200.DoWaitPermitted = true;
                _1200.ActionCode = new ActionCode(28, 12);
                _1200.Target = this.Context.Target;
                // The clamped turn rate becomes the stick value used while turning toward the
                // target.
                _1200.StickValue = this.MyTurnRate;
                _1200.RequestTargetDirectionOnExecute = true;
                _1200.SuccessHandler += () =>
                {
                    // Let me know the result of the action.
                    this.sendSuccessEvent();
                };
                // Failure is forwarded just as success is, so the goal always ends with its single
                // subgoal.
                _1200.FailHandler += () =>
                {
                    this.sendFailEvent();
                };
                this.SubGoalUpdater.addBasicGoal(_1200);
            }
        }
    }
}
