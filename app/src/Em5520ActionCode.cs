namespace app
{
	/// <summary>
	/// The action codes the Em5520 goals request, by name: the action number with its Type.
	/// new_() makes the code; new_(type) makes it with another Type.
	/// </summary>
	public static class Em5520ActionCode
	{
		public struct Code
		{
			public readonly int No;
			public readonly int Type;

			public Code(Em5520.Action.ActionNo no, int type = CommandAction.InvalidActionType)
			{
				No = (int)no;
				Type = type;
			}

			public ActionCode new_()
			{
				return new ActionCode(No, Type);
			}

			public ActionCode new_(int type)
			{
				return new ActionCode(No, type);
			}
		}

		public static readonly Code AttackMain = new Code(Em5520.Action.ActionNo.Attack, (int)Em5520.Action.Attack.Type.Main);
		public static readonly Code AttackLeaveBack = new Code(Em5520.Action.ActionNo.Attack, (int)Em5520.Action.Attack.Type.LeaveBack);
		public static readonly Code DeadStart = new Code(Em5520.Action.ActionNo.Dead);
		public static readonly Code AppearMain1 = new Code(Em5520.Action.ActionNo.Appear, (int)Em5520.Action.Appear.Type.Born);
		/// <summary>No Type: the swarm takes up its normal flight.</summary>
		public static readonly Code AppearLeaveBack = new Code(Em5520.Action.ActionNo.Appear);
		public static readonly Code AppearLeave = new Code(Em5520.Action.ActionNo.Leave);
		public static readonly Code SuspendAttackStart = new Code(Em5520.Action.ActionNo.Suspend);
	}
}
