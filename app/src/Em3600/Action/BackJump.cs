/*
 * Runs this enemy's backward jump. request queues the BackJump tag, and start records the variant
 * and clears the bEnd and bWall motion FSM flags. The Run handler then chooses the branch each
 * frame. In the start state it either probes for a wall behind the body, which sets bWall and
 * keeps the hit in WallInfo, or sets bEnd once grounded. On entering the wall state the stored
 * normal reorients the body, and it is read again to reset the root axis when that state ends.
 */
namespace app.Em3600.Action
{
    //BackJump action
    public class BackJump : Base
    {
        public enum Type
        {
            Normal = 0,
            NoWallStick = 1
        }

        /// <summary>
        /// Holds actionCode.Type from start; only NoWallStick changes behaviour, by skipping the
        /// wall probe.
        /// </summary>
        private int CurrentType;
        /// <summary>
        /// Filled by the sphere cast in the start state; its Normal is read on entering the wall
        /// state and again when that state's motion ends.
        /// </summary>
        private app.Collision.CollisionSystem.HitResult WallInfo = new Collision.CollisionSystem.HitResult();

        public override int ID
        {
            get
            {
                return 33;
            }
        }

        public override bool request(ActionCode actionCode)
        {
            RequestParam = new CommandAction.RequestActionParam()
            {
                TagHash = Em3600ActionTag.BackJump,
                CommandID = commandID
            };
            return requestAction();
        }

        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);

            CurrentType = actionCode.Type;
            IsAutoActionEnd = false;
            // Both flags are set true only by the Run handler below, so clearing them here starts
            // each jump with neither branch chosen.
            MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bEnd, false);
            MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bWall, false);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3600ActionTag.BackJump);
            param.Hashes.Add(Em3600Hash.MotionStateTag.BackJumpStart);
            param.Hashes.Add(Em3600Hash.MotionStateTag.BackJumpWall);
            param.Hashes.Add(Em3600Hash.MotionStateTag.BackJumpGround);

            param.Enter = (arg) =>
            {
                if (arg.TagHash == Em3600Hash.MotionStateTag.BackJumpWall)
                {
                    MyThink.currentLegState = Em3600Think.LegState.FourLegRev;
                    // The rotation takes world-down as its Z axis and the wall normal as its Y
                    // axis, so the body's up axis matches the wall.
                    Owner.Transform.Rotation = MathEx.getRotation(MathEx.makeMatrixZY(-via.vec3.AxisY, WallInfo.Normal));
                }
            };

            param.Run = (arg) =>
            {
                if (arg.TagHash == Em3600Hash.MotionStateTag.BackJumpStart)
                {
                    //Wall判定
                    if (MyStatus.IsWallStickEnable
                        && MyAction.movementController.IsWall
                        && CurrentType != (int)BackJump.Type.NoWallStick)
                    {

                        // The wall probe runs only when stick is enabled, the movement controller
                        // reports a wall and the type is not NoWallStick. It sweeps a 0.1-radius
                        // sphere 0.5 backwards, along -AxisZ, from 0.8 up the body's Y axis. If
                        // those conditions hold but the cast misses, the ground and end checks
                        // below are skipped for that frame.
                        var filterInfo = Collision.CollisionSystem.Filter.TerrainCheckEnemy;
                        via.vec3 start = Owner.Transform.Position + Owner.Transform.AxisY * 0.8f;
                        via.vec3 dir = -Owner.Transform.AxisZ;
                        via.vec3 end = start + dir * 0.5f;
                        float radius = 0.1f;
                        if (SingletonBehavior<Collision.CollisionSystem>.Instance != null
                            && SingletonBehavior<Collision.CollisionSystem>.Instance.castSphere(radius, start, end, ref WallInfo, filterInfo))
                        {
                            MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bWall, true);
                        }
                    }

                    //地面判定
                    else if (MotionMgr.getMotionNormalizedTime(0) > 0.2f
                        && MyAction.movementController.IsGround)
                    {
                        // Landing counts only after 20% of layer 0's normalized time: 0.25 passes,
                        // 0.15 does not.
                        MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bEnd, true);
                    }

                    else if (MotionMgr.isMotionEnd(0))
                    {
                        isActionEnd = true;
                    }
                }
                else if (arg.TagHash == Em3600Hash.MotionStateTag.BackJumpWall)
                {
                    // While on the wall, keeps requesting MoveDirection at full strength aimed at
                    // world-down.
                    MyAction.myCommandRequester.addRequestWithStickTargetDir(Command.CommonID.MoveDirection, 1.0f, -via.vec3.AxisY);

                    if (MotionMgr.isMotionEnd(0))
                    {
                        // The wall normal becomes the root up axis before the action ends.
                        MyAction.movementController.setRootAxisY(WallInfo.Normal);
                        isActionEnd = true;
                    }

                }
                else if (arg.TagHash == Em3600Hash.MotionStateTag.BackJumpGround)
                {
                    if (MotionMgr.isMotionEnd(0))
                        isActionEnd = true;
                }

                updateMoveDirection(Command.CommonID.MoveDirection, 200.0f); //Anim動いてるから注意

            };
        }
    }
}
