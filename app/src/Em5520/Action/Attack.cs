namespace app.Em5520.Action
{
	/// <summary>
	/// Main: the attack group swarms onto the target while the body keeps flying along the Move
	/// request; it lasts as long as the hit window (IsAttackHit) stays open. LeaveBack: the bugs
	/// return to their normal flight.
	/// </summary>
	public class Attack : Base
	{
		public enum Type
		{
			Main,
			LeaveBack,
		}

		public static readonly uint TagMain = MotionDelegate.makeHash("Attack");
		public static readonly uint TagLeaveBack = MotionDelegate.makeHash("AttackLeaveBack");

		public override int ID { get { return (int)ActionNo.Attack; } }
		public override int Category { get { return 2; } }
		public override uint commandID { get { return Command.EnemyCommonID.Move; } }

		/// <summary>Shares Move's command for its stick, so only a request of its own code starts it.</summary>
		public override bool isSatisfy { get { return false; } }

		public override bool request(ActionCode actionCode)
		{
			if (actionCode.Type == (int)Type.LeaveBack)
			{
				IsAutoActionEnd = true;
				return requestMotionFsmState("AttackLeaveBack", TagLeaveBack, 20.0f, true);
			}
			IsAutoActionEnd = false;
			return requestMotionFsmState("Attack", TagMain, 20.0f, true);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(TagMain);
			param.Hashes.Add(TagLeaveBack);
			param.Enter = (arg) =>
			{
				if (arg.TagHash == TagMain)
				{
					MyThink.attackFollowBug();
				}
				else
				{
					MyThink.allNormalFollowBug();
				}
			};
			param.Run = (arg) =>
			{
				if (arg.TagHash != TagMain)
				{
					return;
				}
				updateFlight();
				if (!MyStatus.IsAttackHit)
				{
					isActionEnd = true;
				}
			};
		}
	}
}
