/*
 * Plays the move motion while a Move command keeps arriving. The Run handler steers through
 * updateMoveDirection each frame and ends the action on the first frame that call returns false.
 */
namespace app.Em5570.Action
{
	/// <summary>
	/// Moving along the Move request; ends when nothing requests a move any more.
	/// </summary>
	public class Move : Base
	{
		public static readonly uint Tag = MotionDelegate.makeHash("Move");

		public override int ID { get { return (int)ActionNo.Move; } }
		public override int Category { get { return 1; } }
		public override uint commandID { get { return Command.EnemyCommonID.Move; } }

		/// <summary>
		/// Returning true lets any next action interrupt a move.
		/// </summary>
		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			// Cleared so the motion itself does not end the action; only the Run check does.
			IsAutoActionEnd = false;
			return requestEasyAction(Tag);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag);
			param.Run = (arg) =>
			{
				if (!updateMoveDirection(Command.EnemyCommonID.Move, 200.0f))
				{
					isActionEnd = true;
				}
			};
		}
	}
}
