/*
 * Brings a flying owner down onto a surface. Activation first searches for a nearby landing point.
 * It then adds two basic sub-goals: a volume-space move to that point at a forced move speed of 1,
 * and a FlyToGround movement action aimed at the same point. The move ends on reaching the point
 * or meeting a wall ahead. The landing action's success is reported as this goal's success. The
 * normal speed is saved in activateOwn and restored in terminateOwn, so activation must come
 * before termination.
 */
using System;
using app.AI;
using app.AI.CommonGoal;
using app.Command;
using app.Collision;
using via;

namespace app.Em5400.Goal
{
    public class FlyToGround : Base
    {
        /// <summary>
        /// Seconds the navigation may run before the end handler starts checking occlusion.
        /// </summary>
        private static readonly float FailTime = 10;

        /// <summary>
        /// Length of the second ray cast onward from a terrain hit. A surface only counts if this
        /// short EffectCheckDefault ray also hits.
        /// </summary>
        private static readonly float EffectCollisionCheckRange = 0.05f;

        private TinyTimer FailTimer = new TinyTimer();
        /// <summary>
        /// Move speed saved on activation so terminateOwn can restore it after the forced speed of
        /// 1.
        /// </summary>
        private float NormalMoveSpeed;
        private MovementController MyMovement;

        protected override void doSetup()
        {
            base.doSetup();
            MyMovement = Context.GameObject.getComponent<MovementController>();
        }

        /// <summary>
        /// Never starts in the NoSearch think state. Otherwise it starts only while the owner is
        /// flying.
        /// </summary>
        public override bool precondition()
        {
            if (Context.currentThinkState == ThinkState.NoSearch)
            {
                return false;
            }

            return MyStatus.IsFly;
        }
        protected override void activateOwn()
        {
            base.activateOwn();

            // searchStickPoint returns the owner's own position when no surface is found.
            var stickPos = searchStickPoint();
            FailTimer.set(FailTime);
            // The basic goals below are added in sequence, navigation first and then the landing
            // action.
            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.StepLoop;

            {
                var navi = new VolumeSpaceMoveToPosition(stickPos);
                navi.endDistance = 0.3f;
                navi.moveActionCode = new ActionCode(ActionType.Movement, 0);
                // The speed is saved before it is overridden; terminateOwn writes it back.
                NormalMoveSpeed = Context.moveSpeed;
                Context.moveSpeed = 1.0f;
                navi.EndHandler = (info) => {
                    // Squared distances are compared. With endDistance 0.3, the move ends once the
                    // squared distance drops below 0.09, i.e. within 0.3 units.
                    float dist = MathEx.distanceSq(Context.GameObject.Transform.Position, stickPos);
                    if ( dist < MathEx.sq(navi.endDistance))
                    {
                        return true;
                    }
                    if (MyAction.IsFowardWall)
                    {
                        return true;
                    }
                    // Once FailTime has elapsed, an occluded owner is finished through
                    // finishDeadForSuspend. The handler still returns false on this path.
                    if (FailTimer.checkUpdate())
                    {
                        if (MyStatus.isOccluded)
                        {
                            MyAction.finishDeadForSuspend(false, false);
                        }
                    }
                    return false;
                };
                navi.TerminateHandler += () =>
                {
                    // Sets IsAdjust on the movement controller whenever the navigation sub-goal
                    // terminates.
                    this.MyMovement.IsAdjust = true;
                };
                this.SubGoalUpdater.addBasicGoal(navi);
            }

            ActionWithStick action = new ActionWithStick();
            action.StickValue = 1.0f;
            // The stick direction is the XZ angle in degrees from the owner toward the landing
            // point.
            action.StickDirection = MathEx.xzAngleDeg(stickPos - Context.GameObject.Transform.Position);
            action.ActionCode = new ActionCode(Em5400.Movement.Type.FlyToGround);
            this.SubGoalUpdater.addBasicGoal(action);
            action.SuccessHandler += () =>
            {
                this.sendSuccessEvent();
            };
        }
        /// <summary>
        /// Returns true whenever a target exists, without sending a success event. With no target
        /// it returns false.
        /// </summary>
        protected override bool processOwn()
        {
            {
                if (hasTarget())
                {
                    return true;
                }
            }
            return false;
        }
        protected override void terminateOwn()
        {
            base.terminateOwn();
            // Restores the speed saved in activateOwn.
            Context.moveSpeed = NormalMoveSpeed;
        }
        /// <summary>
        /// Casts 30-unit TerrainCheckFly rays from the owner in eight world-horizontal directions.
        /// A hit qualifies only if a short EffectCheckDefault ray continuing past it also hits and
        /// it lies more than 0.5 units away. The nearest qualifying hit wins. If none qualifies, a
        /// straight-down ray is tried. If that misses, or there is no collision system, the owner's
        /// own position is returned.
        /// </summary>
        private via.vec3 searchStickPoint()
        {
            bool IsFind = false;
            var ray8Dir = via.vec3.AxisZ;
            var rightDir = via.vec3.AxisX;
            var downDir = -via.vec3.AxisY;
            // These are world axes, not the owner's local axes. The diagonals are normalized so
            // every ray has the same 30-unit reach.
            var directionSet = new vec3[]
            {
                ray8Dir,
                -ray8Dir,
                rightDir,
                -rightDir,
                MathEx.normalizeFast(ray8Dir + rightDir),
                MathEx.normalizeFast(-ray8Dir + rightDir),
                MathEx.normalizeFast(ray8Dir + -rightDir),
                MathEx.normalizeFast(-ray8Dir + -rightDir),
            };
            var resultPos = Context.GameObject.Transform.Position;
            // A negative value marks that no candidate has been accepted yet.
            var distValue = -1.0f;
            if (SingletonBehavior<CollisionSystem>.Instance != null)
            {
                for (int i = 0; i < directionSet.Length; ++i)
                {
                    var hitResult = new app.Collision.CollisionSystem.HitResult();
                    var filter = CollisionSystem.Filter.TerrainCheckFly;
                    if (SingletonBehavior<CollisionSystem>.Instance.castRay(Context.GameObject.Transform.Position, directionSet[i], 30.0f, ref hitResult, filter))
                    {
                        {
                            var hitResult2 = new app.Collision.CollisionSystem.HitResult();
                            filter = CollisionSystem.Filter.EffectCheckDefault;
                            if (SingletonBehavior<CollisionSystem>.Instance.castRay(hitResult.Position, directionSet[i], EffectCollisionCheckRange, ref hitResult2, filter))
                            {
                                float dist = MathEx.distanceSq(hitResult.Position, Context.GameObject.Transform.Position);
                                // Rejects hits within 0.5 units (squared 0.25), such as a surface
                                // the owner is already touching.
                                if (!(dist <= MathEx.sq(0.5f)))
                                {
                                    // Keeps the nearest hit. For example, candidates at squared
                                    // distances 9 and then 4 leave the 4 one.
                                    if (distValue < 0.0f || distValue > dist)
                                    {
                                        IsFind = true;
                                        distValue = dist;
                                        resultPos = hitResult.Position;
                                    }
                                }
                            }
                        }
                    }
                }
                if (!IsFind)
                {
                    var hitResult = new app.Collision.CollisionSystem.HitResult();
                    var filter = CollisionSystem.Filter.TerrainCheckFly;
                    SingletonBehavior<CollisionSystem>.Instance.castRay(Context.GameObject.Transform.Position, downDir, 30.0f, ref hitResult, filter);
                    // The castRay return value is ignored. A hit is detected by the GameObject
                    // stored in the hit result.
                    if (hitResult.GameObject)
                    {
                        resultPos = hitResult.Position;
                    }
                }
            }
            return resultPos;
        }
    }
}
