/*
 * Turns CardGameMaster's flag for the banker taking another card into the action's result: it ends
 * when the flag is set and fails when it is not. Without a master it does neither.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.motion;

using app;

namespace app.FsmCardGame {
	[DisplayName("appFsm.CardGameBankerCheckTakeCard")]
	[Description("CardGame 親の思考 カードを引くか")]
	public class CardGameBankerCheckTakeCard : via.fsm.Action {
		//start呼ばれて１回で終了する
		public override void start(ActionArg arg) {
			if( SingletonBehavior<CardGameMaster>.Instance == null )
				return;
			if( SingletonBehavior<CardGameMaster>.Instance.isBankerTakeNextCard ) {
				arg.notifyActionEnd();
				return;
			}
			arg.notifyActionFailed();
		}
	}
}
