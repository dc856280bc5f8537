/*
 * Builds a goal tree that walks the owner to the nearest knockable object and starts an
 * interaction on it. Chapter3Battle1DestroyTable runs while MyAction.IsDestroyTable is set, and
 * adds Chapter3Battle1DestroyTableBase as its one basic goal. That base goal adds GotoTable as its
 * basic goal and DestroyTable as an interrupt goal. Both look up the knockable object and move
 * MyAction.DestroyTableStatus through GotoTable, CanDestroyTable, DestroyTable and
 * DestroyTableEnd. DestroyTable clears IsDestroyTable when it terminates, which lets the base goal
 * report success and makes every precondition here false.
 */
using via;
using app.Em3000.Goal;
using app.Em3000.Evaluator;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;

namespace app.Em3000.Goal
{
	//----------------------------------------------
	//! @brief Dave 戦闘１ターゲット撃破
	public class Chapter3Battle1DestroyTable : OrderBase
	{
		public override bool precondition()
		{
			// GotoTable and DestroyTable use the same flag as their precondition, and DestroyTable
			// clears it on termination.
			return MyAction.IsDestroyTable;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			// These settings apply to this goal's own sub-goal updater; the child base goal keeps
			// FirstScore but switches its cycle to Permitted.
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

			Chapter3Battle1DestroyTableBase dtb = new Chapter3Battle1DestroyTableBase();
			// IsInverse flips each evaluator, so the child qualifies only while IsDead and
			// IsPLDead both fail.
			dtb.evaluation.addEvaluator( new IsDead(){ IsInverse = true } );
			dtb.evaluation.addEvaluator( new IsPLDead(){ IsInverse = true } );
			SubGoalUpdater.addBasicGoal( dtb );
		}

		protected override bool processOwn()
		{
			return true;
		}

		/// <summary>
		/// GotoTable writes GotoTable, then CanDestroyTable on arrival; DestroyTable writes
		/// DestroyTable on activation and DestroyTableEnd on termination.
		/// </summary>
		public enum DestroyTableStatus
		{
			Non = 0,
			GotoTable,
			CanDestroyTable,
			DestroyTable,
			DestroyTableEnd,
		}
	}

	//----------------------------------------------
	//! @brief Dave 戦闘１
	public class Chapter3Battle1DestroyTableBase : Base
	{
		protected override void activateOwn()
		{
			base.activateOwn();

			AITarget tg = new AITarget();
			tg.TargetObj = Context.Target;

			// 下位ゴール選択モード
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			// 下位ゴール設定モード
			SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

			// 移動
			GotoTable gt;
			gt = new GotoTable();
			SubGoalUpdater.addBasicGoal( gt );

			// 破壊
			DestroyTable dt;
			dt = new DestroyTable();
			dt.evaluation.addEvaluator( new IsCanDestroyTable() );
			dt.evaluation.addEvaluator( new IsDestroyTable(){ IsInverse = true} );
			// Registered as an interrupt goal rather than a basic goal. It needs IsCanDestroyTable
			// to pass and IsDestroyTable, inverted, to pass.
			SubGoalUpdater.addInterruptGoal( dt );
		}

		protected override bool processOwn()
		{
			// Failure is checked first, so a death on the same call that the flag clears sends a
			// fail event, not a success event.
			if (MyStatus.IsDead || MyAction.isPLDead() )
			{
				// 失敗通知
				sendFailEvent();
				return true;
			}

			// DestroyTable.terminateOwn clears this flag; once it is false the base goal sends
			// success.
			if(MyAction.IsDestroyTable == false)
			{
				sendSuccessEvent();
			}

			return true;
		}
	}

	//===============================================================

	//----------------------------------------------
	//! @brief Dave 壊すものテーブルへ行く
	public class GotoTable : Base
	{
		public override bool precondition()
		{
			return MyAction.IsDestroyTable;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			MyAction.IsWalkSlow = false;

			MyAction.setAngerRate( 150.0f );

			MyAction.DestroyTableStatus = Chapter3Battle1DestroyTable.DestroyTableStatus.GotoTable;

			// 近くの拳ノブを探す 破壊するため
			GameObject table = MyAction.getNearEMKnockable( Context.GameObject );
			// With no knockable object the goal fails at once, and no movement or door sub-goals
			// are added.
			if ( table == null ) 
			{
				sendFailEvent();
				return;
			}

			Target = table;

			// 目標位置に移動
			MoveToTarget mtt;
			mtt = new MoveToTarget();
			mtt.target = Target;
			mtt.startupWaitForNav = true;
			// Arrival within 5.0f of Target counts as reaching the object.
			mtt.endDistance = 5.0f;
			// The status moves to CanDestroyTable before success is sent.
			mtt.SuccessHandler += () =>
			{
				MyAction.DestroyTableStatus = Chapter3Battle1DestroyTable.DestroyTableStatus.CanDestroyTable;
				// 成功通知
				sendSuccessEvent();
			};
			SubGoalUpdater.addBasicGoal( mtt );

			// ドア
			OpenDoor od;
			od = new OpenDoor();
			od.evaluation.addEvaluator( new CurrentRouteNearDoor() );
			od.evaluation.addEvaluator( new app.Em3000.Evaluator.IsOpenDoor(){ IsInverse = true } );
			// Door interrupt: it needs CurrentRouteNearDoor to pass and the Em3000 IsOpenDoor,
			// inverted, to pass.
			SubGoalUpdater.addInterruptGoal( od );
		}

		protected override bool processOwn()
		{
			return true;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}

	//----------------------------------------------
	//! @brief Dave 壊す
	public class DestroyTable : Base
	{
		public override bool precondition()
		{
			return MyAction.IsDestroyTable;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			MyAction.DestroyTableStatus = Chapter3Battle1DestroyTable.DestroyTableStatus.DestroyTable;
			
			// 近くの拳ノブを探す 破壊するため
			GameObject table = MyAction.getNearEMKnockable( Context.GameObject );
			if ( table == null ) 
			{
				sendFailEvent();
				return;
			}

			InteractEventAction iea = table.getComponent<InteractEventAction>();
			if( iea == null )
			{
				// Unlike the missing-object case above, a missing InteractEventAction returns
				// without sending a fail event.
				return;
			}

			iea.startInteract();
		}

		protected override bool processOwn()
		{
			return true;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();

			// Clearing IsDestroyTable here is what makes Chapter3Battle1DestroyTableBase send
			// success on its next process call.
			MyAction.DestroyTableStatus = Chapter3Battle1DestroyTable.DestroyTableStatus.DestroyTableEnd;
			MyAction.IsDestroyTable = false;
		}
	}
}
