/*
 * Plays the Recover motion and holds Em8900 in it. request turns off automatic ending, the tag
 * handler marks the action ended once the motion's layer finishes, and isPermitToNext refuses
 * every next action until that flag is set.
 */
namespace app.Em8900.Action
{
	/// <summary>
	/// 復帰: cannot be interrupted until the motion nearly ends.
	/// </summary>
	public class Recover : EnemyCommandActionBase
	{
		public override int ID
		{
			get { return (int)ActionNo.Recover; }
		}

		public override bool isPermitToNext(ActionCode next)
		{
			return isActionEnd;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return this.requestMotionFsmState("Recover", Tag.Recover, 20.0f, false, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.Recover);
			param.Run = delegate (MotionDelegate.HandlerArg arg)
			{
				if (!isActionEnd && MotionMgr.isMotionEnd(arg.LayerIndex))
				{
					isActionEnd = true;
				}
			};
		}

		public class Tag
		{
			public static readonly uint Recover = MotionDelegate.makeHash("Recover");
		}
	}
}
