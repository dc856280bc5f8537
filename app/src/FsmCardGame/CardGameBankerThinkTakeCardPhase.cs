/*
 * Runs CardGameMaster's banker thinking for the take-card phase and ends the action in the same
 * start call; without a master it returns without ending.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.motion;

using app;

namespace app.FsmCardGame {
	[DisplayName("appFsm.CardGameBankerThinkTakeCardPhase")]
	[Description("CardGame 親の思考 カードを引くか")]
	public class CardGameBankerThinkTakeCardPhase : via.fsm.Action {
		//start呼ばれて１回で終了する
		public override void start(ActionArg arg) {
			if( SingletonBehavior<CardGameMaster>.Instance == null )
				return;
			SingletonBehavior<CardGameMaster>.Instance.thinkBankerTakeCardPhase();
			arg.notifyActionEnd();
		}
	}
}
