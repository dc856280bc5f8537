/*
 * Runs CardGameMaster's banker thinking for bet phase 2 and ends the action in the same start
 * call; without a master it returns without ending.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.motion;

using app;

namespace app.FsmCardGame {
	[DisplayName("appFsm.CardGameBankerThinkBetPhase2")]
	[Description("CardGame 親の思考 BETフェイズ2")]
	public class CardGameBankerThinkBetPhase2 : via.fsm.Action {
		//start呼ばれて１回で終了する
		public override void start(ActionArg arg) {
			if( SingletonBehavior<CardGameMaster>.Instance == null )
				return;
			SingletonBehavior<CardGameMaster>.Instance.thinkBankerBetPhase2();
			arg.notifyActionEnd();
		}
	}
}
