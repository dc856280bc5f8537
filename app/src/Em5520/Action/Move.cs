/*
 * Each frame the Run handler moves the body through the shared updateFlight, and the action ends
 * by its own check rather than automatically.
 */
namespace app.Em5520.Action
{
	/// <summary>
	/// Flying along the Move request; ends when nothing requests a move any more.
	/// </summary>
	public class Move : Base
	{
		public static readonly uint Tag = MotionDelegate.makeHash("Move");

		public override int ID { get { return (int)ActionNo.Move; } }
		public override int Category { get { return 1; } }
		public override uint commandID { get { return Command.EnemyCommonID.Move; } }

		/// <summary>
		/// Any next action may interrupt the flight at any moment.
		/// </summary>
		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			// Off, so the action ends only when the Run handler sets isActionEnd.
			IsAutoActionEnd = false;
			return requestMotionFsmState("Move", Tag, 20.0f, true);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag);
			param.Run = (arg) =>
			{
				if (!updateFlight())
				{
					isActionEnd = true;
				}
			};
		}
	}
}
