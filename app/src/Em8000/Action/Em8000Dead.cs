using via;
using app;
using app.Em3000;
using app.Em3000.Action;

namespace app.Em8000.Action
{
	/// <summary>
	/// Death of the scissors form: standing, or from the knee-down with the broken leg. The motion
	/// runs through its Start and End (LegBreakStart and LegBreakEnd) parts; when the end part's
	/// motion is over the death is finished. Nothing follows it.
	/// </summary>
	public class Em8000Dead : Em8000ActionBase
	{
		public enum Type
		{
			Stand,
			KneeDown,
		}

		public class Tag
		{
			public static readonly uint Start			= MotionDelegate.makeHash("DeadStart");
			public static readonly uint End				= MotionDelegate.makeHash("DeadEnd");
			public static readonly uint LegBreakStart	= MotionDelegate.makeHash("DeadLegBreakStart");
			public static readonly uint LegBreakEnd		= MotionDelegate.makeHash("DeadLegBreakEnd");
		}

		public override int ID{get{return (int)app.Em3000.Action.ActionNo.Em8000_Dead;}}

		public override bool isPermitToNext(ActionCode next){
			return(false);
		}

		public override bool request(ActionCode actionCode){
			isActionEnd		= false;
			IsAutoActionEnd	= false;

			RequestParam.TagHash		= actionCode.Type == (int)Type.KneeDown ? Em3000ActionTag.DeadScissorsLegBreak : Em3000ActionTag.DeadScissors;
			RequestParam.CommandID		= commandID;
			RequestParam.RotateSpeed	= 0.0f;

			return(requestAction());
		}

		public override void start(ActionCode actionCode){
			base.start(actionCode);
			MyAction.Em8000ActionStatus.IsDead = true;
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param){
			param.Hashes.Add(Em3000ActionTag.DeadScissors);
			param.Hashes.Add(Em3000ActionTag.DeadScissorsLegBreak);
			param.Hashes.Add(Tag.Start);
			param.Hashes.Add(Tag.End);
			param.Hashes.Add(Tag.LegBreakStart);
			param.Hashes.Add(Tag.LegBreakEnd);

			param.Run = process_Run;
		}

		private void process_Run(MotionDelegate.HandlerArg arg){
			if(isActionEnd){
				return;
			}
			bool isEndPart = arg.TagHash == Tag.End || arg.TagHash == Tag.LegBreakEnd;
			if(isEndPart && MotionMgr.isMotionEnd(arg.LayerIndex)){
				MyAction.finishDead();
				isActionEnd = true;
			}
		}
	}
}
