/*
 * Signals the end of the action as soon as it starts, with no other effect.
 */
using via.fsm;

namespace app.fsm
{
	public class CheckReward : Action
	{
		public override void start(ActionArg arg)
		{
			arg.notifyActionEnd();
		}
	}
}
