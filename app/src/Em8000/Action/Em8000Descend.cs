/*
 * Drives the Em8000 descend action through three motion states, Start, Loop and End, which are
 * identified by tag hashes. request refuses when there is no zone and clears the end flags.
 * registerProcess binds all three tags to Enter, Run and Exit handlers, and each handler maps the
 * tag to a StateID through getStateID. Entering Start computes a target position and facing from
 * the zone groups. Run in Start then blends position and facing toward that target over
 * DescendLerpTime, warps the object each frame and sets bStart when updateTime reports the end.
 * Loop and End keep the scissors motion synced in Scissors mode. End finishes the action when
 * motion layer 0 ends or when the state is exited. The pose fields (MyStart*, MyCurrent*,
 * MyTarget*, MyTime, MyTimer) are shared between Enter and Run.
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
    /// 降り
    /// </summary>
    public class Em8000Descend : Em8000UpDownBase
    {
        /// <summary>
        /// Motion tag hashes for this action's states. They must match the names used in the motion
        /// data exactly.
        /// </summary>
        public class Tag
        {
            /// <summary>
            /// Each hash is computed once, when the type is initialised, by running
            /// MotionDelegate.makeHash on the state name.
            /// </summary>
            public static readonly uint Em8000DescendStart = MotionDelegate.makeHash("Em8000DescendStart");
            public static readonly uint Em8000DescendLoop = MotionDelegate.makeHash("Em8000DescendLoop");
            public static readonly uint Em8000DescendEnd = MotionDelegate.makeHash("Em8000DescendEnd");
        }

        /// <summary>
        /// getStateID returns INVALID for any tag it does not recognise, and every handler sends
        /// that value to its logging default branch.
        /// </summary>
        enum StateID
        {
            INVALID = -1,
            DescendStart,
            DescendLoop,
            DescendEnd
        };

        /// <summary>
        /// Fixed action identifier. Branch returns 29 from the same property.
        /// </summary>
        public override int ID { get { return 33; } }

        /// <summary>
        /// Refuses the request when there is no zone to align to. Both end flags are cleared before
        /// requesting, so a previous end cannot finish this run early.
        /// </summary>
        public override bool request(ActionCode actionCode)
        {
            // A missing zone makes request return false before either end flag is touched.
            if ( MyZone == null )
            {
                return false;
            }

            isActionEnd = false;
            IsAutoActionEnd = false;

            // The request uses the shared Em3000 start tag. The handlers are bound only to the
            // Em8000 tags registered below.
            RequestParam.TagHash = Em3000ActionTag.DescendStart;
            RequestParam.CommandID = commandID;
            RequestParam.RotateSpeed = 200.0f;

            return requestAction();
        }

        /// <summary>
        /// エントリー登録
        /// </summary>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // Only DescendEnd finishes the action. Registering twice throws, because
            // Dictionary.Add rejects duplicate keys.
            param.Hashes.Add(Tag.Em8000DescendStart);
            param.Hashes.Add(Tag.Em8000DescendLoop);
            param.Hashes.Add(Tag.Em8000DescendEnd);

            DictTagSequenceEndType.Add(Tag.Em8000DescendStart, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Tag.Em8000DescendLoop, SequenceEndType.NextState);
            DictTagSequenceEndType.Add(Tag.Em8000DescendEnd, SequenceEndType.ActionEnd);

            param.Enter = new MotionDelegate.CourseHandler(registerProcess_Enter);
            param.Run = new MotionDelegate.CourseHandler(registerProcess_Run);
            param.Exit = new MotionDelegate.CourseHandler(registerProcess_Exit);
        }

        /// <summary>
        /// 終了
        /// </summary>
        public override void end()
        {
            base.end();
            IsAutoActionEnd = true;
        }

        /// <summary>
        /// Unlike Climb, Loop does not reset bStart here. In Scissors mode, End turns left-hand IK
        /// back on over 1.0.
        /// </summary>
        private void registerProcess_Enter(MotionDelegate.HandlerArg arg)
        {
            // Only Start sets up movement. Loop and End act only in the Scissors or deprecated
            // modes.
            StateID curStateID = this.getStateID(arg.TagHash);
            switch (curStateID)
            {
                case StateID.DescendStart:
                    registerProcess_Enter_SetupTurn();
                    break;
                case StateID.DescendLoop:

                    switch (MyThink.BattleMode)
                    {
                        case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                            via.debug.errorLine("[" + ToString() + "]Old ThinkMode Seted !!");
                            break;
                        case Em3000Think.Mode.Em8000Scissors:
                            // Enter passes 0.0f to SyncScissorsMotion, while Run passes null for
                            // the same routine.
                            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SyncScissorsMotion, 0.0f);
                            // Left-hand IK is disabled for the loop with -1.0f. End enables it
                            // again.
                            MyAction.Em8000HandIKController.setActivation(Em8000HandIKController.Type.Left, false, -1.0f);
                            break;
                    }

                    break;

                case StateID.DescendEnd:
                    switch (MyThink.BattleMode)
                    {
                        case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                            via.debug.errorLine("[" + ToString() + "]Old ThinkMode Seted !!");
                            break;
                        case Em3000Think.Mode.Em8000Scissors:
                            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SyncScissorsMotion, 0.0f);
                            MyAction.Em8000HandIKController.setActivation(Em8000HandIKController.Type.Left, true, 1.0f);
                            break;
                    }
                    break;

                default:
                    // The log includes the current FSM state name of layer 0, to show which state
                    // raised the unknown tag.
                    via.debug.errorLine("[Descend][registerProcess_Enter]wrong case input in Switch ( getStateID( arg.TagHash)):\n" +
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
            // Both targets start at zero so they can serve as sums for averaging.
            MyTargetPos = vec3.Zero;
            if ( null != MyZone )
            {
                // Only zone groups that findExistZoneGroup reports for this game object are
                // considered.
                List<Em8000ZoneGroup> findList = MyZone.findExistZoneGroup( MyThink.GameObject );

                uint hitCount = 0;
                for ( int i=0; i<findList.Count; ++i )
                {
                    Em8000ZoneGroup zoneGroup = findList[i];

                    // Groups without an interpolation position for this object add nothing and do
                    // not raise hitCount.
                    if ( zoneGroup.hasInterpolationPos( MyThink.GameObject ) )
                    {
                        ++hitCount;

                        // Positions and directions are summed here and divided by hitCount after
                        // the loop.
                        MyTargetPos += zoneGroup.getInterpolationPos( MyThink.GameObject.Transform.Position );
                        MyTargetDir += zoneGroup.DirectionVector;
                    }
                }

                // Division is reached only when hitCount is greater than 0. Example: groups at z=1
                // and z=5 give a target of z=3.
                if ( 0 < hitCount )
                {
                    MyTargetPos /= hitCount;
                    // The current height is kept, so the blend moves only horizontally.
                    MyTargetPos.y = MyThink.GameObject.Transform.Position.y;

                    // The averaged direction is not normalised here.
                    MyTargetDir /= hitCount;
                }
                else
                {
                    // With no matching group the target equals the current pose, so both deltas
                    // are zero and Run leaves the object in place.
                    MyTargetPos = MyThink.GameObject.Transform.Position;
                    MyTargetDir = MyThink.GameObject.Transform.AxisZ;
                }
            }
            else
            {
                // Same fallback as a zero hit count, for when MyZone is null.
                MyTargetDir = MyThink.GameObject.Transform.AxisZ;
                MyTargetPos = MyThink.GameObject.Transform.Position;
            }

            // MyTime restarts at zero so each Start blends from the beginning.
            MyTime = 0.0f;
            // DescendLerpTime sets the duration. The start values and deltas are fixed for the
            // whole Start state.
            MyTimer = MyThink.Em8000BattleDirective.BattleScissors.MoveParameter.DescendLerpTime;

            MyStartPos        = MyThink.GameObject.Transform.Position;
            MyCurrentPos      = MyStartPos;
            MyOldPos          = MyStartPos;
            // Example: start (0,0,0) and target (2,0,4) give a delta of (2,0,4). At time rate 0.5,
            // Run places the object at (1,0,2).
            MyPosDist         = MyTargetPos -  MyCurrentPos;

            MyStartDir   = MyThink.GameObject.Transform.AxisZ;
            MyCurrentDir = MyStartDir;
            MyOldDir     = MyStartDir;
            MyDirDist    = MyTargetDir - MyCurrentDir;

            // Info logs of the current, start and target positions, for checking the alignment.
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
            // Only End maps to ActionEnd, so this check ends the action only while End is running.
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

            // Default matrix; Start overwrites it before using it.
            float timeRate = 0.0f;
            mat4 mat = new mat4();

            StateID curStateID = this.getStateID(arg.TagHash);
            switch (curStateID)
            {
                case StateID.DescendStart:
                    // The previous frame's pose is saved before this frame updates it.
                    MyOldDir = MyCurrentDir;
                    MyOldPos = MyCurrentPos;
                    // On timeout the facing snaps to the target and bStart moves the FSM forward.
                    // Otherwise the pose is lerped linearly by the time rate.
                    if (updateTime())
                    {
                        MyCurrentDir = MyTargetDir;
                        // MyStartPos is also moved to the target, so the pose stays at the target
                        // after the timer expires.
                        MyStartPos = MyTargetPos;
                        MyCurrentPos = MyTargetPos;

                        // Setting bStart on layer 0 lets the motion FSM move on from Start.
                        MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bStart, true, 0);
                    }
                    else
                    {
                        timeRate = calcTimeRate();
                        // Linear blend: start plus delta times the rate given by calcTimeRate.
                        MyCurrentDir = MyStartDir + MyDirDist * timeRate;
                        MyCurrentPos = MyStartPos + MyPosDist * timeRate;
                    }
                    // Builds a rotation from the facing with world Y as up and no translation.
                    // warp then applies the position and that rotation together.
                    mat = MathEx.makeMatrixZY(MyCurrentDir, vec3.AxisY, new vec3());
                    MyMovement.warp(MyCurrentPos, MathEx.getRotation(mat));
                    break;

                case StateID.DescendLoop:
                    switch (MyThink.BattleMode)
                    {
                        case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                            via.debug.errorLine("[" + ToString() + "]Old ThinkMode Seted !!");
                            break;
                        case Em3000Think.Mode.Em8000Scissors:
                            // Keeps the scissors motion in sync every frame of Loop.
                            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SyncScissorsMotion, null);
                            break;
                    }

                    break;

                // End keeps the scissors motion in sync every frame, and ends the action when
                // motion layer 0 finishes.
                case StateID.DescendEnd:
                    switch (MyThink.BattleMode)
                    {
                        case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                            via.debug.errorLine("[" + ToString() + "]Old ThinkMode Seted !!");
                            break;
                        case Em3000Think.Mode.Em8000Scissors:
                            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SyncScissorsMotion, null);
                            break;
                    }
                    // Ends the action once motion layer 0 reports that it is finished, even if the
                    // sequence-end check above did not fire.
                    if (MyMotionManager.isMotionEnd(0))
                    {
                        isActionEnd = true;
                        IsAutoActionEnd = true;
                    }
                    break;

                default:
                    // Logs the tag and the layer 0 state name, with no other effect.
                    via.debug.errorLine("[Descend][registerProcess_Run]wrong case input in Switch ( getStateID( arg.TagHash)):\n" +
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
                // Leaving Start or Loop needs no cleanup, because the FSM goes on to the next
                // state.
                case StateID.DescendStart:
                case StateID.DescendLoop:
                    break;

                // The action is also marked ended on leaving End, so leaving it early still
                // finishes the action.
                case StateID.DescendEnd:
                    isActionEnd = true;
                    IsAutoActionEnd = true;

                    // In Scissors mode nothing more happens on exit; only the deprecated mode logs
                    // an error.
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
                    // An unknown tag on exit is only logged, and no end flag is set.
                    via.debug.errorLine("[Descend][registerProcess_Exit]wrong case input in Switch ( getStateID( arg.TagHash)):\n" +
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
            // Tags are compared one at a time against the three static hashes.
            if (Tag.Em8000DescendStart == tag)
            {
                return StateID.DescendStart;
            }

            if (Tag.Em8000DescendLoop == tag)
            {
                return StateID.DescendLoop;
            }

            if (Tag.Em8000DescendEnd == tag)
            {
                return StateID.DescendEnd;
            }

            // Any other tag, including one from another action, gives INVALID.
            return StateID.INVALID;
        }
    }
}
