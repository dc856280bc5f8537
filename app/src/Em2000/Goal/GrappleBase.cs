/*
 * Base for Em2000 grabs that runs a single ActionTarget subgoal, using the subclass's ActionID and
 * waiting for permission before the request. The precondition refuses while dead, damaged or
 * without the target in sight, then requires Context.Target. Activation sets an angry face after
 * Base sets the normal one.
 */
using System;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em2000;

namespace app.Em2000.Goal {
	// つかみのベース
	public abstract class GrappleBase : Base {

		// つかみ攻撃する際に使用するアクションID.
		protected abstract Em2000.Action.ActionNo ActionID{get;}


		public override bool precondition() {
			// 死亡中
			if(this.MyStatus.IsDead){
				return false;
			}

			// ダメージ中
			if(MyStatus.IsDamage){
				return false;
			}

			// ターゲットが視界にいないなら実行しない.
			if(MyStatus.isTargetInsight == false){
				return false;
			}

			return this.hasTarget();
		}

		// 初フレームのみ実行の処理.
		protected override void activateOwn() {
			base.activateOwn();

			// サブターゲット（常時指定）
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step; // SubGoalUpdaterの設定

			var action = new ActionTarget() {
				ActionCode = new ActionCode( (int)ActionID ),
				Target = this.Target,
				DoWaitPermitted = true
			};

			SubGoalUpdater.addBasicGoal(action);

			// 怒り顔
			this.Context.setDefaultFacial( Em2000Think.FacialBasicID.Angry );
		}

		// 終了時の処理.
		protected override void terminateOwn() {
			base.terminateOwn();
		}

	}

}
