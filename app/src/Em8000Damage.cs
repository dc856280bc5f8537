/*
 * Runs the Em8000 damage reaction as a command action. request turns the damage Type into a motion
 * tag and asks for that action, start clears the per-hit state, and the handlers wired in
 * registerProcess drive the motion frame by frame. When a damage motion is entered, the code syncs
 * the scissors motion, sets left-hand IK and forgets the pending damage. On each later frame it
 * ends the action at sequence end, copies the damage-cancel window from the highest-weight Em8000
 * sequence track, and plans one stagger turn per action whose progress follows the track's stagger
 * ratio. The flags it writes sit on MyAction.Em8000ActionStatus, where isPermitToNext reads them
 * back.
 */
using System;
using via.render;

namespace app
{
namespace Em8000.Action
{
    /// <summary>
    /// One instance serves every hit, so request and start reset the per-hit fields instead of
    /// relying on construction.
    /// </summary>
    public class Em8000Damage : Em8000ActionBase
    {
        public class Tag
        {
            
        }

        /// <summary>
        /// Each value from MHeadF to MidLegRC32F maps to a motion tag of the same name in request.
        /// INVALID, NoDamage and SUM have no case there, so request logs an error and returns false
        /// for them.
        /// </summary>
        public enum Type
        {
            INVALID         = -1,
            
            NoDamage        = 0,

            MHeadF          = 1,
            MHeadB          = 2,
            MHeadR          = 3,
            MHeadL          = 4,
            
            MBodyF          = 5,
            MBodyB          = 6,
            MBodyR          = 7,
            MBodyL          = 8,

            MidLegLC32F     = 9,
            MidLegRC32F     = 10,

            // --------------
            SUM             = 11,
        }

        /// <summary>
        /// Result of the getDirection helpers. None is returned when no quadrant test matches.
        /// </summary>
        private enum Direction
        {
            INVALID = -1,

            None    = 0,
            Front   = 1,
            Back    = 2,
            Left    = 3,
            Right   = 4,

            // -----------
            SUM     = 5,
        }

        /// <summary>
        /// getDownState returns NoDelegateProcess for each of the ten registered damage tags and
        /// None for any other tag. None reaches the error branch in processEnter and processRun.
        /// </summary>
        private enum DownState
        {
            INVALID = -1,

            None    = 0,
            NoDelegateProcess = 1,

            // --------------
            SUM     = 2,
        }

        /// <summary>
        /// Caches a successful weapon check from setup(). Until it becomes true, every request
        /// repeats the check.
        /// </summary>
        private bool MyIsSetup;
        /// <summary>
        /// Set true for each Type that request accepts. It chooses SyncScissorsMotion over
        /// SetScissorsIdleMotion on enter and gates the per-frame scissors sync.
        /// </summary>
        private bool MyIsWeaponMotion;
        /// <summary>
        /// Cleared in start and set by checkIsStagger once a set track has been seen, so the
        /// stagger turn is planned at most once per action.
        /// </summary>
        private bool MyIsAlreadyCheckStagger;
        /// <summary>
        /// Forced true in each request. processEnter_Setup uses it to choose between enabling and
        /// disabling left-hand IK in scissors mode.
        /// </summary>
        private bool MyIsConstraintLeftHand = true;

        /// <summary>
        /// Stagger turn size in radians, converted in setup from the directive's DamageStaggerAngle
        /// in degrees. For example, 30 degrees becomes about 0.524 rad.
        /// </summary>
        private float MyInterpolationRotationAngleRad;
        /// <summary>
        /// Counts up toward the directive's DownTime. start and processEnter_Loop reset it.
        /// </summary>
        private TinyTimer MyDownTimer = new TinyTimer();
        /// <summary>
        /// Passed as the track object to doSomethingFromHighestWeightTrackObj. Each lambda reads
        /// the track object it receives.
        /// </summary>
        private SequenceTrackObject.Em8000Track MyTrack = new SequenceTrackObject.Em8000Track();
        private via.Quaternion MyInterpolationRotationStart = new via.Quaternion();
        private via.Quaternion MyInterpolationRotationTarget = new via.Quaternion();
        /// <summary>
        /// Cone in degrees for the front test in setupInterpolationRotation. A target inside this
        /// cone makes the turn side random.
        /// </summary>
        private static readonly float StaggerRandomAngleLimit = 30f;

        public override int ID
        {
            get
            {
                return (int) app.Em3000.Action.ActionNo.Em8000_Damage;
            }
        }

        public override uint commandID
        {
            get
            {
                return Command.Em3000CommandID.Em8000Damage;
            }
        }

        /// <summary>
        /// A new damage can't interrupt this one, and Wait and MoveAvoid always can. DownAttackF
        /// and DownAttackB need IsDownAttackAble, and DamageCancelBlow needs an open cancel window.
        /// Other attack types are refused, and every remaining action defers to the base rule.
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
            switch( (app.Em3000.Action.ActionNo) next.No)
            {
                case app.Em3000.Action.ActionNo.Em8000_Damage:
                    return false;

                case app.Em3000.Action.ActionNo.Em8000_Attack:
                    switch( (Em8000Attack.Type) next.Type)
                    {
                        case Em8000Attack.Type.DownAttackF: 
                        case Em8000Attack.Type.DownAttackB: 
                            return MyAction.Em8000ActionStatus.IsDownAttackAble;

                        case Em8000Attack.Type.DamageCancelBlow:
                        {
                            // Stops one DamageCancelBlow from chaining into another.
                            // checkDamageCancelAble applies the same test when it writes the flag.
                            Em8000Attack homeAttack = MyAction.myCommandActionController.lastAction as Em8000Attack;
                            if( homeAttack != null && homeAttack.type == Em8000Attack.Type.DamageCancelBlow)
                            { 
                                return false;
                            }

                            return MyAction.Em8000ActionStatus.IsDamageCancelAttackAble;
                        }
                    }
                    return false;

                case app.Em3000.Action.ActionNo.Em8000_Wait:
                    return true;

                case app.Em3000.Action.ActionNo.Em8000_MoveAvoid:
                    return true;

                case app.Em3000.Action.ActionNo.Em8000_Hegure:
                case app.Em3000.Action.ActionNo.Em8000_Walk:
                    return base.isPermitToNext(next);
            }
            return base.isPermitToNext(next);
        }

        public override void setup(via.GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);
            MyDownTimer.set( MyThink.Em8000BattleDirective.Common.DownTime, false, TinyTimer.Mode.Up);
            // The degree-to-radian conversion is done once here, not on every stagger.
            MyInterpolationRotationAngleRad = via.math.deg2rad( MyThink.Em8000BattleDirective.Common.DamageStaggerAngle);

        }

        /// <summary>
        /// The weapon check runs lazily. The Type then picks the tag, and RequestParam is filled
        /// before requestAction. Returns false with no weapon equipped or with an unmapped Type.
        /// </summary>
        public override bool request(ActionCode actionCode)
        {
            if( ! MyIsSetup)
            {
                MyIsSetup = setup();
                if( ! MyIsSetup)
                {
                    return false;
                }
            }

            // These flags are reset before the switch so values from the previous hit don't carry
            // over.
            IsAutoActionEnd = true;
            MyIsConstraintLeftHand = true;
            MyIsWeaponMotion = false;
            
            // Only a placeholder: each accepted case overwrites it, and the default case returns
            // before it is used.
            uint tagHash = app.Em3000ActionTag.Idle;
            switch( (Type) actionCode.Type)
            {
                case Type.MHeadF:
                    tagHash = app.Em3000ActionTag.MHeadF;
                    MyIsWeaponMotion = true;
                    break;

                case Type.MHeadB:
                    tagHash = app.Em3000ActionTag.MHeadB;
                    MyIsWeaponMotion = true;
                    break;

                case Type.MHeadR:
                    tagHash = app.Em3000ActionTag.MHeadR;
                    MyIsWeaponMotion = true;
                    break;

                case Type.MHeadL:
                    tagHash = app.Em3000ActionTag.MHeadL;
                    MyIsWeaponMotion = true;
                    break;


                case Type.MBodyF:
                    tagHash = app.Em3000ActionTag.MBodyF;
                    MyIsWeaponMotion = true;
                    break;

                case Type.MBodyB:
                    tagHash = app.Em3000ActionTag.MBodyB;
                    MyIsWeaponMotion = true;
                    break;

                case Type.MBodyR:
                    tagHash = app.Em3000ActionTag.MBodyR;
                    MyIsWeaponMotion = true;
                    break;

                case Type.MBodyL:
                    tagHash = app.Em3000ActionTag.MBodyL;
                    MyIsWeaponMotion = true;
                    break;

                case Type.MidLegLC32F:
                    tagHash = app.Em3000ActionTag.MidLegLC32F;
                    MyIsWeaponMotion = true;
                    break;

                case Type.MidLegRC32F:
                    tagHash = app.Em3000ActionTag.MidLegRC32F;
                    MyIsWeaponMotion = true;
                    break;
                
                // INVALID, NoDamage, SUM and any out-of-range integer cast to Type land here.
                default:
                    via.debug.errorLine( "[Em3000ACtion_Chapter3Battle2Final][Chapter3Battle2FialDamage][request]" +
                                         "wrong case input in switch ( ActionCode.Type) !! : " + (Em8000Damage.Type) actionCode.Type);
                    return false;        
            }
            RequestParam.TagHash    = tagHash;
            RequestParam.CommandID  = commandID;
            // Every damage type uses the same fixed rotate speed.
            RequestParam.RotateSpeed = 200.0f;
            return requestAction();
        }



        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            MyDownTimer.reset();
            // Closes the cancel window so it reopens only when checkDamageCancelAble reads a track
            // during this damage.
            MyAction.Em8000ActionStatus.IsDamageCancelAttackAble = false;
            MyIsAlreadyCheckStagger = false;
            MyInterpolationRotationStart = new via.Quaternion();
            MyInterpolationRotationTarget = new via.Quaternion();
        }

        /// <summary>
        /// Routes all ten damage tags to the three handlers and marks each one ActionEnd, so
        /// processRun ends the action when the sequence finishes. The list must match the tags used
        /// in request, or those motions get no handlers.
        /// </summary>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add( app.Em3000ActionTag.MHeadF);
            param.Hashes.Add( app.Em3000ActionTag.MHeadB);
            param.Hashes.Add( app.Em3000ActionTag.MHeadR);
            param.Hashes.Add( app.Em3000ActionTag.MHeadL);

            param.Hashes.Add( app.Em3000ActionTag.MBodyF);
            param.Hashes.Add( app.Em3000ActionTag.MBodyB);
            param.Hashes.Add( app.Em3000ActionTag.MBodyR);
            param.Hashes.Add( app.Em3000ActionTag.MBodyL);

            param.Hashes.Add( app.Em3000ActionTag.MidLegLC32F);
            param.Hashes.Add( app.Em3000ActionTag.MidLegRC32F);

            DictTagSequenceEndType.Add( Em3000ActionTag.MHeadF, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add( Em3000ActionTag.MHeadB, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add( Em3000ActionTag.MHeadR, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add( Em3000ActionTag.MHeadL, SequenceEndType.ActionEnd);

            DictTagSequenceEndType.Add( Em3000ActionTag.MBodyF, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add( Em3000ActionTag.MBodyB, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add( Em3000ActionTag.MBodyR, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add( Em3000ActionTag.MBodyL, SequenceEndType.ActionEnd);

            DictTagSequenceEndType.Add( Em3000ActionTag.MidLegLC32F, SequenceEndType.ActionEnd);
            DictTagSequenceEndType.Add( Em3000ActionTag.MidLegRC32F, SequenceEndType.ActionEnd);

            param.Enter  = new MotionDelegate.CourseHandler( processEnter);
            param.Run    = new MotionDelegate.CourseHandler( processRun);
            param.Exit   = new MotionDelegate.CourseHandler( processExit);
        }


        /// <summary>
        /// Marks the damage as finished, withdraws down-attack permission and forgets the damage.
        /// In scissors mode it re-enables left-hand IK with 1.0f instead of the -1.0f used on
        /// enter. The routine call then resets the motion FSM variables.
        /// </summary>
        public override void end()
        {
            base.end();
            MyAction.IsDamageEnd = true;
            IsAutoActionEnd = true;
            MyAction.Em8000ActionStatus.IsDownAttackAble = false;
            MyAction.forgetDamage();
            switch(MyThink.BattleMode)
            {
                case app.Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                    via.debug.errorLine( "[" + ToString() + "]Old ThinkMode Seted !!");
                    break;
                case app.Em3000Think.Mode.Em8000Scissors:
                    MyAction.Em8000HandIKController.setActivation( app.Em3000.IK.Em8000HandIKController.Type.Left, true, 1.0f);
                    break;
            }

            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.ResetMotionFsmVariables, null);

        }

        private void processEnter( MotionDelegate.HandlerArg arg)
        {
            // Without an ObjectManager, enter does nothing: no scissors sync, no IK change and no
            // damage forgotten.
            if( SingletonBehavior<app.ObjectManager>.Instance == null)
            {
                return;
            }
            via.GameObject player = SingletonBehavior<app.ObjectManager>.Instance.getPlayer();

            if( MyIsWeaponMotion)
            {
                // Enter passes 0f to this routine, while processRun passes null.
                MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SyncScissorsMotion, 0f);
            }
            else
            {
                MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SetScissorsIdleMotion, null);
            }

            // Every registered tag resolves to NoDelegateProcess, so only an unregistered tag
            // reaches the default branch.
            switch( getDownState( arg))
            {
                case DownState.NoDelegateProcess:
                    processEnter_Setup();
                    break;

                default:
                    via.debug.errorLine( "[Em3000Action_Chapter3Battle2Final_Damage][processEnter]" + 
                                         "wrong case inpute in switch( getDownState( arg)) !!");
                    break;


            }


        }

        /// <summary>
        /// Resets the motion FSM variables and, in scissors mode, applies left-hand IK according to
        /// MyIsConstraintLeftHand. It then clears down-attack permission and forgets the damage
        /// that started this action.
        /// </summary>
        private  void processEnter_Setup()
        {
            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.ResetMotionFsmVariables, null);
            switch(MyThink.BattleMode)
            {
                case app.Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                    via.debug.errorLine( "[" + ToString() + "]Old ThinkMode Seted !!");
                    break;
                case app.Em3000Think.Mode.Em8000Scissors:
                    if( ! MyIsConstraintLeftHand)
                    {
                        MyAction.Em8000HandIKController.setActivation( app.Em3000.IK.Em8000HandIKController.Type.Left, false, -1.0f);
                    }
                    else
                    {
                        MyAction.Em8000HandIKController.setActivation( app.Em3000.IK.Em8000HandIKController.Type.Left, true, -1.0f);
                    }
                    break;
            }
		    MyAction.Em8000ActionStatus.IsDownAttackAble    = false;
		    MyAction.forgetDamage();
        }

        private void processEnter_Loop()
        {
            MyDownTimer.reset();
        }

        private void processEnter_End()
        {

        }

        private void processEnter_DamageEnd()
        {
        }




        /// <summary>
        /// Per-frame handler. It ends the action at sequence end, keeps the scissors motion synced
        /// and updates the cancel window. It then drives the stagger turn and checks that the tag
        /// is recognised.
        /// </summary>
        private void processRun( MotionDelegate.HandlerArg arg)
        {
            if( (MyStatus != null) && MyStatus.isSeqEnd )
            {
                switch( getSequenceEndType( arg.TagHash))
                {
                    case SequenceEndType.ActionEnd:
                        // ActionEnd finishes the action. NextState leaves it running so a
                        // following sequence can play.
                        isActionEnd = true;
                        break;
                    case SequenceEndType.NextState:
                        break;

                }
            }

            // When the ObjectManager is missing, the rest of the frame is skipped, including the
            // cancel and stagger updates. The sequence-end check above still runs.
            if( SingletonBehavior<app.ObjectManager>.Instance == null)
            {
                return;
            }
            switch(MyThink.BattleMode)
            {
                case app.Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                    via.debug.errorLine( "[" + ToString() + "]Old ThinkMode Seted !!");
                    break;
                case app.Em3000Think.Mode.Em8000Scissors:
                    if( MyIsWeaponMotion)
                    {
                        MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SyncScissorsMotion, null);
                    }
                    break;
            }

	        checkDamageCancelAble();

	        interpolationRotation( arg);

            switch( getDownState( arg))
            {
                case DownState.NoDelegateProcess:
                    break;


                default:
                    via.debug.errorLine( "[Em3000Action_Chapter3Battle2Final_Damage][processRun]" + 
                                         "wrong case inpute in switch( getDownState( arg)) !!");
                    break;


            }
        }

        private void processExit( MotionDelegate.HandlerArg arg)
        {
		    // Closes the cancel window when the motion exits, so a true value left over from this
		    // damage cannot admit a DamageCancelBlow later.
		    MyAction.Em8000ActionStatus.IsDamageCancelAttackAble = false;
        }

        /// <summary>
        /// Tests where the target's position lies relative to the owner's facing, trying 90-degree
        /// cones in the order front, back, left, right. The first match wins, and None is returned
        /// if none match.
        /// </summary>
        private Direction getDirection( via.GameObject target)
        {
        	Direction direction = Direction.None;

        	if( MathEx.isFrontDeg( Owner.Transform, target.Transform.Position, 90))
        	{
        		direction = Direction.Front;
			}
			else if( MathEx.isBackDeg( Owner.Transform, target.Transform.Position, 90))
			{
				direction = Direction.Back;
			}
			else if( MathEx.isLeftDeg( Owner.Transform, target.Transform.Position, 90))
			{
				direction = Direction.Left;
			}
			else if( MathEx.isRightDeg( Owner.Transform, target.Transform.Position, 90))
			{
				direction = Direction.Right;
			}
			return direction;
        }

        
        private Direction getDirectionFrontBack( via.GameObject target)
        {
        	Direction direction = Direction.None;

        	if( MathEx.isFrontDeg( target.Transform, target.Transform.Position, 180))
        	{
        		direction = Direction.Front;
			}
			else
			{
				direction = Direction.Back;
			}
			return direction;
        }

        private Direction getDirectionLeftRight( via.GameObject target)
        {
        	Direction direction = Direction.None;

        	if( MathEx.isLeftDeg( target.Transform, target.Transform.Position, 180))
        	{
        		direction = Direction.Left;
			}
			else
			{
				direction = Direction.Right;
			}
			return direction;
        }

        private DownState getDownState( MotionDelegate.HandlerArg arg)
        {
            DownState downState = DownState.None;
            if( app.Em3000ActionTag.MHeadF == arg.TagHash)
            {
                downState = DownState.NoDelegateProcess;
            }
            else if( app.Em3000ActionTag.MHeadB == arg.TagHash)
            {
                downState = DownState.NoDelegateProcess;
            }
            else if( app.Em3000ActionTag.MHeadR == arg.TagHash)
            {
                downState = DownState.NoDelegateProcess;
            }
            else if( app.Em3000ActionTag.MHeadL == arg.TagHash)
            {
                downState = DownState.NoDelegateProcess;
            }
            else if( app.Em3000ActionTag.MBodyF == arg.TagHash)
            {
                downState = DownState.NoDelegateProcess;
            }
            else if( app.Em3000ActionTag.MBodyB == arg.TagHash)
            {
                downState = DownState.NoDelegateProcess;
            }
            else if( app.Em3000ActionTag.MBodyR == arg.TagHash)
            {
                downState = DownState.NoDelegateProcess;
            }
            else if( app.Em3000ActionTag.MBodyL == arg.TagHash)
            {
                downState = DownState.NoDelegateProcess;
            }
            else if( app.Em3000ActionTag.MidLegLC32F == arg.TagHash)
            {
                downState = DownState.NoDelegateProcess;
            }
            else if( app.Em3000ActionTag.MidLegRC32F == arg.TagHash)
            {
                downState = DownState.NoDelegateProcess;
            }

            
            return downState;
        }


	    private bool hasDamage()
	    {
	    	return MyAction.hasDamage;
	    }

	    /// <summary>
	    /// Logs and returns false when no weapon is equipped. request then fails, and the next
	    /// request runs the check again.
	    /// </summary>
	    private bool setup()
	    {
	    	if( MyAction.EquipWeapon == null)
	    	{
	    		via.debug.errorLine( "[Em8000Action_Battle][Em8000Damage][setup]Don't Equip Weapon !!");
	    		return false;
			}
			return true;
	    }

	    /// <summary>
	    /// Applies the same left-hand IK choice as processEnter_Setup, without the FSM reset or
	    /// damage clearing.
	    /// </summary>
	    private void requestProcess_NoDelegateAction()
	    {
            switch(MyThink.BattleMode)
            {
                case app.Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                    via.debug.errorLine( "[" + ToString() + "]Old ThinkMode Seted !!");
                    break;
                case app.Em3000Think.Mode.Em8000Scissors:
                    if( ! MyIsConstraintLeftHand)
                    {
                        MyAction.Em8000HandIKController.setActivation( app.Em3000.IK.Em8000HandIKController.Type.Left, false, -1.0f);
                    }
                    else
                    {
                        MyAction.Em8000HandIKController.setActivation( app.Em3000.IK.Em8000HandIKController.Type.Left, true, -1.0f);
                    }
                    break;
            }

            
	    }

	    /// <summary>
	    /// Each frame, copies IsDamageCancelAttackAble from the highest-weight Em8000 track. The
	    /// flag is left unchanged while the track is unset, and forced false when the last action
	    /// was a DamageCancelBlow. Returns early if the sequence controller or status is null.
	    /// </summary>
	    private void checkDamageCancelAble()
	    {
        	if( MyAction.mySequenceController == null)
        	{
        		return;
    		}
    		if( MyAction.Em8000ActionStatus == null)
    		{
    			return;
			}
			MyAction.mySequenceController.doSomethingFromHighestWeightTrackObj<SequenceTrackObject.Em8000Track>(
				                                                    0, 
			                                                        MyTrack, 
			                                                        (SequenceTrackObject.Em8000Track obj) =>
			                                                        {
			                                                            if( ! obj.IsSet)
			                                                            {
			                                                                return;
			                                                            }
                                                                        Em8000Attack homeAttack = MyAction.myCommandActionController.lastAction as Em8000Attack;
			                                                            if( homeAttack != null && homeAttack.type == Em8000Attack.Type.DamageCancelBlow)
			                                                            { 
                                                                            MyAction.Em8000ActionStatus.IsDamageCancelAttackAble = false;
			                                                                return;
			                                                            }

        		                                                        MyAction.Em8000ActionStatus.IsDamageCancelAttackAble = obj.IsDamageCancelAttackAble;
        		                                                      }
			                                                     );
	    }




        /// <summary>
        /// First makes sure the stagger turn is planned, then feeds the track's stagger ratio to
        /// the programmable turn. A ratio is used only when IsDamageStagger is set and the ratio is
        /// not negative. For example, 1.3 is clamped to 1, while -0.2 is ignored and the turn keeps
        /// its last ratio.
        /// </summary>
        private void interpolationRotation( MotionDelegate.HandlerArg arg)
        {
            if( ! MyIsAlreadyCheckStagger)
            {
                checkIsStagger( arg);
            }

            // Nullable, so a frame with no usable ratio is told apart from a real ratio of 0.
            float? ratio = null;
	        MyAction.mySequenceController.doSomethingFromHighestWeightTrackObj<SequenceTrackObject.Em8000Track>(
				                                                    0, 
			                                                        MyTrack, 
			                                                        (SequenceTrackObject.Em8000Track obj) =>
			                                                        {
			                                                            if( ! obj.IsSet)
			                                                            {
			                                                                return;
			                                                            }
                                                                        if( ! obj.IsDamageStagger || obj.DamageStaggerRatio < 0f)
		                                                                {
		                                                                    return;
		                                                                }
			                                                            ratio = MathEx.clamp01( obj.DamageStaggerRatio);	
		                                                            }
			                                                     );
            if( ratio != null)
            {
                MyAction.updateProgramableTurnRatio( ratio.Value);

            }
            
        }

        /// <summary>
        /// Waits until the highest-weight track is set, then plans the turn once and latches the
        /// flag.
        /// </summary>
        private void checkIsStagger( MotionDelegate.HandlerArg arg)
        {
            if( MyIsAlreadyCheckStagger) 
            {
                return;
            }

            MyAction.mySequenceController.doSomethingFromHighestWeightTrackObj<SequenceTrackObject.Em8000Track>(
				                                                    0, 
			                                                        MyTrack, 
			                                                        (SequenceTrackObject.Em8000Track obj) =>
			                                                        {
			                                                            if( ! obj.IsSet)
			                                                            {
			                                                                return;
			                                                            }
                                                                        setupInterpolationRotation();
                                                                        // The flag is latched even when
                                                                        // setupInterpolationRotation returned early for lack
                                                                        // of a target, so that action gets no stagger turn.
                                                                        MyIsAlreadyCheckStagger = true;
		                                                            }
	                                                              );
        }

        /// <summary>
        /// Picks a signed stagger angle, rotates the current forward axis by that angle about world
        /// Y, and starts a programmable turn from the current rotation to the matching target
        /// rotation. It does nothing when there is no target.
        /// </summary>
        private void setupInterpolationRotation()
        {
            if( MyThink.Target == null)
            {
                return;
            }

            via.vec3 test = MyThink.GameObject.Transform.AxisZ;
            test.y = 0f;
            test = MathEx.normalize( test);

            float angle = 0f;


            if( MathEx.isFrontDeg( MyThink.GameObject.Transform, MyThink.Target.Transform.Position, StaggerRandomAngleLimit))
            {

                // Target inside the front cone: a roll of 0 turns by the positive angle, and any
                // other result turns by the negative one.
                angle = 
                    ( (Util.getRandI( 0, 1) == 0)
                        ?   MyInterpolationRotationAngleRad
                        :   - 1f * MyInterpolationRotationAngleRad
                    );
            }
            else
            {
                // Otherwise the sign of the angle between the two facing axes about Y picks the
                // side: zero or positive turns by the negative angle, negative turns by the
                // positive one.
                float angleToTarget = MathEx.angle( MyThink.GameObject.Transform.AxisZ, MyThink.Target.Transform.AxisZ, via.vec3.AxisY);
                if( angleToTarget >= 0f)
                {
                    angle = -1f * MyInterpolationRotationAngleRad;
                }
                else
                {
                    angle = MyInterpolationRotationAngleRad;
                }
            }

            test = via.vector.transform( MyThink.GameObject.Transform.AxisZ, via.quaternion.makeRotationAxis( via.vec3.AxisY, angle));
            
            MyInterpolationRotationStart    = MyThink.GameObject.Transform.Rotation;    
            // The target rotation is the start rotation composed with the arc that carries the
            // current forward onto the rotated forward. With a 0.524 rad angle, the forward swings
            // about 30 degrees about Y.
            MyInterpolationRotationTarget   = MyInterpolationRotationStart * via.quaternion.makeRotationArc( MyThink.GameObject.Transform.AxisZ, test); 
            MyAction.startProgramableTurn( MyInterpolationRotationStart, MyInterpolationRotationTarget, -1f);
        }
    }
}
}
