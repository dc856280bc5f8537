/*
 * Runs a three-phase engine-stop action (Start, Loop, End) that waits, repairs the scissors
 * engine, then waits again before leaving the loop. start arms LoopTimer for the before-repair
 * wait and clears IsAfterLoop. During Loop, a timer expiry repairs the engine unless the player's
 * leg is cut, then re-arms the timer for the after-repair wait; the next expiry raises the motion
 * FSM bEnd flag. end restores left-hand IK and repairs the engine if it is still stopped, so an
 * interrupted action does not leave it stopped.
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
	public class Em8000EngineStop : Em8000ActionBase
	{
		private class Tag{
			public static readonly uint Start	= MotionDelegate.makeHash("Em8000EngineStopStart");
			public static readonly uint Loop	= MotionDelegate.makeHash("Em8000EngineStopLoop");
			public static readonly uint End		= MotionDelegate.makeHash("Em8000EngineStopEnd");
		}
		
		private enum State{
			Start,
			Loop,
			End,
		
			INVALID,
		}
		private static readonly Dictionary<uint, State> DictTagState = new Dictionary<uint, State>(){
			{Tag.Start,		State.Start},
			{Tag.Loop,	State.Loop},
			{Tag.End,		State.End},
		};
		
		//--------------------------------------------------
		// Private Members
		//--------------------------------------------------
		// internal.
		private SequenceTrackObject.Em8000Track Track = new SequenceTrackObject.Em8000Track();
		/// <summary>
		/// Reused for both waits; its duration is set again when IsAfterLoop flips.
		/// </summary>
		private TinyTimer LoopTimer = new TinyTimer();
		/// <summary>
		/// False while waiting to repair; true after the repair, while waiting to leave the loop.
		/// </summary>
		private bool IsAfterLoop = false;
		
		//--------------------------------------------------
		// override Methods
		//--------------------------------------------------
		public override int ID{get{return (int)app.Em3000.Action.ActionNo.Em8000_EngineStop;}}
		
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
			RequestParam.TagHash		= Em3000ActionTag.Em8000EngineStop;
			RequestParam.CommandID		= commandID;
			RequestParam.RotateSpeed	= 10.0f;
			
			return(requestAction());
		}
		
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param){
			base.registerProcess(param);
			
			param.Hashes.Add(Tag.Start);
			param.Hashes.Add(Tag.Loop);
			param.Hashes.Add(Tag.End);
			
			// Start and Loop pass on to the next state when their sequence ends; End's sequence
			// end completes the action.
			DictTagSequenceEndType.Add(Tag.Start,	Em8000ActionBase.SequenceEndType.NextState);
			DictTagSequenceEndType.Add(Tag.Loop,	Em8000ActionBase.SequenceEndType.NextState);
			DictTagSequenceEndType.Add(Tag.End,		Em8000ActionBase.SequenceEndType.ActionEnd);
			
			param.Enter		= process_Enter;
			param.Run		= process_Run;
		}
		
		public override void start(ActionCode actionCode){
			base.start(actionCode);
			
			IsAutoActionEnd	= false;
			LoopTimer.reset();
			
			MyAction.Em8000HandIKController.setActivation(Em8000HandIKController.Type.Left, false, -1.0f);
			// Before-repair wait: the directive parameter when a battle directive exists,
			// otherwise 5.0.
			LoopTimer.set((MyThink.Em8000BattleDirective != null) ? MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.ScissorsEngineStopBeforeLoopTime : 5.0f);
			IsAfterLoop		= false;
		}
		
		public override void end(){
			base.end();
			
			IsAutoActionEnd	= true;
			
			// Re-enables the left-hand IK that start turned off.
			MyAction.Em8000HandIKController.setActivation(Em8000HandIKController.Type.Left, true, -1.0f);
			
			// Covers an action interrupted, for example by Damage, before the Loop phase repaired
			// the engine.
			if(MyAction.WpScissors != null && MyAction.WpScissors.IsEngineStop){
				MyAction.WpScissors.repairEngine();
			}
		}
		
		public void process_Enter(MotionDelegate.HandlerArg arg){
			// Every phase tag, including unrecognised ones, triggers the same scissors sync
			// routine.
			MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SyncScissorsMotion, null);
		}
		
		public void process_Run(MotionDelegate.HandlerArg arg){
			if(MyStatus != null){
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
				if(LoopTimer.checkUpdate() == true){
					if(IsAfterLoop == false){
						// While the player's leg is cut, the repair is withheld and IsAfterLoop
						// stays false, so the repair is tried again on a later true from
						// checkUpdate.
						if(PlayerStatus == null || PlayerStatus.isLegCut != true){
							MyAction.WpScissors.repairEngine();
							
							IsAfterLoop = true;
							// Worked case with defaults and no leg cut: a 5.0 wait before the
							// repair, then a 1.0 wait after it before bEnd is raised.
							LoopTimer.set((MyThink.Em8000BattleDirective != null) ? MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.ScissorsEngineStopAfterLoopTime : 1.0f);
						}
					}
					else{
						MyAction. myMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bEnd, true, 0, false);
					}
				}
				// Checked on every Loop update, whatever the timer state.
				checkCancelByStretcher();
				break;
			case State.End:
				// Ends the action once isMotionEnd(0) holds, in addition to the sequence-end check
				// above.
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
