/*
 * Starts CardGameMaster's initial card layout and ends the action in the same start call; without
 * a master it returns without ending.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.motion;

using app;

namespace app.FsmCardGame {
	[DisplayName("appFsm.CardGameLayoutInit")]
	[Description("CardGame 初期配置")]
	public class CardGameLayoutInit : via.fsm.Action {
		//start呼ばれて１回で終了する
		public override void start(ActionArg arg) {
			if( SingletonBehavior<CardGameMaster>.Instance == null )
				return;
			SingletonBehavior<CardGameMaster>.Instance.startLayout();
			arg.notifyActionEnd();
		}
	}
}
