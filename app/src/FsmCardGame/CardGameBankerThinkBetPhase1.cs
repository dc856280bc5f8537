/*
 * Runs CardGameMaster's banker thinking for bet phase 1 and ends the action in the same start
 * call; without a master it returns without ending.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.motion;

using app;

namespace app.FsmCardGame {
	[DisplayName("appFsm.CardGameBankerThinkBetPhase1")]
	[Description("CardGame 親の思考 BETフェイズ1")]
	public class CardGameBankerThinkBetPhase1 : via.fsm.Action {
		//start呼ばれて１回で終了する
		public override void start(ActionArg arg) {
			if( SingletonBehavior<CardGameMaster>.Instance == null )
				return;
			SingletonBehavior<CardGameMaster>.Instance.thinkBankerBetPhase1();
			arg.notifyActionEnd();
		}
	}
}
