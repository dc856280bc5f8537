/*
 * Turns CardGameMaster's flag for a banker re-raise in bet phase 2 into the action's result: it
 * ends when the flag is set and fails when it is not. Without a master it does neither.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.motion;

using app;

namespace app.FsmCardGame {
	[DisplayName("appFsm.CardGameBankerCheckBetPhase2ReRaise")]
	[Description("CardGame 親の思考 BETフェイズ2 BETをさらに追加するか")]
	public class CardGameBankerCheckBetPhase2ReRaise : via.fsm.Action {
		//start呼ばれて１回で終了する
		public override void start(ActionArg arg) {
			if( SingletonBehavior<CardGameMaster>.Instance == null )
				return;
			if( SingletonBehavior<CardGameMaster>.Instance.isBankerBetPhase2ReRaise ) {
				arg.notifyActionEnd();
				return;
			}
			arg.notifyActionFailed();
		}
	}
}
