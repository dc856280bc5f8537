/*
 * Em8000 walk, built on the Em3000 Move action. request validates the setup once, skipping the
 * weapon check in Hand and Axe modes, then asks for the WalkNormalC3B2Final motion. While in the
 * common loop, the run handler adjusts MoveSpeed using rates from the directive, clamps it between
 * SlowMax and FastMax, pushes it to the motion FSM, and swaps look-at joints when the pillar-zone
 * status changes. On every frame it also updates move and body direction and syncs the scissors in
 * scissors mode, and a timer posts random messages at the directive's frequency.
 */
using System;
using app.Command;
using app.Em3000;
using app.Em3000.Action;


namespace app
{
namespace Em8000.Action
{

    public class Em8000Walk : app.Em3000.Action.Move
    {
        public enum Type
        {
            Normal  = 0,
            ArmLost = 1,
        }

        /// <summary>
        /// getWalkType returns only Normal or Fast. Any other value would hit the error branch in
        /// registerProcess_Run.
        /// </summary>
        private enum WalkType
        {
            INVALID = -1,

            None = 0,
            Normal = 1,
            Fast = 2,
            Slow = 3,

            // ------------
            SUM = 4,
        }

        private bool MyIsSetup;
        /// <summary>
        /// Last seen pillar-zone flag, seeded on enter, so updateLookAtJointInfo reacts only to
        /// changes.
        /// </summary>
        private bool MyIsInAroundPillarZoneOld;
        private TinyTimer MyMessageTimer = new TinyTimer();

        /// <summary>
        /// Joint list given to the look-at controller while the owner is inside the pillar zone.
        /// </summary>
        private static readonly System.Collections.Generic.List<LookAt.JointInfo> JointInfoList = new System.Collections.Generic.List<LookAt.JointInfo>()
        {
            new LookAt.JointInfo( "Chest", 0.75f),
        };

        public override int ID
        {
            get
            {
                return (int) app.Em3000.Action.ActionNo.Em8000_Walk;
            }
        }

        public override uint commandID
        {
            get
            {
                return Command.Em3000CommandID.Em8000Walk;
            }
        }

        /// <summary>
        /// Any action may interrupt walking.
        /// </summary>
        public override bool isPermitToNext( ActionCode next)
        {
            return true;

        }

        public override void setup( via.GameObject owner, CommandActionController actionController)
        {
            base.setup( owner, actionController);
            MyMessageTimer.set( MyThink.Em8000BattleDirective.BattleScissors.MessageParameter.FrequenceTimeMoveMessage, false, TinyTimer.Mode.Up);

        }

        /// <summary>
        /// setupOverride is retried on each request until it succeeds. Returns false while it
        /// fails.
        /// </summary>
        public override bool request( ActionCode actionCode)
        {
            if( ! MyIsSetup)
            {
                MyIsSetup = setupOverride();
            }

            if( ! MyIsSetup)
            {
                return false;
            }
			// Both Type values request this same tag. Em8000WalkArmLost is registered for handlers
			// but is not requested here.
			return requestWalkAction(  Em3000ActionTag.WalkNormalC3B2Final);
        }

        public override void start( ActionCode actionCode)
        {
            base.start( actionCode);
        }

        public override void registerProcess( MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add( app.Em3000ActionTag.WalkNormalC3B2Final);
            param.Hashes.Add( app.Em3000ActionTag.Em8000WalkArmLost);

            param.Enter    = new MotionDelegate.CourseHandler( registerProcess_Enter);
            param.Run      = new MotionDelegate.CourseHandler( registerProcess_Run);
            param.Exit     = new MotionDelegate.CourseHandler( registerProcess_Exit);
        }

        public override void end()
        {
            base.end();
            IsAutoActionEnd = true;
            isActionEnd = true;
        }

        private void registerProcess_Enter( MotionDelegate.HandlerArg arg)
        {
            switch(MyThink.BattleMode)
            {
                case app.Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                    via.debug.errorLine( "[" + ToString() + "]Old ThinkMode Seted !!");
                    break;
                case app.Em3000Think.Mode.Em8000Scissors:
                    MyAction.Em8000HandIKController.setActivation( app.Em3000.IK.Em8000HandIKController.Type.Left, true, -1f);
                    break;
            }
            // Seeds the previous pillar-zone state so the first run frame does not count as a
            // change.
            MyIsInAroundPillarZoneOld = MyAction.Em8000ActionStatus.IsInAroundPillarZone;
        }

        private void registerProcess_Run( MotionDelegate.HandlerArg arg)
        {
            if( MyMessageTimer.checkUpdate( true))
            {
                // Posts a random message, with argument 2u, each time the message timer's
                // checkUpdate returns true.
                MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SetRandomMessageFromTag, 2u);
            }

            // Speed and look-at are updated only while the common loop plays. Direction and
            // scissors sync below run on every frame.
            if( MyAction.mySmoothAnim.isInCommonLoop)
            {
                switch( getWalkType())
                {
                    case WalkType.Normal:
                        // Normal: raises speed by UpPerSec times frame time while it is negative
                        // and at or above SlowMax, and lowers it by DownPerSec times frame time
                        // while it is positive and at or below FastMax. For example, 0.5 with a
                        // rate of 1 per second at 0.016 s becomes 0.484.
                        if( MyAction.MoveSpeed >= MyThink.Em8000BattleDirective.BattleScissors.MoveParameter.MoveSpeedSlowMax && MyAction.MoveSpeed < 0.0f)
                        {
                            MyAction.MoveSpeed += MyThink.Em8000BattleDirective.BattleScissors.MoveParameter.MoveSpeedUpPerSec * via.Application.ElapsedSecond;
                        }
                        else if( MyAction.MoveSpeed <= MyThink.Em8000BattleDirective.BattleScissors.MoveParameter.MoveSpeedFastMax && MyAction.MoveSpeed > 0.0f)
                        {
                            MyAction.MoveSpeed -= MyThink.Em8000BattleDirective.BattleScissors.MoveParameter.MoveSpeedDownPerSec * via.Application.ElapsedSecond;
                        }
                        break;
                    case WalkType.Fast:
                        // Fast keeps raising speed each frame, and adjustMoveSpeed then caps it at
                        // FastMax.
                        MyAction.MoveSpeed += MyThink.Em8000BattleDirective.BattleScissors.MoveParameter.MoveSpeedUpPerSec * via.Application.ElapsedSecond;
                        break;
                    default:
                        via.debug.errorLine( "[Em3000Action_Chapter3Battle2Final_Move][Walk][registerProcess_Run]" + 
                                        "wrong input in switch( getWalkType())");
                        break;
                }

	            MyAction.MoveSpeed = adjustMoveSpeed(  MyAction.MoveSpeed);

	            MyMotionManager.setFloatToMotionFsmVariable( BasicAnimationController.Param.MoveSpeed, MyAction.MoveSpeed, 0, false);
	            updateLookAtJointInfo();
	        }
            
            

            updateMoveDirection( commandID, 100.0f);
            updateBodyDirection( CommonID.BodyDirection);

            switch(MyThink.BattleMode)
            {
                case app.Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                    via.debug.errorLine( "[" + ToString() + "]Old ThinkMode Seted !!");
                    break;
                case app.Em3000Think.Mode.Em8000Scissors:
                    MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SyncScissorsMotion, null);
                    break;
            }
        }

        /// <summary>
        /// Drops the pillar-zone joint list so it does not outlast the walk motion.
        /// </summary>
        private void registerProcess_Exit( MotionDelegate.HandlerArg arg)
        {
            ((Em3000LookAtController) MyAction.lookAtController).resetLookAtJointInfo();
        }

        /// <summary>
        /// Hand and Axe modes pass without a weapon. Every other mode needs EquipWeapon to be set.
        /// </summary>
        private bool setupOverride()
        {

            switch(MyThink.BattleMode)
            {
                case Em3000Think.Mode.Em8000Hand:
                case Em3000Think.Mode.Em8000Axe:
                    return true;

            }


	    	if( MyAction.EquipWeapon == null)
	    	{
	    		via.debug.errorLine( "[Em3000ACtion_Move][Em8000Walk][setup]Don't Equip Weapon !!");
	    		return false;
			}
			return true;
        }

        private WalkType getWalkType()
        {
            if( MyStatus.IsAnger)                                   
            {
                return WalkType.Fast;
            }
            return WalkType.Normal;
        }

        /// <summary>
        /// Clamps speed into the range from SlowMax to FastMax. With SlowMax -1 and FastMax 2, -3
        /// becomes -1, 5 becomes 2, and 1 stays 1.
        /// </summary>
        private float adjustMoveSpeed( float speed)
        {
        	if( MyThink.Em8000BattleDirective.BattleScissors.MoveParameter.MoveSpeedSlowMax > speed)
        	{
        		return MyThink.Em8000BattleDirective.BattleScissors.MoveParameter.MoveSpeedSlowMax;
			}
        	if( MyThink.Em8000BattleDirective.BattleScissors.MoveParameter.MoveSpeedFastMax < speed)
        	{
        		return MyThink.Em8000BattleDirective.BattleScissors.MoveParameter.MoveSpeedFastMax;
			}
			return speed;
        }

        private void updateTransienceOverride()
        {
        }

        /// <summary>
        /// On entering the pillar zone, applies JointInfoList. On leaving, restores the default
        /// joints. It then records the current state for the next comparison.
        /// </summary>
        private void updateLookAtJointInfo()
        {
            if( MyIsInAroundPillarZoneOld != MyAction.Em8000ActionStatus.IsInAroundPillarZone)
            {
                if( MyAction.Em8000ActionStatus.IsInAroundPillarZone)
                {
                    ((Em3000LookAtController) MyAction.lookAtController).setLookAtJointInfo( JointInfoList);
                }
                else
                {
                    ((Em3000LookAtController) MyAction.lookAtController).resetLookAtJointInfo();
                }
            }
            MyIsInAroundPillarZoneOld = MyAction.Em8000ActionStatus.IsInAroundPillarZone;
        }

    }
}
}
