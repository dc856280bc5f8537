namespace app.Em5400
{
	/// <summary>
	/// The action numbers the goals request under their own names: Attack, Dead and Movement (the
	/// flying move, whose Type 0 follows the navigation and Type 1 flies straight at a point).
	/// </summary>
	public static class ActionType
	{
		public const int Attack = (int)Action.ActionNo.Attack;
		public const int Dead = (int)Action.ActionNo.Dead;
		public const int Movement = (int)Action.ActionNo.FlyMove;
	}

	/// <summary>
	/// The movement actions by the names the goals use; NormalMove is the Type of the flying move
	/// that follows the navigation.
	/// </summary>
	public static class Movement
	{
		public static class Type
		{
			public const int NormalMove = (int)Action.FlyMove.Type.Normal;
			public const int Wait = (int)Action.ActionNo.Idle;
			public const int Turn = (int)Action.ActionNo.Turn;
			public const int Walk = (int)Action.ActionNo.GroundMove;
			public const int GroundMove = (int)Action.ActionNo.GroundMove;
			public const int FlyMove = (int)Action.ActionNo.FlyMove;
			public const int FlyToGround = (int)Action.ActionNo.FlyToGround;
			public const int Ground2Fly = (int)Action.ActionNo.GroundToFly;
			public const int MenaceGround = (int)Action.ActionNo.MenaceGround;
		}

		public static class Hover
		{
			public static class Type
			{
				public const int Hovering = (int)Action.ActionNo.MenaceHovering;
			}
		}
	}
}
