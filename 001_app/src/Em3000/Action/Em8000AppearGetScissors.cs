using app.Em3000;
using app.Em3000.Action;

namespace app.Em8000.Action
{
	/// <summary>
	/// Appearance of the scissors form, picking up the scissors: one motion, and the action ends
	/// when its sequence ends.
	/// </summary>
	public class Em8000AppearGetScissors : Em8000ActionBase
	{
		public override int ID { get { return (int)ActionNo.Em8000_AppearGetScissors; } }

		public override bool request(ActionCode actionCode)
		{
			RequestParam.TagHash = Em3000ActionTag.AppearGetScissors;
			RequestParam.CommandID = commandID;
			RequestParam.RotateSpeed = 200.0f;
			return requestAction();
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			base.registerProcess(param);
			param.Hashes.Add(Em3000ActionTag.AppearGetScissors);
			DictTagSequenceEndType.Add(Em3000ActionTag.AppearGetScissors, Em8000ActionBase.SequenceEndType.ActionEnd);

			param.Run = (MotionDelegate.HandlerArg arg) =>
			{
				if (MyStatus != null && MyStatus.isSeqEnd && getSequenceEndType(arg.TagHash) == SequenceEndType.ActionEnd)
				{
					isActionEnd = true;
				}
			};
		}
	}
}
