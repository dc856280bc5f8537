namespace app
{
	/// <summary>
	/// An action of the families whose actions play the motion FSM state of their name (Em8500 …
	/// Em8950): it plays State under the tag TagName (State's name unless the family's motion names
	/// it apart), once, ending with its motion, or, when Loop, until another action takes over.
	/// The family's Dead (EnemyMotionStateDead) may interrupt each of them. Each family's action
	/// gives its ID, Category and state.
	/// </summary>
	public abstract class EnemyMotionStateAction : EnemyCommandActionBase
	{
		protected abstract string State { get; }

		protected virtual string TagName
		{
			get { return State; }
		}

		protected virtual bool Loop
		{
			get { return false; }
		}

		public override bool isPermitToNext(ActionCode next)
		{
			if (enemyActionController != null && enemyActionController.findCommandAction(next.No) is EnemyMotionStateDead)
			{
				return true;
			}
			return Loop || base.isPermitToNext(next);
		}

		public override bool request(ActionCode actionCode)
		{
			return this.requestMotionFsmState(State, MotionDelegate.makeHash(TagName), 20.0f, Loop, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(MotionDelegate.makeHash(TagName));
		}
	}

	/// <summary>
	/// 待機 of the same families: a looping state (Idle, or the family's other idle State) that
	/// stays until another action takes over. Each family's idle gives its ID.
	/// </summary>
	public abstract class EnemyMotionStateIdle : EnemyCommandActionBase
	{
		protected virtual string State
		{
			get { return "Idle"; }
		}

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return this.requestMotionFsmState(State, MotionDelegate.makeHash(State), 20.0f, true, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(MotionDelegate.makeHash(State));
		}
	}

	/// <summary>
	/// 死亡 of the same families: plays once; at the motion end the death is finished (finishDead),
	/// or, where the family's owner drives the death (IsFinishAtMotionEnd false), the last frame
	/// holds. No action follows. Each family's Dead gives its ID.
	/// </summary>
	public abstract class EnemyMotionStateDead : EnemyCommandActionBase
	{
		protected virtual bool IsFinishAtMotionEnd
		{
			get { return true; }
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
			if (!IsFinishAtMotionEnd)
			{
				return;
			}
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
