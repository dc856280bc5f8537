/*
 * Builds an attack goal aimed at a platform rather than at the enemy. The goal is allowed only
 * when the action status names a platform target and marks it breakable, and it tags itself with
 * the break-platform attack type. On activation it registers one stick-driven action subgoal, code
 * (28, 10), aimed at that platform. That subgoal's success or failure is reported as this goal's
 * own result.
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
    /// A scissors goal of the break platform.
    /// </summary>
    public class Em8000ScissorsBreakPlatform : Em8000ScissorsAttackBase
    {
        /// <summary>
        /// The one-argument form passes a turn rate of 1, the top of the clamped range.
        /// </summary>
        public Em8000ScissorsBreakPlatform(GameObject target) : this(target, 1) { }
        public Em8000ScissorsBreakPlatform(GameObject target, float turnRate) : base(target)
        {
            this.Target = target;
            // Clamped into 0..1, so 1.5 becomes 1 and -0.2 becomes 0.
            this.MyTurnRate = MathEx.clamp01(turnRate);
        }

        public override bool precondition()
        {
            // Tested first because both checks below read fields of this status object and would
            // dereference null without it.
            if (MyAction.Em8000ActionStatus == null)
                return false;

            // Both a platform object and the breakable flag are required; if either is missing,
            // the goal is rejected before the base checks run.
            if (MyAction.Em8000ActionStatus.BreakPlatformTarget == null || MyAction.Em8000ActionStatus.IsBreakAblePlatform == false)
                return false;

            return base.precondition();
        }

        /// <summary>
        /// Set up meta information and action codes.
        /// </summary>
        protected override void doSetup()
        {
            base.doSetup();
            // Set after base.doSetup, so this attack type is the one left in place when setup
            // finishes.
            this.AttackActionType = Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Middle_BreakPlatform;
        }

        /// <summary>
        /// Submit the goal to the arbitrator.
        /// </summary>
        protected override void activateOwn()
        {
            base.activateOwn();

            AITarget target = new AITarget();
            target.TargetObj = MyAction.Em8000ActionStatus.BreakPlatformTarget;

            ///// Basic Goal /////

            // Select only one goal from basic goals.
            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
            // Step mode is used here, while the other scissors goals in this folder use
            // FirstScore.
            this.SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

            // _1000.
            ActionTargetWithStick _1000 = new ActionTargetWithStick();
            {
                _1000.CancelableEnd = false;
                _1000.DoWaitPermitted = true;
                _1000.ActionCode = new ActionCode(28, 10);
                // Aims at the platform from the action status, not at Context.Target, so the enemy
                // target plays no part in where this action points.
                _1000.Target = MyAction.Em8000ActionStatus.BreakPlatformTarget;
                _1000.RequestTargetDirectionOnExecute = true;
                // Relays the action's outcome, so the goal ends with success or failure when its
                // only subgoal does.
                _1000.SuccessHandler += () =>
                {
                    this.sendSuccessEvent();
                };
                _1000.FailHandler += () =>
                {
                    this.sendFailEvent();
                };
                this.SubGoalUpdater.addBasicGoal(_1000);
            }


        }


    }
}
