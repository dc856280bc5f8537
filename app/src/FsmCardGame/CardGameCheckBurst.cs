/*
 * Ends the action if CardGameMaster reports a burst for the position in Type, which defaults to
 * the player, and fails it otherwise. Without a master it does neither.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.motion;

using app;

namespace app.FsmCardGame {
	[DisplayName("appFsm.CardGameCheckBurst")]
	[Description("CardGame バーストのチェック")]
	public class CardGameCheckBurst : via.fsm.Action {
		public CardGameMaster.PosType Type = CardGameMaster.PosType.Player;
		//start呼ばれて１回で終了する
		public override void start(ActionArg arg) {
			if( SingletonBehavior<CardGameMaster>.Instance == null )
				return;
			if( SingletonBehavior<CardGameMaster>.Instance.isBurst(Type) ) {
				arg.notifyActionEnd();
				return;
			}
			arg.notifyActionFailed();
		}
	}
}
