/*
 * Decides the zero-range move against the current target by a random draw and registers the
 * matching goals. The draw sets flags or the short action type, and the lost-arm check can
 * override it. The flags then choose one front branch: AttackZero, Throw, or a pair of
 * AttackToGrapple goals. Grapple and AttackBackZero are added in every case for a target that is
 * not in front or is behind, and all goals share one AITarget built at activation.
 */
using System.Collections.Generic;

using app;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em3000.Goal
{
    public class ActionZeroBase : Base
    {
        /// <summary>
        /// Set by the draw in activateOwn and read there. Attack outranks throw when both flags are
        /// true.
        /// </summary>
        bool _IsAttack;
        bool _IsThrow;

        protected override void activateOwn()
        {
            base.activateOwn();

            // Captures the target once, so every Front and Back evaluator below measures against
            // the same object.
            AITarget aITarget = new AITarget() { TargetObj = this.Context.Target };

            // Draws 1 and 2 write short type 12 or 13, which the AttackToGrapple goals in the else
            // branch test for. Draw 3 becomes an attack instead of a throw when IsCommonTurnEnd is
            // set.
            int randomValue = Util.getRandI(0, 3);
            switch (randomValue)
            {
                case 0:
                    _IsAttack = true;
                    break;
                case 1:
                    this.MyAction.ActionShortType = 12;
                    break;
                case 2:
                    this.MyAction.ActionShortType = 13;
                    break;
                case 3:
                    _IsThrow = true;
                    if (this.MyAction.IsCommonTurnEnd) _IsAttack = true;
                    break;                    
            }

            //攻撃しかしない場合
            if (this.MyAction.Em8000LostController != null && this.MyAction.Em8000LostController.IsLostArm)
            {
                // Forces the attack branch whatever the draw gave, for example overriding a throw
                // from draw 3.
                _IsAttack = true;
            }

            this.SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            this.SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.Permitted;

            if (this._IsAttack)
            {
                AttackZero AttackZero = new AttackZero();
                AttackZero.evaluation.addEvaluator(new CommonEvaluator.Front(aITarget, 180f));
                AttackZero.evaluation.addEvaluator(new Evaluator.IsTargetFront());
                this.SubGoalUpdater.addBasicGoal(AttackZero);
            }
            else if (this._IsThrow)
            {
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
            
            // Added whichever branch ran. Its inverted IsTargetFront lets it pass only when the
            // front goals fail that test.
            Grapple grapple = new Grapple(0);
            grapple.evaluation.addEvaluator(new CommonEvaluator.Front(aITarget, 180f));
            grapple.evaluation.addEvaluator(new Evaluator.IsTargetFront(){ IsInverse = true });
            this.SubGoalUpdater.addBasicGoal(grapple);

            {
                AttackBackZero AttackBackZero = new AttackBackZero();
                AttackBackZero.evaluation.addEvaluator(new CommonEvaluator.Back(aITarget, 180f));
                AttackBackZero.evaluation.addEvaluator(new Evaluator.IsTargetFront());
                this.SubGoalUpdater.addBasicGoal(AttackBackZero);
            }
        }

        protected override bool processOwn()
        {
            return true;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
