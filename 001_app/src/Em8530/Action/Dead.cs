namespace app.Em8530.Action
{
	/// <summary>
	/// 死亡: plays once; at the motion end the death is finished (finishDead), and no action follows.
	/// </summary>
	public class Dead : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.Dead; }
		}

		public override bool isPermitToNext(ActionCode next)
		{
			return false;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return this.requestMotionFsmState("Dead", Tag.Dead, 20.0f, false, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.Dead);
			param.Run = delegate (MotionDelegate.HandlerArg arg)
			{
				if (!isActionEnd && MotionMgr.isMotionEnd(arg.LayerIndex))
				{
					enemyActionController.finishDead();
					isActionEnd = true;
				}
			};
		}

		public class Tag
		{
			public static readonly uint Dead = MotionDelegate.makeHash("Dead");
		}
	}
}
