/*
 * Runs an Em8000 climb action through three motion states: start, loop and end. registerProcess
 * hands their tag hashes and the Enter, Run and Exit handlers to the motion system. Entering the
 * start state averages the zone groups' interpolation points and directions into a target pose.
 * Each Run of that state then lerps position and facing toward the target, warps the body there
 * and raises the motion variable bStart when done. The loop and end states keep the scissors
 * routine in sync and toggle left hand IK. The action ends when the end motion finishes or its
 * sequence ends.
 */
using System;
using System.Collections.Generic;

using app;
using app.Command;
using static app.Weapon;
using via;
using via.attribute;
using via.behaviortree;
using via.timeline;
using app.Em3000.Action;
using app.Em3000.IK;

namespace app.Em8000.Action
{
    /// <summary>
    /// 登り
    /// </summary>
    public class Em8000Climb : Em8000UpDownBase
    {
        /// <summary>
        /// Hashes of the three state names, computed once; registerProcess registers them and
        /// getStateID maps an incoming tag back to a StateID.
        /// </summary>
        public class Tag
        {
            public static readonly uint Em8000ClimbStart = MotionDelegate.makeHash("Em8000ClimbStart");
            public static readonly uint Em8000ClimbLoop = MotionDelegate.makeHash("Em8000ClimbLoop");
            public static readonly uint Em8000ClimbEnd = MotionDelegate.makeHash("Em8000ClimbEnd");
        }

        enum StateID
        {
            INVALID = -1,
            ClimbStart,
            ClimbLoop,
            ClimbEnd,
            SUM
        };

        public override int ID { get { return 30; } }

        /// <summary>
        /// Returns false before changing any flag when MyZone is null; otherwise it resets both end
        /// flags so that a finished earlier climb does not end this one at once.
        /// </summary>
        public override bool request(ActionCode actionCode)
        {
            if ( MyZone == null )
            {
                return false;
            }

            isActionEnd = false;
            IsAutoActionEnd = false;

            RequestParam.TagHash = Em3000ActionTag.ClimbStart;
            RequestParam.CommandID = commandID;
            RequestParam.RotateSpeed = 200.0f;

            return requestAction();
        }

        /// <summary>
        /// エントリー登録
        /// </summary>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Tag.Em8000ClimbStart);
            param.Hashes.Add(Tag.Em8000ClimbLoop);
            param.Hashes.Add(Tag.Em8000ClimbEnd);

            // Start and loop move on to the next state when their sequence ends; only the end
            // state's sequence end sets isActionEnd, through the check at the top of
            // registerProcess_Run.
            DictTagSequenceEndType.Add(Tag.Em8000ClimbStart, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Tag.Em8000ClimbLoop, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Tag.Em8000ClimbEnd, SequenceEndType.ActionEnd);

            param.Enter = new MotionDelegate.CourseHandler(registerProcess_Enter);
            param.Run = new MotionDelegate.CourseHandler(registerProcess_Run);
            param.Exit = new MotionDelegate.CourseHandler(registerProcess_Exit);
        }

        /// <summary>
        /// 終了
        /// </summary>
        public override void end()
        {
            // IsAutoActionEnd is set after base.end, so it is true when end returns.
            base.end();
            IsAutoActionEnd = true;
        }

        private void registerProcess_Enter(MotionDelegate.HandlerArg arg)
        {
            // Unknown tags fall through to default, which only logs the tag and the current FSM
            // state name.
            StateID curStateID = this.getStateID(arg.TagHash);
            switch (curStateID)
            {
                case StateID.ClimbStart:
                    registerProcess_Enter_SetupTurn();
                    break;
                case StateID.ClimbLoop:

                    switch (MyThink.BattleMode)
                    {
                        // The retired mode only logs an error, and any mode other than scissors
                        // skips both the routine sync and the IK change.
                        case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                            via.debug.errorLine("[" + ToString() + "]Old ThinkMode Seted !!");
                            break;
                        case Em3000Think.Mode.Em8000Scissors:
                            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SyncScissorsMotion, 0.0f);
                            // Left hand IK is switched off for the loop; entering ClimbEnd
                            // switches it back on.
                            MyAction.Em8000HandIKController.setActivation(Em8000HandIKController.Type.Left, false, -1.0f);
                            break;
                    }

                    // ループとエンドでbStartが False にならないため ここでリセット
                    MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bStart, false, 0);
                    break;

                case StateID.ClimbEnd:
                    switch (MyThink.BattleMode)
                    {
                        case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                            via.debug.errorLine("[" + ToString() + "]Old ThinkMode Seted !!");
                            break;
                        case Em3000Think.Mode.Em8000Scissors:
                            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SyncScissorsMotion, 0.0f);
                            MyAction.Em8000HandIKController.setActivation(Em8000HandIKController.Type.Left, true, 2.0f);
                            break;
                    }
                    break;

                default:
                    via.debug.errorLine("[Climb][registerProcess_Enter]wrong case input in Switch ( getStateID( arg.TagHash)):\n" +
                                        "arg.TagHash:" + arg.TagHash + "\nCurrent State Name:" + MyMotionManager.getCurrentMotionFsmStateName(0));
                    break;
            }
        }

        /// <summary>
        /// 向きの設定
        /// </summary>
        private void registerProcess_Enter_SetupTurn()
        {
            // 向き設定
            MyTargetDir = vec3.Zero;
            // Both targets start at zero because they hold sums over the matching zone groups
            // until they are divided by the hit count.
            MyTargetPos = vec3.Zero;
            if ( null != MyZone )
            {
                List<Em8000ZoneGroup> findList = MyZone.findExistZoneGroup( MyThink.GameObject );

                uint hitCount = 0;
                // Only groups that have an interpolation position for this object count. For
                // example, points (0,0,2) and (2,0,4) with directions (0,0,1) and (1,0,0) give
                // target (1,y,3) and direction (0.5,0,0.5).
                for ( int i=0; i<findList.Count; ++i )
                {
                    Em8000ZoneGroup zoneGroup = findList[i];

                    if ( zoneGroup.hasInterpolationPos( MyThink.GameObject ) )
                    {
                        ++hitCount;

                        MyTargetPos += zoneGroup.getInterpolationPos( MyThink.GameObject.Transform.Position );
                        MyTargetDir += zoneGroup.DirectionVector;
                    }
                }

                if ( 0 < hitCount )
                {
                    MyTargetPos /= hitCount;
                    // Height stays at the body's current y, so the start lerp moves only
                    // horizontally.
                    MyTargetPos.y = MyThink.GameObject.Transform.Position.y;

                    MyTargetDir /= hitCount;
                }
                else
                {
                    // With no matching group, and likewise with no zone below, the target equals
                    // the current pose, so both distances are zero and the start lerp holds still.
                    MyTargetPos = MyThink.GameObject.Transform.Position;
                    MyTargetDir = MyThink.GameObject.Transform.AxisZ;
                }
            }
            else
            {
                MyTargetDir = MyThink.GameObject.Transform.AxisZ;
                MyTargetPos = MyThink.GameObject.Transform.Position;
            }

            MyTime = 0.0f;
            // The lerp length comes from the scissors battle move parameters whatever the current
            // battle mode is.
            MyTimer = MyThink.Em8000BattleDirective.BattleScissors.MoveParameter.ClimbLerpTime;

            MyStartPos        = MyThink.GameObject.Transform.Position;
            MyCurrentPos      = MyStartPos;
            MyOldPos          = MyStartPos;
            // registerProcess_Run interpolates as start plus distance times the time rate, so
            // these distances must be taken from the same start values.
            MyPosDist         = MyTargetPos -  MyCurrentPos;

            MyStartDir   = MyThink.GameObject.Transform.AxisZ;
            MyCurrentDir = MyStartDir;
            MyOldDir     = MyStartDir;
            MyDirDist    = MyTargetDir - MyCurrentDir;

            via.debug.infoLine("[" + this.GetType().ToString() + "]registerProcess_Enter_SetupTurn() : MyThink.GameObject.Transform.Position = " + MyThink.GameObject.Transform.Position);
            via.debug.infoLine("[" + this.GetType().ToString() + "]registerProcess_Enter_SetupTurn() : MyStartPos = " + MyStartPos);
            via.debug.infoLine("[" + this.GetType().ToString() + "]registerProcess_Enter_SetupTurn() : MyTargetPos = " + MyTargetPos);
        }

        //-------------------------------------------------------------------------------------------
        /// <summary>
        /// 実行
        /// </summary>
        private void registerProcess_Run(MotionDelegate.HandlerArg arg)
        {
            // The sequence end check runs before the state switch, so the frame that ends a
            // sequence still runs that state's update.
            if ( null != MyStatus && MyStatus.isSeqEnd )
            {
                switch (this.getSequenceEndType(arg.TagHash))
                {
                    case SequenceEndType.ActionEnd:
                        isActionEnd = true;
                        break;

                    default:
                        break;
                }
            }
            
            float timeRate = 0.0f;
            mat4 mat = new mat4();

            StateID curStateID = this.getStateID(arg.TagHash);
            switch (curStateID)
            {
                case StateID.ClimbStart:
                    // The previous frame's pose is saved before this frame's update changes it.
                    MyOldDir   = MyCurrentDir;
                    MyOldPos   = MyCurrentPos;
                    // Once updateTime reports true, the facing snaps to the target and bStart is
                    // raised; entering the loop clears it again.
                    if (updateTime())
                    {
                        MyCurrentDir = MyTargetDir;
                        // MyStartPos and MyCurrentPos are both set to the target, so the warp
                        // below lands exactly on it.
                        MyStartPos = MyTargetPos;
                        MyCurrentPos = MyTargetPos;

                        MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bStart, true, 0);
                    }
                    else
                    {
                        timeRate = calcTimeRate();
                        // Facing is lerped as a plain vector, so halfway from (0,0,1) to (1,0,0)
                        // gives (0.5,0,0.5), which makeMatrixZY then turns into a rotation.
                        MyCurrentDir = MyStartDir + MyDirDist * timeRate;
                        MyCurrentPos = MyStartPos + MyPosDist * timeRate;
                    }
                    mat = MathEx.makeMatrixZY(MyCurrentDir, vec3.AxisY, new vec3());
                    // Warp sets both position and rotation on every start-state frame, including
                    // the last one, which lands on the target.
                    MyMovement.warp(MyCurrentPos, MathEx.getRotation(mat));
                    break;

                case StateID.ClimbLoop:

                    switch (MyThink.BattleMode)
                    {
                        case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                            via.debug.errorLine("[" + ToString() + "]Old ThinkMode Seted !!");
                            break;
                        case Em3000Think.Mode.Em8000Scissors:
                            // Unlike the call made on entry, this per-frame sync passes null as
                            // its second argument.
                            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SyncScissorsMotion, null);
                            break;
                    }
                    break;

                case StateID.ClimbEnd:
                    // Ends the action once isMotionEnd(0) is true and also sets IsAutoActionEnd;
                    // this is separate from the sequence end check above.
                    if (MyMotionManager.isMotionEnd(0))
                    {
                        isActionEnd = true;
                        IsAutoActionEnd = true;
                    }
                    break;

                default:
                    via.debug.errorLine("[Climb][registerProcess_Run]wrong case input in Switch ( getStateID( arg.TagHash)):\n" +
                                        "arg.TagHash:" + arg.TagHash + "\nCurrent State Name:" + MyMotionManager.getCurrentMotionFsmStateName(0));
                    break;
            }
        }

        /// <summary>
        /// ステート終了
        /// </summary>
        private void registerProcess_Exit(MotionDelegate.HandlerArg arg)
        {
            StateID curStateID = this.getStateID(arg.TagHash);
            switch (curStateID)
            {
                // Exit does no work for any state; only the retired mode and unknown tags log.
                case StateID.ClimbStart:
                case StateID.ClimbLoop:
                    break;

                case StateID.ClimbEnd:
                    switch (MyThink.BattleMode)
                    {
                        case Em3000Think.Mode.Em8000Scissors:
                            break;
                        case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                            via.debug.errorLine("[" + ToString() + "]Old ThinkMode Seted !!");
                            break;
                    }
                    break;

                default:
                    via.debug.errorLine("[Climb][registerProcess_Exit]wrong case input in Switch ( getStateID( arg.TagHash)):\n" +
                                        "arg.TagHash:" + arg.TagHash + "\nCurrent State Name:" + MyMotionManager.getCurrentMotionFsmStateName(0));
                    break;
            }
        }

        //-------------------------------------------------------------------------------------------
        /// <summary>
        /// ステートIDを取得
        /// </summary>
        private StateID getStateID(uint tag)
        {
            // Compares the tag against the three hashes in turn; any other tag yields INVALID,
            // which the handlers send to their logging default case.
            if (Tag.Em8000ClimbStart == tag)
            {
                return StateID.ClimbStart;
            }

            if (Tag.Em8000ClimbLoop == tag)
            {
                return StateID.ClimbLoop;
            }

            if (Tag.Em8000ClimbEnd == tag)
            {
                return StateID.ClimbEnd;
            }

            return StateID.INVALID;
        }

    }
}
