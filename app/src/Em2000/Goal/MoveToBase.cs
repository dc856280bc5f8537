/*
 * Base for moves toward the target. Activation builds the ActionCode from ActionID and ActionType
 * and adds one MoveToTarget subgoal that waits for navigation and stops at EndDistance. The
 * subgoal's success is forwarded as this goal's success, and processOwn never ends the goal
 * itself.
 */
using app;
using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;
using app.Em2000;

namespace app.Em2000.Goal {

	// ---------------------------------------------
	// ターゲットに近づくときの処理.
	// ---------------------------------------------
	public abstract class MoveToBase : Base {

		// 移動のアクション番号を取得する.
		protected abstract Em2000.Action.ActionNo ActionID { get; }

		// 終了距離.
		// 指定しない場合は0.
		public float EndDistance { get; protected set; }

		// アクションコードを取得する.
		public ActionCode ActionCode { get; set; }

		// どちらのターゲットでも常に対象をプレイヤー固定にする.
		private bool IsForceTargetPlayer;
		public bool isForceTargetPlayer {
			get{ return this.IsForceTargetPlayer;}
			set{ this.IsForceTargetPlayer = value;}
		}

		// ---------
		// アクションタイプ.
		protected virtual int ActionType {
			get{ return -1; }
		}

		/// <summary>
		/// Does not require a target, unlike Base.precondition.
		/// </summary>
		public override bool precondition() {
			// つかみ攻撃中.
			if(this.MyStatus.IsGrapple) {
				return false;
			}

			// 死亡中
			if(this.MyStatus.IsDead){
				return false;
			}

			return true;
		}


		// 初フレームのみ実行の処理.
		protected override void activateOwn() {
			base.activateOwn();

			// Forcing the player overrides the Target just chosen by Base.activateOwn.
			if( IsForceTargetPlayer ) {
				Target = GameManager.getPlayer();
			}

			this.ActionCode = new ActionCode( (int)ActionID, ActionType );

			// 移動パラメータの取得.
			var goal = new MoveToTarget() {
				target = Target,
				startupWaitForNav = true,
				endDistance = EndDistance,
				ActionCode = this.ActionCode,
				MyStatus = this.MyStatus
			};

			goal.SuccessHandler += ()=>{
			// 終了したら成功を送る.
			sendSuccessEvent();
		};

		SubGoalUpdater.addBasicGoal( goal );
	}

	// sub以外の処理は用意しない.
	protected override bool processOwn() {
		return false;
	}

}
}
