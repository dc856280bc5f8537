/*
 * Goals for the DLC sensor states. UnDiscoveryDLC stays valid while the think state is
 * DLC_SensorON or DLC_SensorOFF. BattleDLC, valid only in SensorON, chases the target through
 * Chase. OrderDLCTestAction runs when a DLC_TestAction order is active. It reads the test
 * parameters from the Em3100Order cached in doSetup, plays DLC_TestAction with the parameter's
 * useType, and succeeds when that action succeeds.
 */
using System;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3100.Action;
using app.Em3100.Evaluator;


namespace app.Em3100.Goal
{
	/// <summary>
	/// ディスカバリ中の行動
	/// </summary>
	public class UnDiscoveryDLC : Base
	{
		/// <summary>
		/// この行動による方針が可能であるかを調べる。
		/// </summary>
		public override bool precondition()
		{
			// センサーON
			return (Context.currentThinkType == ThinkState.DLC_SensorON || Context.currentThinkType == ThinkState.DLC_SensorOFF);
		}

		/// <summary>
		/// この行動による方針が開始された時の実装を行う。
		/// </summary>
		protected override void activateOwn()
		{
		}

		/// <summary>
		/// この行動による方針が継続中の時の実装を行う。
		/// </summary>
		/// <returns>行動を継続する場合はfalseを戻す。trueの場合は行動が終了する。</returns>
		protected override bool processOwn()
		{
			// Leaving both sensor states fails the goal, and returning true ends it in the same
			// frame.
			if ( Context.currentThinkType != ThinkState.DLC_SensorON && Context.currentThinkType != ThinkState.DLC_SensorOFF )
			{
				sendFailEvent();
				return true;
            }

			// While in either sensor state, the base class decides whether the goal continues.
			return base.processOwn();
		}
	}
	/// <summary>
	/// DLCスカウター追跡/攻撃
	/// </summary>
	public class BattleDLC : Base
	{
		/// <summary>
		/// この行動による方針が可能であるかを調べる。
		/// </summary>
		public override bool precondition()
		{
			// 要素が揃っているか
			return ( Context.currentThinkType == ThinkState.DLC_SensorON );
		}

		/// <summary>
		/// この行動による方針が開始された時の実装を行う。
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();

			// 行動評価の設定
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

			// ターゲットを追跡する
			var chase = new Chase();
			// Chase is the only basic goal. Chase's own precondition also accepts DLC_SensorON.
			SubGoalUpdater.addBasicGoal( chase );
		}

		/// <summary>
		/// この行動による方針が継続中の時の実装を行う。
		/// </summary>
		/// <returns>行動を継続する場合はfalseを戻す。trueの場合は行動が終了する。</returns>
		protected override bool processOwn()
		{
			// When the sensor turns off, this goal fails, which leaves UnDiscoveryDLC to handle
			// SensorOFF.
			if ( Context.currentThinkType != ThinkState.DLC_SensorON )
			{
				sendFailEvent();
				return true;
			}

			return false;
		}
	}
	/// <summary>
	/// DLCテストアクションの命令
	/// </summary>
	public class OrderDLCTestAction : OrderBase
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

			// Cached once at setup. activateOwn reads the test parameters through it.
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
			if ( !Context.thinkOrder.isOrdered( ThinkOrder.DLC_TestAction ) )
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

			// 命令パラメーター取得
			var testActionParam = MyOrder.getDLCTestActionParam();
			// A missing parameter fails the order before any action is queued.
			if ( null == testActionParam )
			{
				this.sendFailEvent();
				return;
			}

			// 行動評価の設定
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

			// パラメーターに従った判定テスト
			var judgeActionGoal = new app.AI.CommonGoal.Action() { ActionCode = new ActionCode( (int)ActionNo.DLC_TestAction, (int)testActionParam.useType ) };
			// The order succeeds only when the test action reports success.
			judgeActionGoal.SuccessHandler += () => { this.sendSuccessEvent(); };
            SubGoalUpdater.addBasicGoal( judgeActionGoal );
		}
	}
}
