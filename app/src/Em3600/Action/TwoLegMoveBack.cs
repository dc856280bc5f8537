/*
 * Upright backward walk: it requests the TwoLegMoveBack tag, turns off automatic ending after
 * base.start and steers along the common move direction.
 */
using app;
using app.Command;

namespace app.Em3600.Action
{
	public class TwoLegMoveBack : Move
	{
		/// <summary>
		/// Fixed 1.5× multiplier on the rank motion speed: a base of 1.0 plays at 1.5.
		/// </summary>
		private static readonly float MotionSpeed = 1.5f;
		public override int ID { get { return (int)Em3600Think.Action.TwoLegMoveBack; } }
		public override uint commandID { get { return Em3600CommandID.TwoLegMoveBack; } }

		public override bool request(ActionCode actionCode)
		{
			RequestParam = new RequestActionParam
			{
				TagHash = Em3600ActionTag.TwoLegMoveBack,
				CommandID = commandID,
				RotateSpeed = 360.0f
			};

			return requestAction();
		}

		public override void start(ActionCode actionCode)
		{
			base.start(actionCode);

			// Cleared after base.start, so the value base.start leaves is replaced by false.
			IsAutoActionEnd = false;
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3600ActionTag.TwoLegMoveBack);
			param.Run = (arg) =>
			{
				//移動用
				updateMoveDirection(CommonID.MoveDirection, 200.0f);
			};
		}

		protected override float getCurrentRankMotionSpeed()
		{
			return base.getCurrentRankMotionSpeed() * MotionSpeed;
		}
	}
}
