/*
 * Drives a three-phase corpse-bag cutting action (Start, Loop, End), keyed by motion tag hashes.
 * request only succeeds when a grasp target exists. start caches that target and arms a loop
 * timer. The per-tag Enter and Run handlers registered in registerProcess step the bag's own
 * motion along with each phase. The Loop phase closes when the timer fires, which raises the
 * motion FSM end flag and breaks the bag. end then clears grasp state and, for an unbroken bag,
 * requests its cutting-end motion.
 */
using System.Collections.Generic;
using via;
using via.hid;
using via.timeline;
using via.motion;
using app;
using app.Em3000;
using app.Em3000.Action;
using app.Em3000.IK;

namespace app.Em8000.Action
{
	public class Em8000CuttingCorpsebag : Em8000ActionBase
	{
		/// <summary>
		/// Motion tag hashes for the three phases; registerProcess subscribes to exactly these, and
		/// DictTagState maps them to State.
		/// </summary>
		private class Tag{
			public static readonly uint Start	= MotionDelegate.makeHash("Em8000CuttingCorpsebagStart");
			public static readonly uint Loop	= MotionDelegate.makeHash("Em8000CuttingCorpsebagLoop");
			public static readonly uint End		= MotionDelegate.makeHash("Em8000CuttingCorpsebagEnd");
		}
		
		/// <summary>
		/// INVALID is never a key in DictTagState; it is the fallback for an unrecognised tag,
		/// which both handlers log as an error.
		/// </summary>
		private enum State{
			Start,
			Loop,
			End,
		
			INVALID,
		}
		private static readonly Dictionary<uint, State> DictTagState = new Dictionary<uint, State>(){
			{Tag.Start,		State.Start},
			{Tag.Loop,		State.Loop},
			{Tag.End,		State.End},
		};
		//--------------------------------------------------
		// Private Members
		//--------------------------------------------------
		// internal.
		private SequenceTrackObject.Em8000Track Track = new SequenceTrackObject.Em8000Track();
		/// <summary>
		/// Armed in start with the loop duration and polled only while the Loop tag runs.
		/// </summary>
		private TinyTimer LoopTimer = new TinyTimer();
		
		// param.
		private Em8000Corpsebag MyGraspTarget = null;
		
		//--------------------------------------------------
		// override Methods
		//--------------------------------------------------
		public override int ID{get{return (int)app.Em3000.Action.ActionNo.Em8000_CuttingCorpsebag;}}
		
		/// <summary>
		/// Dead, Damage and KneeDown may always interrupt cutting; any other next action is left to
		/// the base rule.
		/// </summary>
		public override bool isPermitToNext(ActionCode next){
			switch((ActionNo)next.No){
			case ActionNo.Em8000_Dead:		return(true);
			case ActionNo.Em8000_Damage:	return(true);
			case ActionNo.Em8000_KneeDown:	return(true);
			default:						return(base.isPermitToNext(next));
			}
		}
		
		// execute.
		public override bool request(ActionCode actionCode){
			// Both checks are needed because start reads GraspTarget from this status without
			// checking for null.
			if(MyAction.Em8000ActionStatus == null){return(false);}
			if(MyAction.Em8000ActionStatus.GraspTarget == null){return(false);}
			
			RequestParam.TagHash		= Em3000ActionTag.Em8000CuttingCorpsebag;
			RequestParam.CommandID		= commandID;
			RequestParam.RotateSpeed	= 10.0f;
			
			return(requestAction());
		}
		
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param){
			base.registerProcess(param);
			
			param.Hashes.Add(Tag.Start);
			param.Hashes.Add(Tag.Loop);
			param.Hashes.Add(Tag.End);
			
			// Start and Loop hand off to the following state when their sequence ends; only End's
			// sequence end finishes the action in process_Run.
			DictTagSequenceEndType.Add(Tag.Start,	Em8000ActionBase.SequenceEndType.NextState);
			DictTagSequenceEndType.Add(Tag.Loop,	Em8000ActionBase.SequenceEndType.NextState);
			DictTagSequenceEndType.Add(Tag.End,		Em8000ActionBase.SequenceEndType.ActionEnd);
			
			param.Enter		= process_Enter;
			param.Run		= process_Run;
		}
		
		public override void setup(GameObject owner, CommandActionController actionController){
			base.setup(owner, actionController);
		}
		
		public override void start(ActionCode actionCode){
			base.start(actionCode);
			
			// Auto end is turned off so the action finishes only when process_Run sets
			// isActionEnd; end turns it back on.
			IsAutoActionEnd	= false;
			LoopTimer.reset();
			
			MyAction.Em8000HandIKController.setActivation(Em8000HandIKController.Type.Left, false, -1.0f);
			// The loop length comes from the battle directive's parameters when one exists,
			// otherwise 3.0.
			LoopTimer.set((MyThink.Em8000BattleDirective != null) ? MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.CuttingCorpsebagLoopTime : 3.0f);
			
			// Cached so that end and the handlers keep addressing the same bag as this reference.
			MyGraspTarget = MyAction.Em8000ActionStatus.GraspTarget;
		}
		
		public override void end(){
			base.end();
			
			IsAutoActionEnd	= true;
			
			MyAction.Em8000ActionStatus.IsGraspAble = false;
			
			// A bag that already broke in the Loop phase is left alone. An intact one, for example
			// when Damage interrupts mid-loop, is sent to its cutting-end motion before the
			// reference is dropped.
			if(MyGraspTarget != null && MyGraspTarget.IsBreak == false){
				MyGraspTarget.requestMotion(Em8000Corpsebag.MotionArg.CuttingEnd, false);
			}
			
			MyGraspTarget = null;
		}
		
		public void process_Enter(MotionDelegate.HandlerArg arg){
			// Unknown tags fall to INVALID through the ContainsKey check, so the dictionary
			// indexer is never called with a missing key and cannot throw.
			switch(DictTagState.ContainsKey(arg.TagHash) ? DictTagState[arg.TagHash] : State.INVALID){
			case State.Start:
				if(MyGraspTarget != null){
					MyGraspTarget.requestMotion(Em8000Corpsebag.MotionArg.CuttingStart, false);
					// Freezing the bag and turning toward it happen once, on entering Start, and
					// only when a target is cached.
					MyGraspTarget.setFreeze(true);
					process_Enter_InitProgramableTurn();
				}
				MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SyncScissorsMotionByTag, 5u);
				break;
			case State.Loop:
				if(MyGraspTarget != null){
					MyGraspTarget.requestMotion(Em8000Corpsebag.MotionArg.CuttingLoop, false);
				}
				MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SyncScissorsMotionByTag, 6u);
				break;
			case State.End:
				if(MyGraspTarget != null){
					MyGraspTarget.requestMotion(Em8000Corpsebag.MotionArg.CuttingEnd, false);
				}
				MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SyncScissorsMotionByTag, 7u);
				break;
			default:
				debug.errorLine("["+GetType().ToString()+"]wrong case input !!");
				break;
			}
		}
		
		public void process_Enter_InitProgramableTurn(){
			if(MyGraspTarget == null){return;}
			
			// Horizontal direction from the scissors sensor root to the bag marker: y is zeroed
			// before normalising so the turn stays about the vertical axis.
			vec3 from	= MyGraspTarget.MarkerPos - MyAction.WpScissors.SensorRootPos;
			from.y		= 0.0f;
			from		= MathEx.normalize(from);
			// Turns from the current rotation to the current rotation composed with the arc from
			// the forward axis to that direction, passing 0.2 as the last argument.
			MyAction.startProgramableTurn(MyThink.GameObject.Transform.Rotation, (MyThink.GameObject.Transform.Rotation * quaternion.makeRotationArc(MyThink.GameObject.Transform.AxisZ, from)), 0.2f);
		}
		
		public void process_Run(MotionDelegate.HandlerArg arg){
			if(MyStatus != null){
				// Only tags mapped to ActionEnd (here End) finish the action when their sequence
				// ends; NextState tags fall through.
				if(MyStatus.isSeqEnd == true){
					switch(getSequenceEndType(arg.TagHash)){
					case SequenceEndType.ActionEnd:
					isActionEnd = true;
					break;
					}
				}
			}
			
			switch(DictTagState.ContainsKey(arg.TagHash) ? DictTagState[arg.TagHash] : State.INVALID){
			case State.Start:
				break;
			case State.Loop:
				// When checkUpdate reports true, bEnd is raised on the motion FSM and the bag is
				// told to break in the same frame.
				if(LoopTimer.checkUpdate() == true){
					MyAction.myMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEnd, true, 0, false);
					
					if(MyGraspTarget != null){
						MyGraspTarget.requestBreakBag();
					}
				}
				break;
			case State.End:
				// This is a second exit besides the sequence-end check: the action also ends once
				// isMotionEnd(0) holds.
				if(MyAction. myMotionManager.isMotionEnd(0)){
					isActionEnd = true;
				}
				break;
			default:
				debug.errorLine("["+GetType().ToString()+"]wrong case input !!");
				break;
			}
		}
	}
}
