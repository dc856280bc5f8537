/*
 * Carries out turn orders. The precondition needs a valid PivotTurn, DiscoveryTurn or Suspicion
 * order. activateOwn takes the target from the Em3100Order cached in doSetup and fails if there is
 * none. It then adds one sub-goal, chosen in the order PivotTurn, DiscoveryTurn, Suspicion, and
 * forwards that sub-goal's success as its own.
 */
using System;

namespace app.Em3100.Goal
{
	/// <summary>
	/// 対象の方向に振り向く命令
	/// </summary>
	public class OrderTurn : OrderBase
	{
		/// <summary>
		/// 命令
		/// </summary>
		Em3100Order MyOrder;

		/// <summary>
		/// 初期化
		/// </summary>
		protected override void doSetup()
		{
			base.doSetup();

			// Cached once at setup. activateOwn reads the turn parameters through it.
			MyOrder = Context.GameObject.getComponent<Em3100Order>();
		}

		/// <summary>
		/// この行動による方針が可能であるかを調べる。
		/// </summary>
		public override bool precondition()
		{
			// 有効な命令があるか
			if ( !Context.thinkOrder.isValid )
			{
				return false;
			}

			// 方針がOrderではない
			if ( !Context.thinkOrder.isOrdered( ThinkOrder.PivotTurn ) && !Context.thinkOrder.isOrdered( ThinkOrder.DiscoveryTurn ) && !Context.thinkOrder.isOrdered( ThinkOrder.Suspicion ) )
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// この行動による方針が開始された時の実装を行う。
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();

			// 命令からターゲット情報を取得
			var turnParam = MyOrder.getTurnTargetParam();
			// A missing parameter or a null target fails the order before any sub-goal is added.
			if ( null == turnParam || turnParam.getTarget() == null )
			{
				// ターゲットが取得できない場合は終了
				this.sendFailEvent();
				return;
			}
			var target = turnParam.getTarget();

			// 行動評価の設定
			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;

			// PivotTurn is checked first, so it wins if more than one turn order is set.
			if ( Context.thinkOrder.isOrdered( ThinkOrder.PivotTurn ) )
			{
				var turn = new Turn( target );
				turn.SuccessHandler += () => {
					this.sendSuccessEvent();
				};
				SubGoalUpdater.addBasicGoal( turn );
				return;
			}

			if ( Context.thinkOrder.isOrdered( ThinkOrder.DiscoveryTurn ) )
			{
				var turn = new DiscoveryTurn( target, Action.DiscoveryTurn.Type.OrderTurn );
				turn.SuccessHandler += () => {
					this.sendSuccessEvent();
				};
				SubGoalUpdater.addBasicGoal( turn );
				return;
			}

			// Reached only when neither turn order is set, which the precondition leaves to
			// Suspicion.
			var suspicion = new Suspicion( target );
			suspicion.SuccessHandler += () => {
				this.sendSuccessEvent();
			};
			SubGoalUpdater.addBasicGoal( suspicion );
		}
	}
}
