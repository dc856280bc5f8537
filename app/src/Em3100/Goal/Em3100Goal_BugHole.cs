/*
 * Runs the enemy's fight while it is in the BugHole think state. BattleInsectBath targets the
 * player and caches a spawn interval from the directive. Each frame it spawns an Em5400 on a timer
 * along a random level line above the target, and it plays common messages at random intervals.
 * Its basic sub-goal AttackChoice repeats an instruct action with a sleep after each run. Two
 * interrupt goals react to a timeout (Fall) and to the target climbing a ladder nearby
 * (TargetLadderGenerate). Fall requests the hole death action, and BugHoleDeadAction plays the
 * Dead action once the think state is BugHoleDead.
 */
using System.Collections.Generic;
using app.AI;
using app.Em3100.Action;
using app.Em3100.Message;

namespace app.Em3100.Goal
{
	/// <summary>
	/// 穴の中での戦闘
	/// </summary>
	public class BattleInsectBath : Base
	{
		/// <summary>
		/// Bounds in seconds for the random delay between common messages. setMessageIntervalTime
		/// draws each delay from the range 5 to 10.
		/// </summary>
		private static readonly float CommonMessageTimeMin = 5f;
		private static readonly float CommonMessageTimeMax = 10f;

		/// <summary>
		/// Armed in activateOwn with SpawnInterval and polled with checkUpdate(true) in processOwn
		/// to decide when an Em5400 is spawned.
		/// </summary>
		private TinyTimer SpawnTimer = new TinyTimer();
		/// <summary>
		/// The value 4 is only a default; activateOwn overwrites it with
		/// bugHoleParam.Em5400SpawnInterval before the timer is set.
		/// </summary>
		private float SpawnInterval = 4f;
		private TinyTimer CommonMessageTimer = new TinyTimer();

		protected override void setupMessageList( ref List<TagMessage> list )
		{
			base.setupMessageList( ref list );
			// The list is replaced by the BugHole_Common group and then extended with
			// BugHole_High, so setMessage can draw from both groups.
			list = Em3100MessageData.getTagListFromRandomGroup( TagRandomMessageGroup.BugHole_Common );
			list.AddRange( Em3100MessageData.getTagListFromRandomGroup( TagRandomMessageGroup.BugHole_High ) );
		}

		/// <summary>
		/// この行動による方針が可能であるかを調べる。
		/// </summary>
		public override bool precondition()
		{
			return ( Context.currentThinkType == ThinkState.BugHole );
		}

		/// <summary>
		/// この行動による方針が開始された時の実装を行う。
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();

			var currentDirective = Context.currentDirective;
			// Without an ObjectManager there is no player to target, so the goal fails before any
			// target, timer or sub-goal is set up.
			if ( SingletonBehavior<ObjectManager>.Instance == null )
			{
				sendFailEvent();
				return;
			}

			// プレイヤーをターゲットにする
			var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
			Context.setTarget( player, EnemyThinkBase.ReasonType.Outer );
			var target = new AITarget() { TargetObj = player };

			// The battle-start message is set first and the interval timer is armed after it, so
			// the first common message waits 5 to 10 seconds.
			MyAction.MessageStatus = TagMessage.BugHole_BattleStart_A_0;
			setMessageIntervalTime();

			MyStatus.IsBugHoleHightTension = true;
			SpawnInterval = currentDirective.bugHoleParam.Em5400SpawnInterval;
			SpawnTimer.set( SpawnInterval, false );

			// 行動評価の設定
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

			// AttackChoice is the only basic goal, so under FirstScore it is the one that runs
			// whenever its sleep allows.
			var attackChoice = new AttackChoice();
			SubGoalUpdater.addBasicGoal( attackChoice );

			// 行動評価の設定
			SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;

			// 一定時間で落下
			var fall = new Fall();
			// Interrupts are picked by HighScore, and this weight of 100 lets Fall rank high once
			// its WaitTimer for AutoDeadTimerSec is met.
			fall.scoreWeight = 100f;
			fall.evaluation.addEvaluator( new Em3100.Evaluator.WaitTimer( currentDirective.bugHoleParam.AutoDeadTimerSec ) );
			SubGoalUpdater.addInterruptGoal( fall );

			// ターゲットが梯子で近づいたら敵を生成する
			var ladderGenerate = new TargetLadderGenerate();
			// The AITarget wraps the player chosen above. The height evaluator with 3.5 gates the
			// ladder spawn, together with TargetLadderGenerate's own precondition.
			ladderGenerate.evaluation.addEvaluator( new Em3100.Evaluator.InHeightRange( target, 3.5f ) );
			SubGoalUpdater.addInterruptGoal( ladderGenerate );
		}

		/// <summary>
		/// この行動による方針が継続中の時の実装を行う。
		/// </summary>
		/// <returns>行動を継続する場合はfalseを戻す。trueの場合は行動が終了する。</returns>
		protected override bool processOwn()
		{
			// Spawning, the ladder attack request and messages all pause while the enemy is dead
			// or an external motion task is set. The think-state check below still runs.
			if ( !MyStatus.IsDead && !MyStatus.isSetMotionExternalTask )
			{
				if ( SpawnTimer.checkUpdate( true ) )
				{
					// ターゲットの上空から水平方向へ生成ラインを引く
					var targetPos = Context.Target.Transform.Position;
					// Example: with the target at y = 0, the line starts at y = 2.5 and runs 10
					// units along a random yaw. A pitch of 0 keeps it horizontal.
					var startPos = targetPos + via.vec3.AxisY * 2.5f;
					float yaw = via.math.deg2rad( Util.getRandF( 0f, 360f ) );
					float pitch = via.math.deg2rad( 0f );
					var dir = MathEx.makeOrthogonalCoord( 1f, yaw, pitch );
					var endPos = startPos + dir * 10f;
					var line = new via.LineSegment( startPos, endPos );
					Context.spawnManager.spawnEm5400( line, Em3100SpawnManager.UseType.BugHole );
				}

				// Requested on every frame this branch runs, not only when the timer fires.
				MyAction.requestLadderFallAttackArea();

				// No common message plays during the Attack or Damage actions. The timer is
				// rearmed only when a message is actually played.
				if ( MyAction.myCommandActionController.currentActionNo != (int)ActionNo.Attack
					&& MyAction.myCommandActionController.currentActionNo != (int)ActionNo.Damage
					&& CommonMessageTimer.checkUpdate( false ) )
				{
					setMessageIntervalTime();
					setMessage();
				}
			}

			// Leaving the BugHole state ends this goal through the fail event. processOwn itself
			// always returns false.
			if ( Context.currentThinkType != ThinkState.BugHole )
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
		}

		private void setMessageIntervalTime()
		{
			// Rearms the message timer with a fresh random delay between CommonMessageTimeMin and
			// CommonMessageTimeMax.
			CommonMessageTimer.set( Util.getRandF( CommonMessageTimeMin, CommonMessageTimeMax ), false );
		}
	}

	/// <summary>
	/// 攻撃選択
	/// </summary>
	public class AttackChoice : Base
	{
		public override bool precondition()
		{
			// Always eligible. How often it runs is limited only by the sleep set in terminateOwn.
			return true;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			// 行動評価の設定
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

			// Issues the BugHoleInstruct action. DoWaitPermitted is set so the action may wait for
			// permission to start.
			var attack = new app.AI.CommonGoal.Action() { ActionCode = new ActionCode( (int)ActionNo.BugHoleInstruct ), DoWaitPermitted = true };
			SubGoalUpdater.addBasicGoal( attack );
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();

			var currentDirective = Context.currentDirective;
			// Each time the instruct goal ends, it sleeps for AttackIntervalSec, which spaces out
			// successive instructs.
			toSleep( currentDirective.bugHoleParam.AttackIntervalSec );
		}
	}

	/// <summary>
	/// ターゲットが梯子にいる時に敵を生成する
	/// </summary>
	public class TargetLadderGenerate : Base
	{
		protected override void setupMessageList( ref List<TagMessage> list )
		{
			base.setupMessageList( ref list );
			// Only the TargetUseLadder message group is used for this goal.
			list = Em3100MessageData.getTagListFromRandomGroup( TagRandomMessageGroup.BugHole_TargetUseLadder );
		}

		public override bool precondition()
		{
			if ( !hasTarget() )
			{
				return false;
			}

			// The target must be a player whose status implements IPlayerStatus and who is on a
			// ladder. If the spawn manager is already using an Em5520 spawn, no second spawn is
			// started.
			var playerStatus = Context.targetStatus as IPlayerStatus;
			if ( playerStatus == null )
			{
				return false;
			}

			if ( !playerStatus.isOnLadder )
			{
				return false;
			}

			if ( Context.spawnManager.isUseEm5520SpawnEnemy() )
			{
				return false;
			}

			return true;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			setMessage();

			// ターゲットの背後に生成する
			var spawnPos = Context.Target.Transform.Position + Context.Target.Transform.AxisY * 1f + -Context.Target.Transform.AxisZ * 2.5f;
			Context.spawnManager.spawnEm5520( spawnPos, 1, 1, Em3100SpawnManager.UseType.BugHoleFast );

			// Succeeds right after the spawn, so each selection spawns exactly once.
			sendSuccessEvent();
		}
	}

	/// <summary>
	/// 落下
	/// </summary>
	public class Fall : Base
	{
		public override bool precondition()
		{
			return ( Context.currentThinkType == ThinkState.BugHole );
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			// Stops looking at the target before the hole death action is requested.
			MyStatus.IsLookTarget = false;
			MyAction.requestBugHoleDeadAction();
		}
	}

	/// <summary>
	/// 穴での死亡行動
	/// </summary>
	public class BugHoleDeadAction : Base
	{
		public override bool precondition()
		{
			// Requires the BugHoleDead state and no external motion task, so the dead action does
			// not start on top of a running external motion.
			return ( Context.currentThinkType == ThinkState.BugHoleDead && !MyStatus.isSetMotionExternalTask );
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			// 行動評価の設定
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			// Selection mode and cycle are both set before the single Dead action is added.
			SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

			var deadAction = new app.AI.CommonGoal.Action();
			// Uses the Dead action with sub-code 1.
			deadAction.ActionCode = new ActionCode( (int)ActionNo.Dead, 1 );
			SubGoalUpdater.addBasicGoal( deadAction );
		}

		protected override bool processOwn()
		{
			// Never ends by itself; it stays active until the think system replaces it.
			return false;
		}
	}
}
