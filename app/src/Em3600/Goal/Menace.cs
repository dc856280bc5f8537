/*
 * Plays a threat display in the last mode while standing on the ground, and only while the
 * IsMenace flag is set. Sub goals run in Step order. First comes an idle action when not
 * two-legged. Next comes a two-legged approach when the target raycast reports no hit and the
 * target is within 5 units. Last comes the Menace action, which clears IsMenace so the goal cannot
 * be chosen again until something sets the flag. processOwn never completes the goal; only the
 * threat's success ends it.
 */
using System;
using app.Command;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3600.Action;
using app.Em3600.Evaluator;
using app.Collision;
using via;

namespace app.Em3600.Goal
{
    /// <summary>
    /// 威嚇
    /// </summary>
    public class Menace : Base
    {
        public override bool precondition()
        {
            return MyStatus.IsMenace
                && Context.currentMode == Em3600Think.Mode.Last
            && MyStatus.IsGroundStay;
        }

        /// <summary>
        /// Compared in squared form against 25.
        /// </summary>
        private static readonly float CheckDist = 5f;
        private vec3 TargetDir;

        protected override void activateOwn()
        {
            base.activateOwn();

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            // When not already two-legged, an idle action is queued before the others.
            if(Context.currentLegState != Em3600Think.LegState.TwoLeg)
            {
                app.AI.CommonGoal.Action action = new app.AI.CommonGoal.Action() { ActionCode = new ActionCode((int)Em3600.Action.ActionNo.Idle) };

                SubGoalUpdater.addBasicGoal(action);
            }

            app.Collision.CollisionSystem.HitResult hitPoint = new Collision.CollisionSystem.HitResult();

            // The approach is skipped when the raycast holder is absent or the target ray reports
            // a hit.
            if (SingletonBehavior<EnemyRayCastHolder>.Instance != null
                && !SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em3600RayCast.Hash.Target, MyAction.spawnerGUID, ref hitPoint))
            {
                float dist = MathEx.distanceSq(Context.Target, this.Context.GameObject);
                if(dist < MathEx.sq(CheckDist))
                {
                    app.AI.CommonGoal.Action move = new app.AI.CommonGoal.Action() { ActionCode = new ActionCode((int)Em3600.Action.ActionNo.TwoLegMove, 1), CancelableEnd = true };

                    move.ActivateHandler += () =>
                    {
                        // The terrain filter is swapped for the move and put back to the boss
                        // filter in TerminateHandler.
                        MyAction.setFilterInfo(CollisionSystem.Filter.TerrainCheckCharacter);
                        // The direction is captured once at activation with its vertical part
                        // zeroed, so the move does not follow a target that moves afterwards.
                        TargetDir = Context.Target.Transform.Position - this.Context.GameObject.Transform.Position;
                        TargetDir.y = 0.0f;
                        MathEx.normalizeFast(TargetDir);
                    };
                    move.ExecuteHandler += (code) =>
                    {
                        MyAction.myCommandRequester.addRequestWithStickTargetDir(CommonID.MoveDirection, 1f, TargetDir);
                    };

                    move.TerminateHandler += () =>
                    {
                        MyAction.setFilterInfo(CollisionSystem.Filter.TerrainCheckBoss);
                    };

                    SubGoalUpdater.addBasicGoal(move);
                }
            }

            app.AI.CommonGoal.Action threat = new app.AI.CommonGoal.Action() { ActionCode = new ActionCode((int)Em3600.Action.ActionNo.Menace), CancelableEnd = true };

            threat.ActivateHandler += () =>
            {
                MyAction.requestAngryEffect();
                // Clearing the flag makes precondition false from then on.
                MyStatus.IsMenace = false;
            };

            threat.SuccessHandler += () =>
            {
                sendSuccessEvent();
            };

            SubGoalUpdater.addBasicGoal(threat);
        }

        protected override bool processOwn()
        {
            return false;
        }
    }
}
