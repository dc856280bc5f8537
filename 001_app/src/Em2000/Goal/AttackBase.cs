using app.AI;
using app.AI.Goals;
using app.AI.Evaluation;
using app.AI.Evaluation.Evaluators;
using app.AI.Evaluation.CommonEvaluators;
using app.AI.CommonEvaluator;
using app.AI.Sensor;
using app.AI.CommonGoal;
using app.AI.NodeSystem;
using app.AI.NodeSystem.Actions;
using app.Em2000;
using app.Visibility;
using app.Visibility.Sensor;

namespace app.Em2000.Goal {
	// ---------------------------------------------
	// 行動切り替え用のクラス
	// ---------------------------------------------

	// 攻撃全般のベースクラス
	// 攻撃共通処理
	public class AttackBase : ActionBase {

		protected override void activateOwn() {
			base.activateOwn();

			// Cleared on each activation so a hit from an earlier attack does not carry over.
			this.Context.memory.isAttackHit = false;

			// 怒り顔
			this.Context.setDefaultFacial( Em2000Think.FacialBasicID.Angry );
		}

		// 実行可能かチェック
		public override bool precondition() {

			// 死亡中
			if(this.MyStatus.IsDead){
				return false;
			}

			// つかみ攻撃中.
			if(this.MyStatus.IsGrapple){
				return false;
			}

			// プレイヤーが視界にいないなら実行しない.
			if(this.MyStatus.isTargetInsight == false){
				return false;
			}

			// Order matters: state checks come first, and the target is not required here.
			return this.Context.commandAction.isPermittedToNext(this.ActionCode);
		}

	}
}
