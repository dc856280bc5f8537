/*
 * Turns CardGameMaster's flag for a banker call in bet phase 2 into the action's result: it ends
 * when the flag is set and fails when it is not. Without a master it does neither.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.motion;

using app;

namespace app.FsmCardGame {
	[DisplayName("appFsm.CardGameBankerCheckBetPhase2Call")]
	[Description("CardGame 親の思考 BETフェイズ2 BETを合わせるか")]
	public class CardGameBankerCheckBetPhase2Call : via.fsm.Action {
		//start呼ばれて１回で終了する
		public override void start(ActionArg arg) {
			if( SingletonBehavior<CardGameMaster>.Instance == null )
				return;
			if( SingletonBehavior<CardGameMaster>.Instance.isBankerBetPhase2Call ) {
				arg.notifyActionEnd();
				return;
			}
			arg.notifyActionFailed();
		}
	}
}
