/*
 * Plays a single rest motion tag once per rest window. request refuses unless IsRestAble is set,
 * start clears that flag, and end resets the shared RestTimer. The action finishes when the tag's
 * sequence ends, and each Run call syncs the scissors motion and checks for a stretcher cancel.
 */
using via;
using via.hid;
using via.timeline;
using via.motion;
using app;
using app.Em3000;
using app.Em3000.Action;

namespace app.Em8000.Action
{
	public class Em8000Rest : Em8000ActionBase
	{
		//--------------------------------------------------
		// override Methods
		//--------------------------------------------------
		public override int ID{get{return (int)app.Em3000.Action.ActionNo.Em8000_Rest;}}
		
		/// <summary>
		/// Apart from the three interrupt actions, a transition is allowed only after the rest has
		/// finished; the base rule is not consulted.
		/// </summary>
		public override bool isPermitToNext(ActionCode next){
			switch((ActionNo)next.No){
			case ActionNo.Em8000_Damage:	return(true);
			case ActionNo.Em8000_Dead:		return(true);
			case ActionNo.Em8000_KneeDown:	return(true);
			}
			return(isActionEnd);
		}
		
		// execute.
		public override bool request(ActionCode actionCode){
			if(MyAction.Em8000ActionStatus.IsRestAble == false){return(false);}
			
			RequestParam.TagHash		= Em3000ActionTag.RestWarCry;
			RequestParam.CommandID		= commandID;
			RequestParam.RotateSpeed	= 60.0f;
			
			return(requestAction());
		}
		
		public override void start(ActionCode actionCode){
			base.start(actionCode);
			
			MyAction.Em8000ActionStatus.IsRestAble = false;
		}
		
		/// <summary>
		/// base.registerProcess is not called here; only RestWarCry is subscribed and no Enter
		/// handler is set.
		/// </summary>
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param){
			param.Hashes.Add(Em3000ActionTag.RestWarCry);
			DictTagSequenceEndType.Add(Em3000ActionTag.RestWarCry, Em8000ActionBase.SequenceEndType.ActionEnd);
			
			param.Run = process_Run;
		}
		
		public override void end(){
			base.end();
			
			MyAction.Em8000ActionStatus.RestTimer.reset();
		}
		
		private void process_Run(MotionDelegate.HandlerArg arg){
			if(MyStatus != null){
				if(MyStatus.isSeqEnd == true){
					switch(getSequenceEndType(arg.TagHash)){
					case SequenceEndType.ActionEnd:
					isActionEnd = true;
					break;
					}
				}
			}
			
			// Runs on every Run call, after the end check, so the sync still happens on the frame
			// the action finishes.
			MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.SyncScissorsMotionByTag, 4u);
			
			checkCancelByStretcher();
		}
	}
}
