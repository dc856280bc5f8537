/*
 * Patrol goals. UnDiscoveryPatrol records the think state chosen in precondition and fails once it
 * changes. BattlePatrol runs with a target in Patrol or Birthday_Patrol when patrol dash is not
 * allowed. It may add HearingPointTurn, when the target came from hearing, and BattlePatrolStep,
 * which turns and then issues the bug instruct. It ends once MyAction.IsPatrolBugInstruct is set.
 * When it ends with a last order, it restarts the route FSM state and clears the target.
 * HearingPointTurn races a turn against an eye glance toward the heard point, with a timed
 * give-up. MovetoHearingPosition runs to the heard point and stops early if the target comes into
 * sight.
 */
using app.AI;
using app.AI.CommonEvaluator;
using app.Em3100.Action;
using app.Em3100.Message;

namespace app.Em3100.Goal
{
	/// <summary>
	/// ディスカバリ中の行動
	/// </summary>
	public class UnDiscoveryPatrol : Base
	{
		/// <summary>
		/// Think state seen in the last precondition call, used by processOwn to detect a change.
		/// </summary>
		private ThinkState MyThinkState;

		/// <summary>
		/// この行動による方針が可能であるかを調べる。
		/// </summary>
		public override bool precondition()
		{
			// Recorded even when precondition returns false. Example: chosen in Patrol_Ch3_2, a
			// later switch to Patrol still counts as a change and fails the goal.
			MyThinkState = Context.currentThinkType;

			// 哨戒
			return
				( Context.currentThinkType == ThinkState.Patrol ||
				Context.currentThinkType == ThinkState.Patrol_Ch3_2 ||
				Context.currentThinkType == ThinkState.Birthday_Patrol );
		}

		/// <summary>
		/// この行動による方針が継続中の時の実装を行う。
		/// </summary>
		/// <returns>行動を継続する場合はfalseを戻す。trueの場合は行動が終了する。</returns>
		protected override bool processOwn()
		{
			if ( Context.currentThinkType != MyThinkState )
			{
				sendFailEvent();
            }

			return base.processOwn();
		}
	}

	/// <summary>
	/// 哨戒
	/// </summary>
	public class BattlePatrol : Base
	{
		Em3100Order MyOrder;

		/// <summary>
		/// 初期化
		/// </summary>
		protected override void doSetup()
		{
			base.doSetup();
			// Cached once. terminateOwn reads LastOrder through it.
			MyOrder = Context.GameObject.getComponent<Em3100Order>();
		}

		/// <summary>
		/// この行動による方針が可能であるかを調べる。
		/// </summary>
		public override bool precondition()
		{
			if ( hasTarget() )
			{
				if ( Context.currentThinkType == ThinkState.Patrol 
					|| Context.currentThinkType == ThinkState.Birthday_Patrol )
				{
					// ダッシュできないときのみ
					return !MyStatus.IsCanPatrolDash;
				}
			}

			return false;
		}

		/// <summary>
		/// この行動による方針が開始された時の実装を行う。
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();

			var target = new AITarget();
			target.TargetObj = Context.Target;

			// 行動評価の設定
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.HighScore;

			// SensedHearingから移った場合は振り向きながら性格にポイントを見る
			if ( Context.lastReasonForChangeTarget == EnemyThinkBase.ReasonType.SensedHearing )
			{
				var hearingPointTurn = new HearingPointTurn();
				// A failed hearing turn fails the whole battle patrol.
				hearingPointTurn.FailHandler += () => { this.sendFailEvent(); };
				SubGoalUpdater.addBasicGoal( hearingPointTurn );
			}

			// ターゲット方向を向く
			var battlePatrolStep = new BattlePatrolStep();
			battlePatrolStep.scoreWeight = 100f;
			SubGoalUpdater.addBasicGoal( battlePatrolStep );
		}

		/// <summary>
		/// この行動による方針が継続中の時の実装を行う。
		/// </summary>
		/// <returns>行動を継続する場合はfalseを戻す。trueの場合は行動が終了する。</returns>
		protected override bool processOwn()
		{
			if ( Context.Target == null || MyStatus.IsCanPatrolDash )
			{
				sendFailEvent();
			}

			// The goal ends once the bug instruct flag is set on MyAction.
			return MyAction.IsPatrolBugInstruct;
		}

		/// <summary>
		/// この行動による方針が終了される時の実装を行う。
		/// </summary>
		protected override void terminateOwn()
		{
			base.terminateOwn();

			// 通常哨戒だった場合 地点が見つからなくてPLのもとに帰ってきた場合は次の地点へ行く
			if ( MyOrder.LastOrder != null )
			{
				// Without a route FSM the goal logs an error and leaves the target as it is.
				if ( MyStatus.RouteFSM == null )
				{
					via.debug.errorLine( "[Em3100Goal_Patrol.BattlePatrol.terminateOwn]MyStatus.RouteFSM == null !!" );
					return;
				}
				// Setting the current state again restarts it, and clearing the target lets the
				// route continue.
				MyStatus.RouteFSM.setCurrentState( MyStatus.RouteFSM.getCurrentState() );
				Context.setTarget( null, EnemyThinkBase.ReasonType.Outer );
			}
		}
	}

	/// <summary>
	/// 哨戒時攻撃
	/// </summary>
	public class BattlePatrolStep : Base
	{
		/// <summary>
		/// この行動による方針が可能であるかを調べる。
		/// </summary>
		public override bool precondition()
		{
			// Excludes the hearing case, which is the opposite of HearingPointTurn's precondition.
			// Exactly one of the two is eligible while a target exists.
			return hasTarget() && ( Context.lastReasonForChangeTarget != EnemyThinkBase.ReasonType.SensedHearing );
		}

		/// <summary>
		/// この行動による方針が開始された時の実装を行う。
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();

			var target = new AITarget();
			target.TargetObj = Context.Target;

			// 行動評価の設定
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

			// ターゲット方向を向く
			var turn = new DiscoveryTurn( Context.Target, Action.DiscoveryTurn.Type.Patrol );
			// In Step mode the patrol-type turn is added before the bug instruct.
			SubGoalUpdater.addBasicGoal( turn );
			var PatrolBugInstruct = new PatrolBugInstruct( Context.Target );
			SubGoalUpdater.addBasicGoal( PatrolBugInstruct );
		}

		/// <summary>
		/// この行動による方針が継続中の時の実装を行う。
		/// </summary>
		/// <returns>行動を継続する場合はfalseを戻す。trueの場合は行動が終了する。</returns>
		protected override bool processOwn()
		{
			if ( Context.Target == null || MyStatus.IsCanPatrolDash )
			{
				sendFailEvent();
			}

			// Same end rule as BattlePatrol: it ends once the bug instruct flag is set.
			return MyAction.IsPatrolBugInstruct;
		}
	}

	/// <summary>
	/// Sensed系で新しいポイントを指定された場合 そのポイントに方を向けながら見、
	/// Noneなら見る行動が止まるまで、Findなら注視対象を見つけるか一定時間経ったら追いにいく
	/// </summary>
	public class HearingPointTurn : Base
	{
		/// <summary>
		/// Used both as the give-up delay of the interrupt and as the sleep after termination.
		/// </summary>
		private readonly float WaitTime = 3f;

		/// <summary>
		/// この行動による方針が可能であるかを調べる。
		/// </summary>
		public override bool precondition()
		{
			return hasTarget() && Context.lastReasonForChangeTarget == EnemyThinkBase.ReasonType.SensedHearing;
		}
		
		/// <summary>
		/// この行動による方針が開始された時の実装を行う。
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();

			// An AITarget holding only the heard position. Suspicion and the Back evaluator use
			// it.
			var target = new AITarget()
			{
				TargetPos = Context.Target.Transform.Position
			};
			
			// 行動評価の設定
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			{// 目玉の移動と視界ポイントの注視を同時に行う
				var turn = new DiscoveryTurn( Context.Target, Action.DiscoveryTurn.Type.OrderTurn );
				var suspicion = new Suspicion( target.TargetPos );

				// ターゲット方向を向く時 ターゲットが真後ろの場合は振り向けないので評価を特殊に
				turn.evaluation.addEvaluator( new Back( target, 180f ) );
				turn.SuccessHandler += () =>
				{
					// Sets this HearingPointTurn's own weight to 0 and sleeps both sub-goals for
					// 100 seconds, so whichever finishes first stops the other.
					scoreWeight = 0; // どちらかが成功したらもう一方の行動を止める
					turn.toSleep( 100f );
					suspicion.toSleep( 100f );
				};
				SubGoalUpdater.addBasicGoal( turn );

				suspicion.SuccessHandler += () =>
				{
					scoreWeight = 0; // どちらかが成功したらもう一方の行動を止める
					turn.toSleep( 100f );
					suspicion.toSleep( 100f );
				};
				SubGoalUpdater.addBasicGoal( suspicion );
			}

			// 行動評価の設定
			SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			// Once the wait time has passed and the current action has ended, the target is
			// cleared and the goal fails.
			var worry = new app.AI.CommonGoal.DoSomething( () => { Context.setTarget( null, EnemyThinkBase.ReasonType.Outer ); sendFailEvent(); } );
			worry.evaluation.addEvaluator( new Em3100.Evaluator.WaitTimer( WaitTime ) ); // 待ち続ける時間にして
			worry.evaluation.addEvaluator( new Em3100.Evaluator.IsCurrentActionEnd() ); // さらにSuspisionかTurn上で何か問題が
			SubGoalUpdater.addInterruptGoal( worry );
		}

		/// <summary>
		/// この行動による方針が継続中の時の実装を行う。
		/// </summary>
		/// <returns>行動を継続する場合はfalseを戻す。trueの場合は行動が終了する。</returns>
		protected override bool processOwn()
		{
			// Seeing the target re-sets it with SensedVision as the reason and succeeds. Losing
			// the target fails the goal.
			if ( hasTarget() && Context.visionSensor.findInsightNode( Context.Target ) != null  /* ポイントを見始めたのが分かった場合は終了 */ )
			{
				Context.setTarget( Context.Target, EnemyThinkBase.ReasonType.SensedVision ); // 視界ソースにしてサボる
				sendSuccessEvent();
			}
			else if ( !hasTarget() )
			{
				sendFailEvent();
			}

			return false;
		}

		/// <summary>
		/// この行動による方針が終了される時の実装を行う。
		/// </summary>
		protected override void terminateOwn()
		{
			base.terminateOwn();

			// Sleeps for WaitTime after ending, so it is not chosen again right away.
			toSleep( WaitTime );
		}
	}

	/// <summary>
	/// SensedHearingからの切り替えで方向転換しても視界に目的物を見つけられなかった場合
	/// そのターゲットのポイントまで追跡モードで移動する
	/// </summary>
	public class MovetoHearingPosition : Base
	{
		/// <summary>
		/// Limit of 10 seconds, checked in the move's EndHandler. Its expiry fails the goal.
		/// </summary>
		private TinyTimer FailTimer = new TinyTimer();
		private readonly float FailTime = 10f;
		private bool IsInsightTarget;
		
		/// <summary>
		/// この行動による方針が可能であるかを調べる。
		/// </summary>
		public override bool precondition()
		{
			return hasTarget();
		}

		/// <summary>
		/// この行動による方針が開始された時の実装を行う。
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();

			// Only hearing-based targets need the move. Any other reason succeeds at once.
			if ( Context.lastReasonForChangeTarget != EnemyThinkBase.ReasonType.SensedHearing )
			{
				sendSuccessEvent();
				return;
			}

			var target = Context.Target;
			IsInsightTarget = false;

			FailTimer.set( FailTime, false );

			// 行動評価の設定
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

			{
				// Runs to the target's position at activation and stops within 2 units.
				var move = new app.Em3100.Goal.MoveToPosition( target.Transform.Position );
				move.moveActionCode = new ActionCode( (int)ActionNo.Run );
				move.endDistance = 2f;
				// ターゲットが見えているかどうか
				// 見えていなければFF/ディスカバーに入って/*見えているならそうもっていく*/
				move.navigationStopOnTerminate = false;
				// Returning true ends the move early once the target is in sight. Otherwise the
				// move continues until the fail timer expires.
				move.EndHandler += ( info ) => 
				{
					if(Context.visionSensor.findInsightNode(target) != null)
                    {
						IsInsightTarget = true;
						return true;
					}

					if ( FailTimer.checkUpdate(false) )
					{
						sendFailEvent();
					}

					return false;
				};
				// If the target was never seen on arrival, it is cleared before success is
				// reported.
				move.SuccessHandler += () => { if ( !IsInsightTarget ) { Context.setTarget( null, EnemyThinkBase.ReasonType.Outer ); } sendSuccessEvent(); };
				SubGoalUpdater.addBasicGoal( move );
			}
		}

		/// <summary>
		/// この行動による方針が継続中の時の実装を行う。
		/// </summary>
		/// <returns>行動を継続する場合はfalseを戻す。trueの場合は行動が終了する。</returns>
		protected override bool processOwn()
		{
			// Losing the target at any point fails the goal.
			if ( !hasTarget() )
			{
				sendFailEvent();
			}

			return false;
		}
	}
}
