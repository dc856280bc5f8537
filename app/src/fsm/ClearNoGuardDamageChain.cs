/*
 * Clears the player's no-guard damage chain through its IPlayerOrder and ends the action. While no
 * player exists, nothing happens and the attempt repeats on each update. Once a player exists, the
 * action ends even if no order was found.
 */
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
	[DisplayName("appFsm.ClearNoGuardDamageChain")]
	public class ClearNoGuardDamageChain : Action
	{
		public override void start(ActionArg arg)
		{
			processCore(arg);
		}

		public override void update(ActionArg arg)
		{
			if (!arg.DoneAction)
			{
				processCore(arg);
			}
		}

		private void processCore(ActionArg arg)
		{
			GameObject player = GameManager.getPlayer();
			if (!(player == null))
			{
				IPlayerOrder characterOrder = Util.getCharacterOrder<IPlayerOrder>(player);
				if (characterOrder != null)
				{
					characterOrder.clearNoGuardDamageChain();
				}
				arg.notifyActionEnd();
			}
		}
	}
}
