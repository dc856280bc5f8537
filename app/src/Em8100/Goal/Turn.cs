/*
 * Builds Em8100's turn and attack goals. Turn scores three turn subgoals against a given object.
 * Each turn or attack subgoal picks one action code and queues it as a single Action under Step
 * selection. The turn subgoals map the current BattleStatus facing, plus the IsTremorsEnd flag, to
 * a variant, while the attack subgoals test where Context.Target lies relative to the object's
 * transform with MathEx 180 degree checks. Each class requires hasTarget(true) and calls
 * base.activateOwn before touching SubGoalUpdater. Each subgoal keeps its code in an instance
 * field, so a branch that assigns nothing reuses the code from the previous activation.
 */
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using via;
using via.attribute;

namespace app.Em8100.Goal
{
    using Action = app.AI.CommonGoal.Action;
    /// <summary>
    /// Chooses a right, left or back turn from where _TargetObj lies, each within a 90 degree cone.
    /// </summary>
    public class Turn : Base
    {
        /// <summary>
        /// Set only by the constructor and read only in activateOwn, so aiming at a different
        /// object needs a new Turn.
        /// </summary>
        private GameObject _TargetObj;

        public Turn(GameObject _TargetObj = null)
        {
            this._TargetObj = _TargetObj;
        }

        public override bool precondition()
        {
            return hasTarget(true);
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            // The chosen turn subgoal clears the combo again, so no combo queued by the goal that
            // ran before survives into the turn.
            MyAction.clearCombo();

            // The target is the object passed in, not the context target, so the default null
            // gives no direction.
            var AITarget = new AITarget { TargetObj = _TargetObj };

            // FirstScore with the Permitted cycle has the arbitrator choose among the three scored
            // turn goals below, unlike the Step mode each subgoal uses to run its one action.
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

            // All three evaluators share the one AITarget built above, so each one scores against
            // the same object with the same 90 degree argument; the goals are added in the order
            // right, left, back.
            var TurnRightActionScore = new TurnR();
            TurnRightActionScore.evaluation.addEvaluator(new Right(AITarget, 90.0f));
            SubGoalUpdater.addBasicGoal(TurnRightActionScore);

            var TurnLeftActionScore = new TurnL();
            TurnLeftActionScore.evaluation.addEvaluator(new Left(AITarget, 90.0f));
            SubGoalUpdater.addBasicGoal(TurnLeftActionScore);

            var TurnBackActionScore = new TurnB();
            TurnBackActionScore.evaluation.addEvaluator(new Back(AITarget, 90.0f));
            SubGoalUpdater.addBasicGoal(TurnBackActionScore);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }

    /// <summary>
    /// Right turn; the action code depends on the current facing and on whether tremors have ended.
    /// </summary>
    public class TurnR : Base
    {
        /// <summary>
        /// Left unassigned when BattleStatus is not Front, Right or Left, for example Grab. The
        /// Action below then carries the code from the last activation, or the field's default on
        /// the first one.
        /// </summary>
        private ActionCode _ActionCode;

        public override bool precondition()
        {
            return hasTarget(true);
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            MyAction.clearCombo();

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            // Example: status Left with IsTremorsEnd true first sets (4, 7), then overwrites it
            // with (4, 13); with the flag false, (4, 7) stays.
            switch (MyThink.BattleStatus)
            {
                case Em8100Think.Status.Front:
                    // The first argument is 4 for every code in TurnR, TurnL and TurnB; only the
                    // second argument varies.
                    _ActionCode = new ActionCode(4, 0);
                    if (MyAction.IsTremorsEnd)
                        _ActionCode = new ActionCode(4, 9);
                    break;

                case Em8100Think.Status.Right:
                    // The Right facing has no post-tremors variant, so it always uses the same
                    // code.
                    _ActionCode = new ActionCode(4, 3);
                    break;

                case Em8100Think.Status.Left:
                    _ActionCode = new ActionCode(4, 7);
                    if (MyAction.IsTremorsEnd)
                        _ActionCode = new ActionCode(4, 13);
                    break;
            };

            Action action = new Action { ActionCode = _ActionCode };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }

    /// <summary>
    /// Left turn; the action code depends on the current facing and on whether tremors have ended.
    /// </summary>
    public class TurnL : Base
    {
        /// <summary>
        /// As in TurnR, a status outside the three cases leaves this from the last activation.
        /// </summary>
        private ActionCode _ActionCode;

        public override bool precondition()
        {
            return hasTarget(true);
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            MyAction.clearCombo();

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            // Across the three turn classes the pre-tremors variants 0 to 8 and the post-tremors
            // variants 9 to 14 are all distinct. Each class has exactly one facing with no
            // post-tremors variant: Right in TurnR, Left in TurnL, Front in TurnB.
            switch (MyThink.BattleStatus)
            {
                case Em8100Think.Status.Front:
                    _ActionCode = new ActionCode(4, 1);
                    if (MyAction.IsTremorsEnd)
                        _ActionCode = new ActionCode(4, 10);
                    break;

                case Em8100Think.Status.Right:
                    _ActionCode = new ActionCode(4, 4);
                    if (MyAction.IsTremorsEnd)
                        _ActionCode = new ActionCode(4, 11);
                    break;

                // The Left facing has no post-tremors variant.
                case Em8100Think.Status.Left:
                    _ActionCode = new ActionCode(4, 6);
                    break;
            };

            Action action = new Action { ActionCode = _ActionCode };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }

    /// <summary>
    /// Back turn; the action code depends on the current facing and on whether tremors have ended.
    /// </summary>
    public class TurnB : Base
    {
        /// <summary>
        /// As in TurnR, Grab or any other unlisted status leaves this from the last activation.
        /// </summary>
        private ActionCode _ActionCode;

        public override bool precondition()
        {
            return hasTarget(true);
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            MyAction.clearCombo();

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            // Example: status Right with IsTremorsEnd true gives (4, 5), then (4, 12).
            switch (MyThink.BattleStatus)
            {
                // The Front facing has no post-tremors variant.
                case Em8100Think.Status.Front:
                    _ActionCode = new ActionCode(4, 2);
                    break;

                case Em8100Think.Status.Right:
                    _ActionCode = new ActionCode(4, 5);
                    if (MyAction.IsTremorsEnd)
                        _ActionCode = new ActionCode(4, 12);
                    break;

                case Em8100Think.Status.Left:
                    _ActionCode = new ActionCode(4, 8);
                    if (MyAction.IsTremorsEnd)
                        _ActionCode = new ActionCode(4, 14);
                    break;
            };

            Action action = new Action { ActionCode = _ActionCode };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }

    /// <summary>
    /// Short attack chosen by which half the target is in, front or back, then right or left.
    /// </summary>
    public class AttackShort : Base
    {
        private ActionCode _ActionCode;

        public override bool precondition()
        {
            return hasTarget(true);
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            // The attack goals do not call clearCombo before adding their action.
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            // Context.Target is read without a null check, and hasTarget(true) makes it the
            // player.
            if (MathEx.isFrontDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180.0f))
            {
                // Front or back is tested first, then right or left inside each. Example: a target
                // ahead and to the right, off the beam, gives (5, 12); on the beam it gives (5,
                // 2).
                if (MathEx.isRightDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180.0f))
                {
                    _ActionCode = new ActionCode(5, 12);
                    // On the beam, front attacks switch to the beam codes, which match those in
                    // AttackMid.
                    if (MyAction.IsBeam)
                        _ActionCode = new ActionCode(5, 2);
                }
                else
                {
                    _ActionCode = new ActionCode(5, 13);
                    if (MyAction.IsBeam)
                        _ActionCode = new ActionCode(5, 3);
                }
            }
            else if (MathEx.isBackDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180.0f))
            {
                // The back codes (5, 14) and (5, 15) ignore IsBeam.
                if (MathEx.isRightDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180.0f))
                {
                    _ActionCode = new ActionCode(5, 14);
                }
                else
                {
                    _ActionCode = new ActionCode(5, 15);
                }
            }

            // If the target passes neither the front nor the back test, no branch assigns a code
            // and the previous one is sent again.
            Action action = new Action { ActionCode = _ActionCode };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }

    /// <summary>
    /// Short attack while grabbing, chosen only by whether the target is right or left.
    /// </summary>
    public class AttackShortGrab : Base
    {
        private ActionCode _ActionCode;

        public override bool precondition()
        {
            return hasTarget(true);
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            // Only right and left are tested, with no front or back split and no beam variant.
            // Example: a target on the right gives (5, 8).
            if (MathEx.isRightDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180.0f))
            {
                _ActionCode = new ActionCode(5, 8);
            }
            else if (MathEx.isLeftDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180.0f))
            {
                _ActionCode = new ActionCode(5, 9);
            }

            // When neither side test passes, the code from the last activation is sent.
            Action action = new Action { ActionCode = _ActionCode };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }

    /// <summary>
    /// Standing short attack, always right unless the target is in the right half.
    /// </summary>
    public class AttackShortStand : Base
    {
        private ActionCode _ActionCode;

        public override bool precondition()
        {
            return hasTarget(true);
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            // A plain if/else, so every activation assigns a code: the right half gives (5, 10),
            // anything else (5, 11).
            if (MathEx.isRightDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180.0f))
            {
                _ActionCode = new ActionCode(5, 10);
            }
            else
            {
                _ActionCode = new ActionCode(5, 11);
            }

            Action action = new Action { ActionCode = _ActionCode };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }

    // Mid
    // ---------------------------------------------

    public class AttackMid : Base
    {
        private ActionCode _ActionCode;

        public override bool precondition()
        {
            return hasTarget(true);
        }

        /// <summary>
        /// Uses the same front or back, then right or left split as AttackShort, with the same beam
        /// and back codes. Only the front codes off the beam differ: (5, 0) and (5, 1) here instead
        /// of (5, 12) and (5, 13).
        /// </summary>
        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            if (MathEx.isFrontDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180.0f))
            {
                // Example: a target ahead and to the left while on the beam first sets (5, 1),
                // then replaces it with (5, 3).
                if (MathEx.isRightDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180.0f))
                {
                    _ActionCode = new ActionCode(5, 0);
                    if (MyAction.IsBeam)
                        _ActionCode = new ActionCode(5, 2);
                }
                else
                {
                    _ActionCode = new ActionCode(5, 1);
                    if (MyAction.IsBeam)
                        _ActionCode = new ActionCode(5, 3);
                }
            }
            else if (MathEx.isBackDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180.0f))
            {
                if (MathEx.isRightDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180.0f))
                {
                    _ActionCode = new ActionCode(5, 14);
                }
                else
                {
                    _ActionCode = new ActionCode(5, 15);
                }
            }

            // As in AttackShort, a target that fails both the front and back tests reuses the
            // previous code.
            Action action = new Action { ActionCode = _ActionCode };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
