/*
 * Zero-distance choice against a crouching target. A random roll either sets the short type to 12
 * or 13, which only the matching opener's list accepts, or raises the throw flag. The flag decides
 * whether the throw goal or the two openers are added. The grapple's inverse front check then
 * covers the case where none of those front-facing goals can score.
 */
using System.Collections.Generic;

using app;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em3000.Goal
{
    /// <summary>
    /// Zero-distance choice against a crouching target. There is no plain attack here, only grab
    /// openers or a throw.
    /// </summary>
    public class ActionZeroCrouch : Base
    {
        /// <summary>
        /// Raised only by the roll's throw case and lowered again there when a turn has ended. It
        /// is read once, when choosing between the throw goal and the openers.
        /// </summary>
        bool _IsThrow;

        protected override void activateOwn()
        {
            base.activateOwn();

            AITarget aITarget = new AITarget() { TargetObj = this.Context.Target };

            // Three outcomes if the range is inclusive: opener 12, opener 13, or throw.
            int randomValue = Util.getRandI(0, 2);
            // Example: a roll of 1 sets type 13, so of the two openers only the one with list { 13
            // } can score.
            switch (randomValue)
            {
                case 0:
                    this.MyAction.ActionShortType = 12;
                    break;
                case 1:
                    this.MyAction.ActionShortType = 13;
                    break;
                case 2:
                    _IsThrow = true;
                    // After a turn has ended, a rolled throw becomes opener 12.
                    if (this.MyAction.IsCommonTurnEnd)
                    {
                        // Lowering the flag sends this roll into the opener branch. The type 12
                        // written here matches the first opener.
                        _IsThrow = false;
                        this.MyAction.ActionShortType = 12;
                    }
                    break;
            }

            this.SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            this.SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.Permitted;

            // A throw and the openers are mutually exclusive. The grapple and back attack below
            // are always added.
            if (this._IsThrow)
            {
                // The throw needs both the 180-degree front check and IsTargetFront to pass, the
                // same pair the openers use.
                Throw Throw = new Throw();
                Throw.evaluation.addEvaluator(new CommonEvaluator.Front(aITarget, 180f));
                Throw.evaluation.addEvaluator(new Evaluator.IsTargetFront());
                this.SubGoalUpdater.addBasicGoal(Throw);
            }
            else
            {
                AttackToGrapple AttackToGrapple1 = new AttackToGrapple();
                AttackToGrapple1.evaluation.addEvaluator(new CommonEvaluator.Front(aITarget, 180f));
                AttackToGrapple1.evaluation.addEvaluator(new Evaluator.IsTargetFront());
                var action1 = new List<int> { 12 };
                AttackToGrapple1.evaluation.addEvaluator(new Evaluator.IsCheckActionShort(action1));
                this.SubGoalUpdater.addBasicGoal(AttackToGrapple1);

                AttackToGrapple AttackToGrapple2 = new AttackToGrapple();
                AttackToGrapple2.evaluation.addEvaluator(new CommonEvaluator.Front(aITarget, 180f));
                AttackToGrapple2.evaluation.addEvaluator(new Evaluator.IsTargetFront());
                var action2 = new List<int> { 13 };
                AttackToGrapple2.evaluation.addEvaluator(new Evaluator.IsCheckActionShort(action2));
                this.SubGoalUpdater.addBasicGoal(AttackToGrapple2);
            }

            // Its inverse front check is the opposite of IsTargetFront on the goals above, so the
            // grapple can score exactly when those front-facing goals cannot.
            Grapple grapple = new Grapple(0);
            grapple.evaluation.addEvaluator(new CommonEvaluator.Front(aITarget, 180f));
            grapple.evaluation.addEvaluator(new Evaluator.IsTargetFront(){ IsInverse = true });
            this.SubGoalUpdater.addBasicGoal(grapple);

            {
                // Uses the rear 180-degree check in place of the front one, while still requiring
                // IsTargetFront, unlike the grapple.
                AttackBackZero AttackBackZero = new AttackBackZero();
                AttackBackZero.evaluation.addEvaluator(new CommonEvaluator.Back(aITarget, 180f));
                AttackBackZero.evaluation.addEvaluator(new Evaluator.IsTargetFront());
                this.SubGoalUpdater.addBasicGoal(AttackBackZero);
            }
        }

        protected override bool processOwn()
        {
            // No checks are made here. The sub-goals added at activation carry out the action.
            return true;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
