/*
 * Runs the attack in which this enemy drops from above onto the target. request clears old strike
 * marks, passes the body's world angle to the motion and picks a tag by type. start chooses the
 * directive parameters and sub-adjust height, starts the strike marker and a 10-second fail timer,
 * and decides whether to home on the target or on a fixed floor point. In the loop state Run
 * accelerates the fall and steers horizontally until ground or timeout. The end state switches to
 * the boss terrain filter, and end restores filter, sub height, legs and marker.
 */
using via;
using app.Collision;
using static app.Collision.CollisionSystem;

namespace app.Em3600.Action
{
    //FallAttack action
    public class WallAttack : Base
    {
        public enum Type // 上から下に来る攻撃
        {
            FallAttack = 0,     //壁に対して垂直に落ちるアニメのモノ
            FallAttackLow = 1, //1型より下の位置から放物線を描いて落ちて来るモノ
            CellAttack = 2,
            FallAttackRev = 3,
            CellFallAttackRev = 4
        }

        /// <summary>
        /// The loop uses 2.0 for most types and 1.5 for FallAttackLow; 0.8 is restored on entering
        /// the end state and again in end.
        /// </summary>
        private static readonly float WallAttackSubAdjustHeight = 2.0f;
        private static readonly float WallAttackLowSubAdjustHeight = 1.5f;
        private static readonly float BaseSubAdjustHeight = 0.8f;

        /// <summary>
        /// Set in start rather than on entering the loop, so its 10 seconds count from the start of
        /// the action.
        /// </summary>
        private TinyTimer FailTimer = new TinyTimer();
        private float FailTime = 10.0f;
        /// <summary>
        /// Reset to zero in start and on landing; the loop adds to it and applies it directly as
        /// downward movement.
        /// </summary>
        private float CurrentFallSpeed;
        /// <summary>
        /// Upright rotation facing the target horizontally, captured once in start and slerped
        /// toward in the loop when IsLerpRotate is set.
        /// </summary>
        private via.Quaternion TargetRot;
        private Em3600Directive.WallAttackConditionParam UseParam;

        //TypeによってSubAdjust高さ変わるので
        private float SetSubAdjustHeight;

        //ターゲットの真下にそもそも障害物がある場合に補正で途中で引っかかるの防止のため
        //そんな場合は予め真下にRay撃って床を検出し、その位置へ向かう
        private bool IsHoming;
        /// <summary>
        /// The goal used instead of the target's live position when IsHoming is false; only start
        /// writes it.
        /// </summary>
        private via.vec3 NoHomingTarget; 


        //Implements Items--------------------
        public override int ID
        {
            get
            {
                return 31;
            }
        }
        public override uint commandID
        {
            get
            {
                return Command.Em3600CommandID.WallAttack;
            }
        }

        public override bool request(ActionCode actionCode)
        {
            //BeforeActionの吹き飛び攻撃でaction代わって、マーキングがいつまでも残ると誤動作してしまうので
            MyAction.clearStrikeMarked();

            //Rotate角
            float worldRot = MathEx.angle(via.vec3.AxisY, Owner.Transform.AxisZ, Owner.Transform.AxisY);
            // Converts the angle that MathEx.angle reports (world Y to the body's Z axis about the
            // body's Y axis) from radians to degrees for fWorldAngle; π/2 becomes 90.
            worldRot = via.math.rad2deg(worldRot);
            MotionMgr.setFloatToMotionVariable(Em3600Hash.Variables.fWorldAngle, worldRot);

            // Every type uses rotate speed 200; only FallAttack, FallAttackLow and the default add
            // a 5-frame interpolation. Unknown types get the JumpAttackWall tag.
            switch (actionCode.Type)
            {
                case (int)WallAttack.Type.FallAttack:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.JumpAttackWall,
                        CommandID = commandID,
                        RotateSpeed = 200.0f,
                        InterpolationFrame = 5.0f,
                    };
                    break;
                case (int)WallAttack.Type.FallAttackLow:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.JumpAttackWallLow,
                        CommandID = commandID,
                        RotateSpeed = 200.0f,
                        InterpolationFrame = 5.0f,
                    };
                    break;
                case (int)WallAttack.Type.CellAttack:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.JumpAttackCell,
                        CommandID = commandID,
                        RotateSpeed = 200.0f,
                    };
                    break;
                case (int)WallAttack.Type.FallAttackRev:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.JumpAttackWallRev,
                        CommandID = commandID,
                        RotateSpeed = 200.0f,
                    };
                    break;
                case (int)WallAttack.Type.CellFallAttackRev:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.JumpAttackCellRev,
                        CommandID = commandID,
                        RotateSpeed = 200.0f,
                    };
                    break;
                default:
                    RequestParam = new CommandAction.RequestActionParam()
                    {
                        TagHash = Em3600ActionTag.JumpAttackWall,
                        CommandID = commandID,
                        RotateSpeed = 200.0f,
                        InterpolationFrame = 5.0f,
                    };
                    break;
            }
            return requestAction();
        }

        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            MyAction.movementController.FallCheckOffset = via.vec3.Zero;
            MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bEnd, false);
            IsAutoActionEnd = false;
            CurrentFallSpeed = 0.0f;
            // Y is flattened so TargetRot only turns about world up and keeps the body upright
            // while facing the target.
            via.vec3 horizontalVec = MyThink.Target.Transform.Position - Owner.Transform.Position;
            horizontalVec.y = 0f;
            TargetRot = MathEx.getRotation(MathEx.makeMatrixZY(horizontalVec, via.vec3.AxisY));
            FailTimer.set(FailTime, false, TinyTimer.Mode.Up);
            switch (actionCode.Type)
            {
                case (int)WallAttack.Type.FallAttack:
                // CellFallAttackRev and any unlisted type land here and use the FallAttack
                // parameters with height 2.0.
                default:
                    UseParam = MyThink.currentDirective.WallMoveModeParam.FallAttack;
                    SetSubAdjustHeight = WallAttackSubAdjustHeight;
                    break;
                case (int)WallAttack.Type.FallAttackLow:
                    UseParam = MyThink.currentDirective.WallMoveModeParam.FallAttackLow;
                    SetSubAdjustHeight = WallAttackLowSubAdjustHeight;
                    break;
                case (int)WallAttack.Type.CellAttack:
                    UseParam = MyThink.currentDirective.WallMoveModeParam.CellAttack;
                    SetSubAdjustHeight = WallAttackSubAdjustHeight;
                    break;
                case (int)WallAttack.Type.FallAttackRev:
                    UseParam = MyThink.currentDirective.WallMoveModeParam.FallAttackRev;
                    SetSubAdjustHeight = WallAttackSubAdjustHeight;
                    break;
            }

            MyAction.startStrikeMarker();

            //ターゲットの真下に障害物があったらHomingをオフる
            HitResult result = new HitResult();
            // Homing is switched off only when a blocked path is found. This needs the raycast
            // holder to report a hit for the Target ray, and a ray cast along +AxisY for up to 10
            // units from the target's position to hit.
            if (SingletonBehavior<EnemyRayCastHolder>.Instance != null  
                && SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em3600RayCast.Hash.Target, MyAction.spawnerGUID, ref result))
            {
                var filterInfo = Filter.TerrainCheckEnemy;
                var rayPosS = MyThink.Target.Transform.Position;

                if (SingletonBehavior<CollisionSystem>.Instance.castRay(rayPosS, via.vec3.AxisY, 10.0f, ref result, filterInfo))
                {
                    // The second ray runs from 0.5 up the body's Y axis to 0.5 below the first
                    // hit; a hit on this segment means something lies between the enemy and that
                    // point.
                    var rayPosE = result.Position + (-via.vec3.AxisY) * 0.5f;
                    rayPosS = Owner.Transform.Position + Owner.Transform.AxisY * 0.5f;
                    if (SingletonBehavior<CollisionSystem>.Instance.castRay(rayPosS, rayPosE, ref result, filterInfo))
                    {
                        IsHoming = false;
                        // The blocked point is lifted 0.1 off its surface along the normal and
                        // kept as the goal. A downward ray of up to 10 units then moves the goal
                        // onto the floor below, when it finds one.
                        rayPosS = result.Position + result.Normal * 0.1f;
                        NoHomingTarget = rayPosS;
                        if (SingletonBehavior<CollisionSystem>.Instance.castRay(rayPosS, -via.vec3.AxisY, 10.0f, ref result, filterInfo))
                        {
                            NoHomingTarget = result.Position;
                        }
                    }
                    else
                    {
                        IsHoming = true;
                    }
                }
                else
                {
                    // Every failed cast or missing hit leaves homing on, so the loop follows the
                    // target's live position.
                    IsHoming = true;
                }
            }
            else
            {
                IsHoming = true;
            }

        }

        public override void end()
        {
            base.end();
            // Restores what the loop and end states changed, so the defaults also return when the
            // action stops before reaching the end state.
            MyAction.movementController.changeSubHeight(BaseSubAdjustHeight);
            MyThink.currentLegState = Em3600Think.LegState.FourLeg;
            MyAction.setFilterInfo(Filter.TerrainCheckEnemy);
            MyAction.endStrikeMarker();
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3600ActionTag.JumpAttackWall);
            param.Hashes.Add(Em3600Hash.MotionStateTag.JumpAttackWallStart);
            param.Hashes.Add(Em3600Hash.MotionStateTag.JumpAttackWallLoop);
            param.Hashes.Add(Em3600Hash.MotionStateTag.JumpAttackWallEnd);
            param.Hashes.Add(Em3600Hash.MotionStateTag.JumpAttackWallCellStart);
            param.Hashes.Add(Em3600Hash.MotionStateTag.JumpAttackWallRevStart);
            param.Hashes.Add(Em3600Hash.MotionStateTag.JumpAttackCellRevStart);

            param.Enter = (arg) =>
            {
                if (arg.TagHash == Em3600Hash.MotionStateTag.JumpAttackWallLoop)
                {
                    MyAction.movementController.changeSubHeight(SetSubAdjustHeight);
                }

                if (arg.TagHash == Em3600Hash.MotionStateTag.JumpAttackWallEnd)
                {
                    MyAction.movementController.changeSubHeight(BaseSubAdjustHeight);
                    // From the end state on, terrain checks use the boss filter; end switches back
                    // to the enemy filter.
                    MyAction.setFilterInfo(Filter.TerrainCheckBoss);
                }
            };

            param.Run = (arg) =>
            {
                // The move direction is updated in every registered state, including the loop,
                // where the position is also moved directly.
                updateMoveDirection(commandID, 200.0f);
                if (arg.TagHash == Em3600Hash.MotionStateTag.JumpAttackWallLoop)
                {
                    via.vec3 motion;
                    motion = default(via.vec3);
                    var targetPos = MyThink.Target.Transform.Position;
                    if (!IsHoming)
                    {
                        targetPos = NoHomingTarget;
                    }

                    // Speed grows by AddFallSpeed per second and is capped at MaxFallSpeed: 3 with
                    // 1/60-second frames adds 0.05 each frame. The speed is then applied as that
                    // frame's drop.
                    CurrentFallSpeed += UseParam.AddFallSpeed * via.Application.ElapsedSecond;
                    if (CurrentFallSpeed > UseParam.MaxFallSpeed) CurrentFallSpeed = UseParam.MaxFallSpeed;

                    // The direction is normalized in 3D before Y is zeroed, so the horizontal step
                    // is HomingRate times the horizontal share: a target 3 below and 4 across
                    // gives 0.8 × HomingRate.
                    var horizontalVec = MathEx.normalize(targetPos - Owner.Transform.Position) * UseParam.HomingRate;
                    horizontalVec.y = 0f;

                    motion = horizontalVec;
                    motion.y = -CurrentFallSpeed;
                    Owner.Transform.Position += motion;
                    if (UseParam.IsLerpRotate)
                    {
                        // Each frame turns RotateRate of the remaining angle toward TargetRot.
                        Owner.Transform.Rotation = via.quaternion.slerp(Owner.Transform.Rotation, TargetRot, UseParam.RotateRate);
                    }

                    if (MyAction.movementController.IsGround)
                    {
                        // Landing stops the fall, returns the root up axis to world Y and raises
                        // bEnd.
                        CurrentFallSpeed = 0f;
                        MyAction.movementController.setRootAxisY(via.vec3.AxisY);
                        MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bEnd, true);
                    }

                    //当たり抜け対策
                    if (FailTimer.checkUpdate(false))
                    {
                        // After the timer's 10 seconds without landing, this logs an error, raises
                        // bEnd, turns falling off and position adjustment on, and returns for this
                        // frame.
                        via.debug.errorLine("Em3600のWallAttackの落下Loopが長すぎたため強制終了します。（当たり抜け？）");
                        MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bEnd, true);
                        MyAction.movementController.IsFall = false;
                        MyAction.movementController.IsAdjust = true;
                        return;
                    }

                }
                else if (arg.TagHash == Em3600Hash.MotionStateTag.JumpAttackWallEnd)
                {
                    // The end state closes the action when its motion ends, or as soon as no
                    // ground is found under the body.
                    if (MotionMgr.isMotionEnd(0) || !MyAction.movementController.IsFoundGround)
                        isActionEnd = true;
                }
            };
        }

    }
}
