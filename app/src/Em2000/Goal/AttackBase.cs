/*
 * Base for Em2000 attacks. Activation clears the attack-hit memory flag and sets an angry default
 * face. The precondition refuses while dead, grappling or without the target in sight, and only
 * then asks the command controller whether this action code may run next.
 */
using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;
using app.Em2000;

namespace app.Em2000.Goal {
	// ---------------------------------------------
	// 行動切り替え用のクラス
	// ---------------------------------------------

	// 攻撃全般のベースクラス
	// 攻撃共通処理
	public class AttackBase : ActionBase {

		protected override void activateOwn() {
			base.activateOwn();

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

			return this.Context.commandAction.isPermittedToNext(this.ActionCode);
		}

	}
}
