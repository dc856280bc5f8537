namespace app
{
	/// <summary>
	/// 待機 of the families whose actions play the motion FSM state of their name (Em8500 … Em8900):
	/// a looping state that stays until another action takes over. Each family's Idle gives its ID.
	/// </summary>
	public abstract class EnemyMotionStateIdle : EnemyCommandActionBase
	{
		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return this.requestMotionFsmState("Idle", Tag.Idle, 20.0f, true, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.Idle);
		}

		public class Tag
		{
			public static readonly uint Idle = MotionDelegate.makeHash("Idle");
		}
	}

	/// <summary>
	/// 死亡 of the same families: plays once; at the motion end the death is finished (finishDead),
	/// and no action follows. Each family's Dead gives its ID.
	/// </summary>
	public abstract class EnemyMotionStateDead : EnemyCommandActionBase
	{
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
