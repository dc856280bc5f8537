/*
 * Sets the GameManager singleton's game-over flag to true, then ends at once.
 */
using System;
using via.attribute;

namespace app.fsm
{
	[Description("FSMからゲームオーバーにするアクション")]
	[DisplayName("appFsm.SetGameOver")]
	public class SetGameOver : via.fsm.Action
	{
		public override void start(via.fsm.ActionArg arg)
		{
			SingletonBehavior<GameManager>.Instance.setGameOverFlag(true);
			arg.notifyActionEnd();
		}
	}
}
