/*
 * Combines a move goal with grapple and counter interrupts. Before activation, subclasses set
 * MoveGoal, GrappleGoal and CounterGoal, or the matching GoalId fields to fetch them from Pool,
 * plus the range settings. Activation adds the move as the basic goal and gives the grapple goal
 * three extra evaluators: target in front within GrappleInFrontAngle, within range by
 * GrappleInRangeEvaluator or by distance, and own status moving. The counter interrupt is added
 * only when a counter goal exists, and it checks for damage plus the chapter1Battle2 counter
 * range.
 */
using app;
using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;


namespace app.Em2000.Goal {
	// ---------------------------------------------
	// 移動→つかみ行動するクラス.
	// つかみまで到達する範囲は独自に持つ.
	// 基本実装は代入して使う.
	// 継承先でsetMoveGoal()してMoveGoalを指定する.
	// つかみ範囲は、GrappleInRangeDistanceで指定する.
	// 最後にサブゴールを実行してください.
	// 背後もつかみ可能かチェックしているのはInFrontのみ.
	// ---------------------------------------------
	public class MoveGrappleFlowBase : Base {
		// 移動ゴール
		protected app.AI.Goal MoveGoal;

		// カウンターゴール
		protected app.AI.Goal CounterGoal;

		// つかみゴール
		protected app.AI.Goal GrappleGoal;

		// つかみ範囲の独自Evaluator（指定しないと指定距離で作ります）
		protected app.AI.Evaluator GrappleInRangeEvaluator;

		// カウンターのEvaluator
		protected app.AI.Evaluator CounterEvaluator;

		// 移動ゴールID.
		protected GoalId MoveGoalId = GoalId._None;

		// カウンターゴールID.
		protected GoalId CounterGoalId = GoalId._None;

		// つかみゴールID.
		protected GoalId GrappleGoalId = GoalId._None;

		// つかみゴールを実行する距離.
		protected float GrappleInRangeDistance = 1.0f;

		// つかみ判定.
		protected float GrappleInFrontAngle = 120.0f; 

		// つかみ成功後に成功判定を送るか.
		protected bool SendSuccessEventAfterGrappleSucced = true; 


		public override bool precondition() {
			// 死亡中
			if(this.MyStatus.IsDead){
				return false;
			}
			return base.precondition();
		}

		// 初フレームのみ実行の処理.
		protected override void activateOwn() {
		base.activateOwn();

		// 移動系（終了はこちらが決める）
		SubGoalUpdater.basicGoalSelectSetting = new AI.GoalArbitrator.Setting{
			selectMode = AI.GoalArbitrator.Mode.FirstScore,
			selectCycle = AI.GoalArbitrator.Cycle.Permitted // お預け有効化しておく.
		};

		// 移動ゴールIDが指定されていれば取得.
		if(MoveGoalId != GoalId._None){
			// A set GoalId takes precedence; the pooled goal replaces any MoveGoal assigned
			// directly.
			MoveGoal = Pool.clearFetch((int)MoveGoalId);
		}

		if(MoveGoal != null) {
			SubGoalUpdater.addBasicGoal( MoveGoal );
		}

		// ---------------------------------------------
		// つかみ行動.
		// ---------------------------------------------

		// つかみ実行周期 & 割り込みに設定.
		SubGoalUpdater.interruptGoalSelectSetting = new AI.GoalArbitrator.Setting{
			selectMode = AI.GoalArbitrator.Mode.FirstScore,
			selectCycle = AI.GoalArbitrator.Cycle.Permitted, // お預け有効化しておく.
		};

		var target = new app.AI.AITarget{ TargetObj = Target }; // ターゲット取得.

		// つかみゴールID.
		if(GrappleGoalId != GoalId._None){
			GrappleGoal = Pool.clearFetch((int)GrappleGoalId);
		}

		// つかみ行動は正面のみ
		GrappleGoal.evaluation.addEvaluator(0, new app.AI.CommonEvaluator.Front( target, GrappleInFrontAngle ) );

		// つかみ範囲評価を追加(指定された評価がなければ距離で追加).
		if(GrappleInRangeEvaluator != null) {
			GrappleGoal.evaluation.addEvaluator( 0, GrappleInRangeEvaluator );
		} else {
			// Without a custom evaluator, range falls back to GrappleInRangeDistance, which is 1.0
			// unless a subclass changes it.
			GrappleGoal.evaluation.addEvaluator( 0, new InRange( target, GrappleInRangeDistance, useNav : false) ); // つかみ範囲に入っているか.
		}

		// 移動中のみつかみを行う.
		GrappleGoal.evaluation.addEvaluator(0, new app.Em2000.Evaluator.ConditionEvaluator( ()=>{
			// Grappling is allowed only while moving or inside a cancel-to-move window.
			return this.MyStatus.IsMove || this.MyStatus.IsCancelToMove;
		} ) );

		// つかみ成功時.
		if(SendSuccessEventAfterGrappleSucced) {
			// Success is sent only when the grapple goal terminates with isGrappleSucceed set; a
			// failed grapple sends nothing from here.
			GrappleGoal.TerminateHandler += ()=>{
			if(this.MyStatus.isGrappleSucceed) {
				sendSuccessEvent();
			}
		};
		}

		// つかみ行動を割り込みに登録.
		SubGoalUpdater.addInterruptGoal( GrappleGoal );

		// カウンターゴールID.
		if(CounterGoalId != GoalId._None){
			// As with the move goal, a set CounterGoalId replaces any CounterGoal assigned
			// directly.
			CounterGoal = Pool.clearFetch((int)CounterGoalId);
		}

		// カウンター使用.
		if(CounterGoal != null) {
			// 攻撃された時.
			CounterGoal.evaluation.addEvaluator( new app.Em2000.Evaluator.ConditionEvaluator( ()=>{
				// The counter fires only while the status reports damage.
				return this.MyStatus.IsDamage;
			} ) );

			// カウンター攻撃の距離内の場合.
			CounterGoal.evaluation.addEvaluator( new InRange( target, Context.battleDirective.chapter1Battle2.CounterAttackRange, useNav : false) );
			SubGoalUpdater.addInterruptGoal(CounterGoal);
		}

	}

	// sub以外の処理は用意しない.
	protected override bool processOwn() {
		// This flow never ends itself; completion is signaled by the success event from the
		// grapple terminate handler.
		return false;
	}

}
}
