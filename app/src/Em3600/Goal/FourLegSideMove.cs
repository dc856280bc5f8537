/*
 * Drives a four-legged sidestep to the right or left around the target until the ground-attack
 * interval elapses. activateOwn arms a 2 second timer and registers the two moves with a random
 * arbiter. A move facing a wall is weighted so the opposite move is favoured. Each move steers
 * toward the target every frame and ends once its side is walled and the timer has run out. An
 * interrupt step-back fires when the target comes within 2.5 units. processOwn succeeds when the
 * shared ground-attack timer is over, and terminateOwn ends a leftover move action.
 */
using System;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3600.Action;
using app.Em3600.Evaluator;
using app.Command;

namespace app.Em3600.Goal
{
    /// <summary>
    /// 4脚横移動
    /// </summary>
    public class FourLegSideMove : Base
    {
        /// <summary>
        /// Minimum sidestep time before a wall can stop the move.
        /// </summary>
        private static readonly float SideMoveTime = 2f;

        private TinyTimer SideMoveTimer = new TinyTimer();

        public FourLegSideMove()
        {
            // The inverted evaluator makes this goal score only while the ground-attack interval
            // check does not pass.
            evaluation.addEvaluator(new IsCheckGroundAttackInterval() { IsInverse = true });
        }

        public override bool precondition()
        {
            return hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            // Re-armed on every activation, so each sidestep gets its own 2 seconds.
            SideMoveTimer.set(SideMoveTime, false, TinyTimer.Mode.Up);

            app.AI.CommonGoal.Action toRightMove = new app.AI.CommonGoal.Action() { ActionCode = new ActionCode((int)Em3600Think.Action.FourLegMoveRight) };

            toRightMove.ExecuteHandler += (code) =>
            {
                setMoveDir(code);

                // Both a wall on that side and an elapsed timer are needed, so a wall alone does
                // not cut the move short.
                if (MyAction.IsRightWall && SideMoveTimer.checkUpdate(false))
                {
                    MyAction.myCommandActionController.currentAction.end();
                }
            };

            toRightMove.SuccessHandler += () =>
            {
                sendSuccessEvent();
            };

            app.AI.CommonGoal.Action toLeftMove = new app.AI.CommonGoal.Action() { ActionCode = new ActionCode((int)Em3600Think.Action.FourLegMoveLeft) };
            toLeftMove.ExecuteHandler += (code) =>
            {
                setMoveDir(code);

                if (MyAction.IsLeftWall && SideMoveTimer.checkUpdate(false))
                {
                    MyAction.myCommandActionController.currentAction.end();
                }
            };

            toLeftMove.SuccessHandler += () =>
            {
                sendSuccessEvent();
            };

            // A wall on the right raises the left move to weight 10, and a wall on the left raises
            // the right move, steering the random choice away from walls.
            if (MyAction.IsRightWall)
            {
                toLeftMove.scoreWeight = 10;
            }

            if (MyAction.IsLeftWall)
            {
                toRightMove.scoreWeight = 10;
            }
            
            //ゴール設定
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Random;
            // Both moves are registered, so the choice is always left to the Random arbiter.
            SubGoalUpdater.addBasicGoal(toRightMove);
            SubGoalUpdater.addBasicGoal(toLeftMove);

            SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            var aitarget = new AITarget() { TargetObj = Context.Target };
            //一定距離まで来たら終了
            Step InterruptStep = new Step() { StepType = Action.Step.Type.StepBFourLeg };
            // InRange on a fresh AITarget holding the target, with radius 2.5; its false flag is
            // passed as given.
            InterruptStep.evaluation.addEvaluator(new app.AI.CommonEvaluator.InRange(aitarget, 2.5f, false));
            SubGoalUpdater.addInterruptGoal(InterruptStep);
        }

        protected override bool processOwn()
        {
            // The interval timer is shared through Context, so another goal can end this sidestep
            // by letting it expire.
            if (Context.currentAttackIntervalInfo.groundAttackIntervalTimer.isOver)
            {
                sendSuccessEvent();
                return true;
            }

            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

            // Only the two sidestep actions are ended, so an unrelated current action is left
            // running.
            if (MyAction.myCommandActionController.currentActionNo == (int)Em3600Think.Action.FourLegMoveLeft
                || MyAction.myCommandActionController.currentActionNo == (int)Em3600Think.Action.FourLegMoveRight)
            {
                MyAction.myCommandActionController.currentAction.end();
            }
        }

        private void setMoveDir(ActionCode code)
        {
            // Falls back to the enemy's own forward axis when there is no target.
            via.vec3 dirVec = Context.GameObject.Transform.AxisZ;

            if (hasTarget())
            {
                dirVec = MathEx.normalize(Context.Target.Transform.Position - Context.GameObject.Transform.Position);
            }

            //右へ足構え移動
            if (code.No == (int)Em3600Think.Action.FourLegMoveRight)
            {
                MyAction.myCommandRequester.addRequestWithStickTargetDir(Em3600CommandID.FourLegMoveRight, 1f, dirVec);
            }
            //左へ足構え移動
            else if (code.No == (int)Em3600Think.Action.FourLegMoveLeft)
            {
                // Each command carries the same direction vector, with a stick amount of 1.
                MyAction.myCommandRequester.addRequestWithStickTargetDir(Em3600CommandID.FourLegMoveLeft, 1f, dirVec);
            }

            //移動方向を合わせておく
            MyAction.myCommandRequester.addRequestWithStickTargetDir(CommonID.MoveDirection, 1f, dirVec);   
        }
    }
}
