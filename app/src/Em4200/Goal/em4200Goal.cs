/*
 * Builds this enemy's goal tree: each goal's constructor adds the evaluators that gate it, and
 * activateOwn sets the SubGoalUpdater's selection modes and pushes subgoals. UnDiscovery idles
 * until Context.Target is set and then sends success. Discovery queues Follow plus the attack
 * interrupts, with Idle last, and Wait, Elevator and Return drive scripted actions. Base caches
 * the action controller and status in doSetup and copies Context.Target into aiTarget on every
 * update before the base update runs.
 */
using System;
using via;

namespace app.Em4200.Goal
{
	/// <summary>
	/// em4200固有動作のゴール設定
	/// </summary>
	public abstract class Base : app.AI.AIGoal<Em4200Think>
	{
		protected Em4200ActionController myActionController { get; private set; }
		protected GameObject myTarget { get; set; }
		protected Em4200Status myStatus { get; private set; }

		/// <summary>
		/// outerTarget lets a parent preset the target a goal works toward, as Return does for
		/// MoveToTarget; isChangeTarget compares that same field with Context.Target.
		/// </summary>
		public GameObject outerTarget { get { return myTarget; } set { myTarget = value; } }

		protected app.AI.AITarget aiTarget { get; private set; }

		public Base()
			: base()
		{
			aiTarget = new app.AI.AITarget();
		}

		protected override void doSetup()
		{
			base.doSetup();

			myActionController = Context.GameObject.getComponent<Em4200ActionController>();
			myStatus = Context.GameObject.getComponent<Em4200Status>();
		}

		public override void update()
		{
			// Refreshed before base.update so that anything base.update runs reads this frame's
			// target.
			aiTarget.TargetObj = Context.Target;

			base.update();
		}

		protected bool hasTarget()
		{
			return Context.Target != null;
		}

		protected bool isChangeTarget()
		{
			return myTarget != Context.Target;
		}
	}

	

	/// <summary>
	/// ターゲット未発見時のゴール
	/// </summary>
	public class UnDiscovery : Base
	{
		public UnDiscovery()
		{
			// The inverted HasTarget evaluator is the counterpart of the plain one in Discovery.
			evaluation.addEvaluator( new Enemy.Evaluator.HasTarget() { IsInverse = true } );
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.HighScore;
			SubGoalUpdater.basicGoalSelectCycle = AI.GoalArbitrator.Cycle.EveryFrame;
			SubGoalUpdater.interruptGoalSelectMode = AI.GoalArbitrator.Mode.HighScore;
			SubGoalUpdater.interruptGoalSelectCycle = AI.GoalArbitrator.Cycle.EveryFrame;

			SubGoalUpdater.addBasicGoal( new Idle( true ) );
		}
		protected override bool processOwn()
		{
			base.processOwn();
			// processOwn returns true on every call, and success is raised on each frame that a
			// target exists.
			if( Context.Target != null )
			{
				sendSuccessEvent();
			}

			return true;
		}

	}

	/// <summary>
	/// ターゲット発見時のゴール
	/// </summary>
	public class Discovery : Base
	{
		public Discovery()
		{
			evaluation.addEvaluator( new Enemy.Evaluator.HasTarget() );
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			// Basic goals are picked with FirstScore here, unlike UnDiscovery's HighScore, while
			// interrupts keep HighScore.
			SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
			SubGoalUpdater.basicGoalSelectCycle = AI.GoalArbitrator.Cycle.EveryFrame;
			SubGoalUpdater.interruptGoalSelectMode = AI.GoalArbitrator.Mode.HighScore;
			SubGoalUpdater.interruptGoalSelectCycle = AI.GoalArbitrator.Cycle.EveryFrame;

			// A figure context gets no Follow and no interrupts, only the Idle added below.
			if( !Context.isFigure )
			{
				SubGoalUpdater.addBasicGoal( new Follow( Context ) );

				SubGoalUpdater.addInterruptGoal( new Grapple( Context ) );
				SubGoalUpdater.addInterruptGoal( new MountTry( Context ) );
				SubGoalUpdater.addInterruptGoal( new Rush( Context ) );

				SubGoalUpdater.addInterruptGoal( new BreathSimple( Context ) );
				SubGoalUpdater.addInterruptGoal( new BreathForce( Context ) );
				SubGoalUpdater.addInterruptGoal( new Breath( Context ) );
			}
			//最後にIdle
			SubGoalUpdater.addBasicGoal( new Idle( false ) );
		}
	}

	/// <summary>
	/// 待機中
	/// </summary>
	public class Wait : Base
	{
		public Wait()
		{
			evaluation.addEvaluator( new Enemy.Evaluator.IsThinkState<ThinkStateSet.Type>( ThinkStateSet.Type.Wait ) );
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			app.AI.CommonGoal.Action eWait = new app.AI.CommonGoal.Action()
			{
				ActionCode = new ActionCode( (int)Em4200.Action.ActionNo.Wait ),
				DoWaitPermitted = true
			};

			SubGoalUpdater.addBasicGoal( eWait );
		}
	}

	/// <summary>
	/// エレベーター中
	/// </summary>
	public class Elevator : Base
	{
		public Elevator()
		{
			evaluation.addEvaluator( new Enemy.Evaluator.IsThinkState<ThinkStateSet.Type>( ThinkStateSet.Type.Elevator ) );
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			SubGoalUpdater.addBasicGoal( new app.AI.CommonGoal.Action{
				ActionCode = new ActionCode( (int)Em4200.Action.ActionNo.Wait, (int)Em4200.Action.Wait.Type.Elevator ),
				DoWaitPermitted = true
			} );
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			//エレベーター状態のまま抜けるときは指示を取り消す
			if( Context.thinkState.isState<ThinkStateSet.Type>( ThinkStateSet.Type.Elevator ) )
			{
				// The EnemyOrder component is fetched only on this path, and setThinkAppear
				// receives Default for both the appear type and the think state.
				EnemyOrder order = Context.GameObject.getComponent<EnemyOrder>();
				order.setThinkAppear(
					new ThinkAppearSet{AppearType = ThinkAppearSet.Type.Default},
					new ThinkStateSet{ThinkState = ThinkStateSet.Type.Default}
				);
			}
		}
	}

	/// <summary>
	/// 指定の場所に移動
	/// </summary>
	public class Return : Base
	{
		protected override void activateOwn()
		{
			base.activateOwn();
			// The target point is read once at activation, so a later reassignment of
			// battleCondition.targetPoint does not redirect the MoveToTarget already queued.
			myTarget = myActionController.battleCondition.targetPoint;
			MoveToTarget moveToTarget = new MoveToTarget()
			{
				outerTarget = myTarget
			};
			// Success is forwarded from MoveToTarget, so Return completes when that move succeeds.
			moveToTarget.SuccessHandler += ()=>{ sendSuccessEvent(); };
			SubGoalUpdater.addBasicGoal( moveToTarget );
		}

		protected override void terminateOwn()
		{
			// Arrived is written in terminateOwn rather than in the success handler, so it does
			// not depend on the move having succeeded.
			base.terminateOwn();
			//到着状態にする
			myActionController.battleCondition.suspendStatus = MoldedActionController.SuspendStatusType.Arrived;
		}

		public Return()
		{
			evaluation.addEvaluator( new Em4200.Evaluator.IsSuspending() );
			evaluation.addEvaluator( new Em4200.Evaluator.HasReturnPoint() );
		}
	}
}
