using via;
using app;
using app.Em3000;
using app.Em3000.Action;

namespace app.Em8000.Action
{
	/// <summary>
	/// Appear by taking up the scissors: plays the AppearGetScissors motion once and ends with its
	/// sequence; only damage and death may cut in.
	/// </summary>
	public class Em8000AppearGetScissors : Em8000ActionBase
	{
		public override int ID{get{return (int)app.Em3000.Action.ActionNo.Em8000_AppearGetScissors;}}

		public override bool isPermitToNext(ActionCode next){
			switch((ActionNo)next.No){
			case ActionNo.Em8000_Damage:	return(true);
			case ActionNo.Em8000_Dead:		return(true);
			}
			return(isActionEnd);
		}

		public override bool request(ActionCode actionCode){
			RequestParam.TagHash		= Em3000ActionTag.AppearGetScissors;
			RequestParam.CommandID		= commandID;
			RequestParam.RotateSpeed	= 0.0f;

			return(requestAction());
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param){
			param.Hashes.Add(Em3000ActionTag.AppearGetScissors);
			DictTagSequenceEndType.Add(Em3000ActionTag.AppearGetScissors, Em8000ActionBase.SequenceEndType.ActionEnd);

			param.Run = process_Run;
		}

		private void process_Run(MotionDelegate.HandlerArg arg){
			if(MyStatus != null && MyStatus.isSeqEnd == true){
				if(getSequenceEndType(arg.TagHash) == SequenceEndType.ActionEnd){
					isActionEnd = true;
				}
			}
		}
	}
}
