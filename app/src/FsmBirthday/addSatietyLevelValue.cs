/*
 * Asks the birthday game's satiety service to run an eat action for AddValue on start. Each frame
 * after that, it checks the service and ends the action once the service reports the eat action
 * finished.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.motion;

using app;

namespace app.FsmBirthday {
	public class addSatietyLevelValue : via.fsm.Action {
		public float AddValue;
		//start呼ばれて１回で終了する
		public override void start(ActionArg arg) {
			if( SingletonBehavior<BirthdayGameMaster>.Instance == null )
				return;
			// ポーションを使用
			if( BirthdayGameMaster.SatietyLevelService != null ) {
				BirthdayGameMaster.SatietyLevelService.requestEatAction( AddValue );
			}
		}
		//毎フレーム
		public override void update(ActionArg arg) {
			//処理しない
			if (arg.DoneAction) {
				return;
			}
			//処理OKは単体処理させておく
			//使用し終わるまで待機
			if( BirthdayGameMaster.SatietyLevelService != null ) {
				if( BirthdayGameMaster.SatietyLevelService.isActionEnd() ) {
					arg.notifyActionEnd();
				}
			}
			else {
				// With no service there is nothing to wait for, so the action ends here instead of
				// polling again next frame.
				arg.notifyActionEnd();
			}
		}
	}
}
