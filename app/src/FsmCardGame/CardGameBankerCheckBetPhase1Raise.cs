/*
 * Turns CardGameMaster's flag for a banker raise in bet phase 1 into the action's result: it ends
 * when the flag is set and fails when it is not. Without a master it does neither.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.motion;

using app;

namespace app.FsmCardGame {
	[DisplayName("appFsm.CardGameBankerCheckBetPhase1Raise")]
	[Description("CardGame 親の思考 BETフェイズ1 BETを追加するか")]
	public class CardGameBankerCheckBetPhase1Raise : via.fsm.Action {
		//start呼ばれて１回で終了する
		public override void start(ActionArg arg) {
			if( SingletonBehavior<CardGameMaster>.Instance == null )
				return;
			if( SingletonBehavior<CardGameMaster>.Instance.isBankerBetPhase1Raise ) {
				arg.notifyActionEnd();
				return;
			}
			arg.notifyActionFailed();
		}
	}
}
