/*
 * Switches the shared LightConditionManager to the condition in Kind when the FSM action starts,
 * and skips this if no manager instance exists.
 */
using System;
using via;
using via.fsm;
using via.attribute;

namespace app {
	//時間
	public class ChangeLightCondition : via.fsm.Action {
		public LightConditionManager.KindEnum Kind;
		//開始
		public override void start(via.fsm.ActionArg arg) {
			//時間設定
			if( SingletonBehavior<LightConditionManager>.Instance ) {
				SingletonBehavior<LightConditionManager>.Instance.changeCondition( Kind );
			}
		}
	}
}
