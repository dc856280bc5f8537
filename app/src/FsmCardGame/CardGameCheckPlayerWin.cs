/*
 * Ends the action when CardGameMaster reports that the player won, and fails it otherwise, all
 * within start. Without a master it does neither.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.motion;

using app;

namespace app.FsmCardGame {
	[DisplayName("appFsm.CardGameCheckPlayerWin")]
	[Description("CardGame プレイヤーが勝ったかのチェック")]
	public class CardGameCheckPlayerWin : via.fsm.Action {
		//start呼ばれて１回で終了する
		public override void start(ActionArg arg) {
			if( SingletonBehavior<CardGameMaster>.Instance == null )
				return;
			if( SingletonBehavior<CardGameMaster>.Instance.isPlayerWin() ) {
				arg.notifyActionEnd();
				return;
			}
			arg.notifyActionFailed();
		}
	}
}
