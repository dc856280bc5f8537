/*
 * Draws a card for the position in Type, which defaults to the player, through
 * CardGameMaster.takeCard. A result above zero ends the action, zero or below fails it, and a
 * missing master does neither.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.motion;

using app;

namespace app.FsmCardGame {
	[DisplayName("appFsm.CardGameTakeCard")]
	[Description("CardGame カードを引く")]
	public class CardGameTakeCard : via.fsm.Action {
		public CardGameMaster.PosType Type = CardGameMaster.PosType.Player;
		//start呼ばれて１回で終了する
		public override void start(ActionArg arg) {
			if( SingletonBehavior<CardGameMaster>.Instance == null )
				return;
			if( SingletonBehavior<CardGameMaster>.Instance.takeCard( Type ) > 0 ) {
				arg.notifyActionEnd();
				return;
			}
			arg.notifyActionFailed();
		}
	}
}
