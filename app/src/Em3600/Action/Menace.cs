/*
 * Requests the Menace motion under this action's command ID and registers the same tag for its
 * motion handlers.
 */
using app;
using app.Command;

namespace app.Em3600.Action
{
	/// <summary>
	/// Threat display; only MenaceEnd may cut it short.
	/// </summary>
	public class Menace : Base
	{
		public override int ID { get { return (int)Em3600Think.Action.Menace; } }

		public override bool isPermitToNext(ActionCode next)
		{
			if (next.No == (int)Em3600Think.Action.MenaceEnd) return true;
			return isActionEnd;
		}

		public override bool request(ActionCode actionCode)
		{
			// RequestParam is set before requestAction reads it; commandID is not overridden here,
			// so Base supplies it.
			RequestParam = new RequestActionParam
			{
				TagHash = Em3600ActionTag.Menace,
				CommandID = commandID,
			};

			return requestAction();
		}

		public override void start(ActionCode actionCode)
		{
			base.start(actionCode);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			// This must be the same tag that request uses.
			param.Hashes.Add(Em3600ActionTag.Menace);
		}
	}
}
