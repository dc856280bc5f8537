/*
 * Has the birthday game's data service set up the user's skills, then ends the action in the same
 * start call; with no data service it returns without ending.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.motion;

using app;

namespace app.FsmBirthday {
	public class skillItem2ItemBox : via.fsm.Action {
		//start呼ばれて１回で終了する
		public override void start(ActionArg arg) {
			if( BirthdayGameMaster.DataService == null )
				return;
			BirthdayGameMaster.DataService.setupUserSkill();
			arg.notifyActionEnd();
		}
	}
}
