/*
 * Em2000 action goal that picks its subgoal on activation. With a target it uses
 * ActionTargetWithStick at full stick value, aiming at the target on each execute; otherwise it
 * uses a plain Action. Both wait for permission before requesting.
 */
using System;
using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;

namespace app.Em2000.Goal {
	// 行動切り替え用のベースクラス
	// 共通処理
	public abstract class ActionBase : Base {

		// アクションコード
		public ActionCode ActionCode{ get; set; }

		// ターゲット
		public via.GameObject target {
			get{ return this.Target ;}
			set{ this.Target = value ;}
		} 


		// 初フレームのみ実行の処理.
		protected override void activateOwn() {
			// Base.activateOwn resets Target from Context.Target or the player, so a value set
			// through target before activation is overwritten.
			base.activateOwn();

			SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;

			app.AI.Goal actionGoal = null;
			if( this.Target != null ) {
				// ターゲット指定時はスティック値＋対象方向指定
				actionGoal = new ActionTargetWithStick() {
					ActionCode = ActionCode,
					Target = this.Target,
					StickValue = 1.0f,
					DoWaitPermitted = true,
					RequestTargetDirectionOnExecute = true
				};
			} else {
				// ターゲット指定なし
				actionGoal = new AI.CommonGoal.Action() {
					ActionCode = ActionCode,
					DoWaitPermitted = true
				};
			}

			if( actionGoal != null ) {
				SubGoalUpdater.addBasicGoal( actionGoal );
			}

		}
	}
}
