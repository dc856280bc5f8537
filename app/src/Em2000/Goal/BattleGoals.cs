/*
 * Drives this enemy through the knife-and-grapple battles and the chainsaw battles as nested goal
 * trees. Each battle goal fills its SubGoalUpdater with basic goals and interrupt goals, each
 * gated by evaluators built from lambdas over MyStatus, MyAction and Context.memory, and the
 * arbitrator picks among them by the configured mode and cycle. Phase state lives in
 * Context.memory.chapter1Battle2 and chapter1Battle4, so a flag that one goal sets
 * (forbidKnifeRush, finishedWalkFlow, walkTimer, forbidForceThrow) decides which sibling goal can
 * be selected next. Tuning values are read from Context.battleDirective.
 */
using System;
using app;
using app.AI;
using app.Em2000;
using app.Em2000.Action;

namespace app.Em2000.Goal
{
	/// <summary>
	/// Top-level goal for the chapter 4 battle: it reuses Battle2MainFlow and the chapter1Battle2
	/// memory block, and sets isInChapter4Battle so the shared goals can branch on it.
	/// </summary>
	public class Chapter4Battle : Em2000.Goal.Base
	{
		protected override void activateOwn()
		{
			base.activateOwn();
			this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.StepLoop;
			this.SubGoalUpdater.addBasicGoal(new Battle2MainFlow());

			// とりあえずガラス装備
			if (this.MyEquipManager.equipWeaponIdRight != WeaponID.GlassPiece) {
				// The weapon is equipped only when the right hand holds something else, so
				// activating again does not repeat the equip.
				this.MyEquipManager.equipWeapon(WeaponID.GlassPiece, CharacterDefine.Hand.Right);
			}

			// Resets the shared phase flags before any sub-goal runs: the finish move is not yet
			// permitted, the walk phase is not finished, forced throws are allowed, and the knife
			// rush is forbidden, so runFlow rather than closerRush is the selectable approach
			// attack at first. walkTimer starts at FirstFlowWalkTime and is counted down by
			// Battle2CloserSlow while walking.
			Context.memory.chapter1Battle2.permitFinishMove = false;
			Context.memory.chapter1Battle2.finishedWalkFlow = false;
			Context.memory.chapter1Battle2.forbidForceThrow = false;
			Context.memory.chapter1Battle2.forbidKnifeRush = true;
			Context.memory.chapter1Battle2.walkTimer = Context.battleDirective.chapter1Battle2.FirstFlowWalkTime;

			// While this stays true, Battle2FightFlow never clears forbidKnifeRush, and
			// isCanCounterAttack ignores finishedWalkFlow.
			Context.memory.isInChapter4Battle = true;

			// The first walking message becomes due one MessageInterval after activation.
			this.DrawMessageTimer.set(Context.battleDirective.chapter4Battle.MessageInterval, false, TinyTimer.Mode.Up);

			this.PlayerStatus = this.Target.getCharacterStatus<IPlayerStatus>();

			// Paired with removeRayCast in terminateOwn.
			this.MyAction.requestRayCast();
		}

		protected override bool processOwn()
		{
			// Completes only once the enemy is dead and its death timeline has ended; it then
			// clears think state, reports success and deactivates the GameObject, returning true
			// so processing stops.
			if (this.MyAction.isFinishedDead && this.MyAction.deadTimelineKicker.isEndTimeline()) {
				Context.thinkState.clearState();
				this.sendSuccessEvent();
				app.Util.setActive(this.Context.GameObject, false);
				return true;
			}

			this.updateDrawMessage();

			return false;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			Context.memory.isInChapter4Battle = false;
			this.MyAction.removeRayCast();
		}

		/// <summary>
		/// Requests the walking message only while alive and walking. The timer is re-armed only
		/// when requestMessage returns true; if the request is refused, the timer is not reset.
		/// </summary>
		private void updateDrawMessage()
		{
			if (this.MyStatus.IsDead) {
				return;
			}

			if (!this.MyStatus.IsMoveWalk) {
				return;
			}

			if (this.DrawMessageTimer.checkUpdate(false)) {
				if (Context.requestMessage(Message.Chapter4Battle2Walking)) {
					this.DrawMessageTimer.set(Context.battleDirective.chapter4Battle.MessageInterval, false, TinyTimer.Mode.Up);
				}
			}
		}

		#region 変数
		/// <summary>
		/// Counts up and is armed with MessageInterval in activateOwn and after each accepted
		/// message.
		/// </summary>
		private TinyTimer DrawMessageTimer = new TinyTimer();
		private IPlayerStatus PlayerStatus;
		#endregion
	}

	// ゲーム中に流れるメインフロー
	// ハントボーイ戦2・4のメインフロー
	public class Battle2MainFlow : Em2000.Goal.Base
	{
		/// <summary>
		/// Registers the fight flow as the only basic goal, then adds interrupt goals in this
		/// order: enemy death, player death, finish flow, forced throw.
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();

			this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			this.SubGoalUpdater.addBasicGoal(new Battle2FightFlow());

			this.SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			Battle2Dead dead = new Battle2Dead();
			// Death takes over only when the enemy is not grappling, so a death during a grapple
			// waits for the grapple to end.
			dead.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => {	return this.MyStatus.IsDead;	}));
			dead.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => {	return !this.MyStatus.IsGrapple;	}));
			this.SubGoalUpdater.addInterruptGoal(dead);

			Battle2PlayerDead playerDead = new Battle2PlayerDead();
			// Player death is selectable only when the target is dead and this enemy is in a move
			// state.
			playerDead.evaluation.addEvaluator(new Evaluator.IsTargetDeadEvaluator());
			playerDead.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => { return this.MyStatus.IsMove; }));
			this.SubGoalUpdater.addInterruptGoal(playerDead);

			Battle2FinishFlow finishFlow = new Battle2FinishFlow();
			// The finish flow is driven only by the isChapter1Battle2Pinch status.
			finishFlow.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => { return this.MyStatus.isChapter1Battle2Pinch; }));
			this.SubGoalUpdater.addInterruptGoal(finishFlow);

			Battle2ForceThrowFlow forceThrowFlow = new Battle2ForceThrowFlow();
			// A forced throw needs the target in the grapple zone, forbidForceThrow cleared, and
			// the enemy neither grappling nor attacking. In this code forbidForceThrow is only
			// ever set to false: at activation and when a knife rush or attack-to-grapple flow
			// ends.
			forceThrowFlow.evaluation.addEvaluator(new Evaluator.IsTargetInGrappleZoneEvaluator());
			forceThrowFlow.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => { return !Context.memory.chapter1Battle2.forbidForceThrow; }));
			forceThrowFlow.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => { return !this.MyStatus.IsGrapple; }));
			forceThrowFlow.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => { return !this.MyStatus.IsAttack; }));
			this.SubGoalUpdater.addInterruptGoal(forceThrowFlow);
		}

		/// <summary>
		/// Always returns false, so this flow never finishes by itself.
		/// </summary>
		protected override bool processOwn()
		{
			return false;
		}
	}

	// 戦闘フロー
	public class Battle2FightFlow : Em2000.Goal.Base
	{
		/// <summary>
		/// Unavailable once dead; otherwise the base rules decide.
		/// </summary>
		public override bool precondition()
		{
			if (this.MyStatus.IsDead) {
				return false;
			}

			return base.precondition();
		}

		/// <summary>
		/// Builds the walk-to-run approach as the basic goal, then the knife rush, run attack and
		/// counter as interrupt goals fetched from Pool by index.
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();

			AITarget aiTarget = new AITarget { TargetObj = this.Target };

			this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

			Battle2CloserSlowToFastFlow closerToFastFlow = new Battle2CloserSlowToFastFlow();
			this.SubGoalUpdater.addBasicGoal(closerToFastFlow);

			// ナイフラッシュ
			this.SubGoalUpdater.interruptGoalSelectSetting = new GoalArbitrator.Setting { selectMode = GoalArbitrator.Mode.FirstScore, selectCycle = GoalArbitrator.Cycle.Permitted };
			app.AI.Goal closerRush = Pool.clearFetch(5);
			// The knife rush is offered only when the target passes the Front check with 120.0f,
			// is inside the walk/run rush ranges, the enemy is moving or cancelling into movement,
			// forbidKnifeRush is false and no wall is between them.
			closerRush.evaluation.addEvaluator(new CommonEvaluator.Front(aiTarget, 120.0f));
			closerRush.evaluation.addEvaluator(new Evaluator.WalkRunInRange(Context.Target, Context.battleDirective.chapter1Battle2.WalkKnifeRushRange, Context.battleDirective.chapter1Battle2.RunKnifeRushRange));
			closerRush.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => { return this.MyStatus.IsMove || this.MyStatus.IsCancelToMove; }));		// 移動中 or 移動キャンセル中のみ選択
			closerRush.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => { return !Context.memory.chapter1Battle2.forbidKnifeRush; }));				// ナイフラッシュ禁止フラグが立っていない時のみ選択
			closerRush.evaluation.addEvaluator(new Evaluator.IsNoWallBetweenTarget());																		// ターゲット間に壁がなければ選択
			// On activation walkTimer is refreshed, but only after the walk phase has ended. On
			// termination, a successful grapple forbids the rush again, which hands selection back
			// to runFlow.
			closerRush.ActivateHandler += resetWalkTimer;
			closerRush.TerminateHandler += () => { if (this.MyStatus.isGrappleSucceed) { Context.memory.chapter1Battle2.forbidKnifeRush = true; } };
			this.SubGoalUpdater.addInterruptGoal(closerRush);

			// ラン
			app.AI.Goal runFlow = Pool.clearFetch(2);
			// runFlow mirrors closerRush with the knife attack ranges instead of the rush ranges.
			// It requires forbidKnifeRush to be true, so at most one of the two passes that flag
			// check at a time.
			runFlow.evaluation.addEvaluator(new CommonEvaluator.Front(aiTarget, 120.0f));
			runFlow.evaluation.addEvaluator(new Evaluator.WalkRunInRange(Context.Target, Context.battleDirective.chapter1Battle2.WalkKnifeAttackRange, Context.battleDirective.chapter1Battle2.RunKnifeAttackRange));
			runFlow.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => { return this.MyStatus.IsMove || this.MyStatus.IsCancelToMove; }));		// 移動中 or 移動キャンセル中のみ選択
			runFlow.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => { return Context.memory.chapter1Battle2.forbidKnifeRush; }));					// ナイフラッシュ禁止フラグが立っているときのみ選択
			runFlow.ActivateHandler += resetWalkTimer;
			runFlow.TerminateHandler +=
				() =>
				{
					// Outside chapter 4, ending a run after the walk phase re-enables the rush.
					// This makes the two alternate: rush, grapple succeeds, run, rush again.
					if (Context.memory.chapter1Battle2.finishedWalkFlow && !Context.memory.isInChapter4Battle) {
						Context.memory.chapter1Battle2.forbidKnifeRush = false;
					}
				};
			this.SubGoalUpdater.addInterruptGoal(runFlow);

			// カウンター
			app.AI.Goal counter = Pool.clearFetch(3);
			// The counter is added only when the pool returned a goal. It fires while taking
			// damage with the target inside CounterAttackRange, measured without navigation.
			if (counter != null) {
				counter.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => { return this.MyStatus.IsDamage; }));
				counter.evaluation.addEvaluator(new CommonEvaluator.InRange(aiTarget, Context.battleDirective.chapter1Battle2.CounterAttackRange, useNav: false));
				this.SubGoalUpdater.addInterruptGoal(counter);
			}
		}

		/// <summary>
		/// Ends the walk phase once damageCount reaches ToSecondFlowAttackCounter or walkTimer has
		/// run out. For example, with a threshold of 3, the third counted hit ends it even with
		/// time left. It happens once, because finishedWalkFlow is not cleared here; afterwards
		/// walkTimer is reloaded with SecondFlowWalkTime.
		/// </summary>
		protected override bool processOwn()
		{
			if (!Context.memory.chapter1Battle2.finishedWalkFlow) {
				if (Context.memory.chapter1Battle2.damageCount >= Context.battleDirective.chapter1Battle2.ToSecondFlowAttackCounter || Context.memory.chapter1Battle2.walkTimer <= 0.0f) {
					Context.memory.chapter1Battle2.finishedWalkFlow = true;
					if (!Context.memory.isInChapter4Battle) {
						Context.memory.chapter1Battle2.forbidKnifeRush = false;
					}
					this.resetWalkTimer();
				}
			}

			return false;
		}

		// userdataを直接操作しないと、派生クラスへの切り替え時に値が引き継がれないので。。。
		private void resetWalkTimer()
		{
			// Acts only after the walk phase. During the first phase, starting a rush or run does
			// not reload the timer, so it keeps counting down from FirstFlowWalkTime.
			if (Context.memory.chapter1Battle2.finishedWalkFlow) {
				Context.memory.chapter1Battle2.walkTimer = Context.battleDirective.chapter1Battle2.SecondFlowWalkTime;
			}
		}
	}

	/// <summary>
	/// 最後の突進＋グラップル中の時間停止、立ち上がり中にプレイヤが逃げ出すとそっちへ走っていってしまうのを対処
	/// </summary>
	public class Battle2FinishFlow : Goal.MoveGrappleFlowBase
	{
		/// <summary>
		/// Configures the base move-then-grapple flow to approach with CloserFast and grapple with
		/// KnifeRush, using the walk rush range and the run attack range as the grapple check.
		/// Motion is cached for the speed reset in terminateOwn.
		/// </summary>
		protected override void doSetup()
		{
			base.doSetup();

			this.MoveGoalId = GoalId.Chapter1Battle2CloserFast;
			this.GrappleGoalId = GoalId.Chapter1Battle2KnifeRush;
			this.GrappleInRangeEvaluator = new Evaluator.WalkRunInRange(Context.Target, Context.battleDirective.chapter1Battle2.WalkKnifeRushRange, Context.battleDirective.chapter1Battle2.RunKnifeAttackRange);
			this.Motion = Context.GameObject.getComponent<via.motion.Motion>();
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			// Damage reactions are suppressed for the whole flow and restored in terminateOwn.
			// permitFinishMove is not cleared on termination.
			this.MyAction.isForbidDamageReaction = true;
			Context.memory.chapter1Battle2.permitFinishMove = true;
		}

		protected override bool processOwn()
		{
			// The back speed-up is updated before base processing. terminateOwn puts motion speed
			// back to 1.0 so the speed-up does not carry past this flow.
			this.updateSpeedUpOnPlayerBack();
			return base.processOwn();
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			this.MyAction.isForbidDamageReaction = false;
			this.Motion.setMotionSpeed(1.0f);
		}
	}

	/// <summary>
	/// 通常戦闘中行動フロー。ウォークからランに移行する。
	/// </summary>
	public class Battle2CloserSlowToFastFlow : Em2000.Goal.Base
	{
		/// <summary>
		/// Blocked only while grappling. Otherwise it returns true without consulting
		/// base.precondition.
		/// </summary>
		public override bool precondition()
		{
			if (this.MyStatus.IsGrapple) {
				return false;
			}

			return true;
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			// Re-evaluating every frame lets the choice between fast and slow approach change on
			// the same frame a condition flips.
			this.SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

			// 移動
			Battle2CloserFast fast = Pool.clearFetch(1) as Battle2CloserFast;
			// walkTimer, which Battle2CloserSlow decrements, feeds this first evaluator. The slow
			// goal is added after this one with no evaluators of its own.
			fast.evaluation.addEvaluator(0, new Evaluator.ConditionEvaluator(() => { return Context.memory.chapter1Battle2.walkTimer <= 0.0f; }));	// タイマが0になり、ウォーク→ラン強制移行
			fast.evaluation.addEvaluator(1, new Evaluator.ConditionEvaluator(() => { return this.MyStatus.IsMoveRun; }));														// ラン中
			fast.evaluation.addEvaluator(2, new Evaluator.ConditionEvaluator(() => { return Context.memory.chapter1Battle2.targetGrapplePoint != null; }));							// プレイヤのグラップルポイントが指定されている
			this.SubGoalUpdater.addBasicGoal(fast);

			Battle2CloserSlow slow = Pool.clearFetch(0) as Battle2CloserSlow;
			this.SubGoalUpdater.addBasicGoal(slow);
		}

		protected override bool processOwn()
		{
			return false;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}

	/// <summary>
	/// Same move-then-grapple shape with a counter branch. The counter and throw checks both use
	/// WalkKnifeRushRange and ThrowRange.
	/// </summary>
	public class Battle2ThrowFlow : Goal.MoveGrappleFlowBase
	{
		protected override void doSetup()
		{
			base.doSetup();

			this.MoveGoalId = GoalId.Chapter1Battle2CloserFast;
			this.CounterGoalId = GoalId.Chapter1Battle2Counter;
			this.CounterEvaluator = new Evaluator.WalkRunInRange(Context.Target, Context.battleDirective.chapter1Battle2.WalkKnifeRushRange, Context.battleDirective.chapter1Battle2.ThrowRange);
			this.GrappleGoalId = GoalId.Chapter1Battle2Throw;
			this.GrappleInRangeEvaluator = new Evaluator.WalkRunInRange(Context.Target, Context.battleDirective.chapter1Battle2.WalkKnifeRushRange, Context.battleDirective.chapter1Battle2.ThrowRange);
		}
	}

	/// <summary>
	/// Forced throw entered from the main flow's interrupt. It approaches with CloserFast and
	/// throws within the throw range.
	/// </summary>
	public class Battle2ForceThrowFlow : Goal.MoveGrappleFlowBase
	{
		protected override void doSetup()
		{
			base.doSetup();

			this.MoveGoalId = GoalId.Chapter1Battle2CloserFast;
			this.GrappleGoalId = GoalId.Chapter1Battle2Throw;
			this.GrappleInRangeEvaluator = new Evaluator.WalkRunInRange(Context.Target, Context.battleDirective.chapter1Battle2.WalkKnifeRushRange, Context.battleDirective.chapter1Battle2.ThrowRange);
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			this.MyAction.isForbidDamageReaction = true;
		}

		protected override bool processOwn()
		{
			// Reports success and returns true immediately, skipping base processing and the
			// speed-up for that frame.
			if (Context.memory.chapter1Battle2.targetGrapplePoint == null) {
				// プレイヤのグラップルポイントが変化した→プレイヤが逃げ出した
				// なので、この行動目標は終了
				this.sendSuccessEvent();
				return true;
			}

			// Speed-up happens only while the grapple point is still set, because the check above
			// returns first otherwise.
			this.updateSpeedUpOnPlayerBack();

			return base.processOwn();
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			this.MyAction.isForbidDamageReaction = false;
			this.Motion.setMotionSpeed(1.0f);
			// Leaving a forced throw reloads walkTimer with SecondFlowWalkTime whatever the
			// current phase is.
			Context.memory.chapter1Battle2.walkTimer = Context.battleDirective.chapter1Battle2.SecondFlowWalkTime;
		}
	}

	/// <summary>
	/// 近接制御
	/// </summary>
	public class Battle2CloserSlow : MoveToBase
	{
		protected override ActionNo ActionID
		{
			get {
				return ActionNo.Chapter1Battle2CloserSlow;
			}
		}

		/// <summary>
		/// endDistance defaults to 0.1 when the pool or caller gives none.
		/// </summary>
		public Battle2CloserSlow(float endDistance = 0.1f)
		{
			this.EndDistance = endDistance;
		}

		protected override void doSetup()
		{
			base.doSetup();
			// The surface may be absent, so activateOwn and terminateOwn check it for null before
			// use.
			NavigationSurface = Context.GameObject.getComponent<via.navigation.NavigationSurface>();
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			if ( NavigationSurface != null ){
				NavigationSurface.LineOptimizeTiming = via.navigation.Navigation.TraceLineOptimizeTiming.None;
			}
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			if ( NavigationSurface != null ){
				NavigationSurface.LineOptimizeTiming = via.navigation.Navigation.TraceLineOptimizeTiming.None;
			}
		}

		protected override bool processOwn()
		{
			if (this.MyStatus.IsMoveWalk) {
				// walkTimer drains by frame time only on walking frames. For example, at 0.016 s
				// per frame a 5 s timer runs out after about 313 walking frames; running or
				// standing frames do not count.
				Context.memory.chapter1Battle2.walkTimer -= via.Application.ElapsedSecond;
			}
			return base.processOwn();
		}

		via.navigation.NavigationSurface NavigationSurface;
	}

	/// <summary>
	/// 近接制御
	/// </summary>
	public class Battle2CloserFast : MoveToBase
	{
		protected override ActionNo ActionID
		{
			get {
				return ActionNo.Chapter1Battle2CloserFast;
			}
		}

		/// <summary>
		/// Same default endDistance as the slow approach.
		/// </summary>
		public Battle2CloserFast(float endDistance = 0.1f)
		{
			this.EndDistance = endDistance;
		}

		protected override void doSetup()
		{
			base.doSetup();
			NavigationSurface = Context.GameObject.getComponent<via.navigation.NavigationSurface>();
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			if ( NavigationSurface != null ){
				NavigationSurface.LineOptimizeTiming = via.navigation.Navigation.TraceLineOptimizeTiming.None;
			}
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			if ( NavigationSurface != null ){
				NavigationSurface.LineOptimizeTiming = via.navigation.Navigation.TraceLineOptimizeTiming.None;
			}
		}

		via.navigation.NavigationSurface NavigationSurface;
	}

	/// <summary>
	/// 反撃
	/// </summary>
	public class Battle2Counter : AttackBase
	{
		protected override void doSetup()
		{
			base.doSetup();
			this.ActionCode = new ActionCode(15);
		}
	}

	/// <summary>
	/// ナイフ刺し
	/// </summary>
	public class Battle2KnifeStab : GrappleBase
	{
		protected override ActionNo ActionID
		{
			get {
				return ActionNo.Chapter1Battle2KnifeStab;
			}
		}
	}

	/// <summary>
	/// ナイフラッシュ
	/// </summary>
	public class Battle2KnifeRush : GrappleBase
	{
		protected override ActionNo ActionID
		{
			get {
				return ActionNo.Chapter1Battle2KnifeRush;
			}
		}

		/// <summary>
		/// Ending a knife rush allows forced throws again.
		/// </summary>
		protected override void terminateOwn()
		{
			base.terminateOwn();
			Context.memory.chapter1Battle2.forbidForceThrow = false;
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			// Reset on each activation so the facial override can be applied again on a later
			// rush.
			this.IsSetNoDefaultFacial = false;
		}

		protected override bool processOwn()
		{
			// The facial override is applied once, on the first frame the enemy is found dead
			// during the rush. The flag prevents repeated setDefaultFacial calls.
			if (!this.IsSetNoDefaultFacial) {
				if (this.MyStatus.IsDead) {
					Context.setDefaultFacial(Em2000Think.FacialBasicID.NoDefault);
					this.IsSetNoDefaultFacial = true;
				}
			}
			return base.processOwn();
		}

		bool IsSetNoDefaultFacial;
    }

	public class Battle2Throw : GrappleBase
	{
		protected override ActionNo ActionID
		{
			get {
				return ActionNo.Chapter1Battle2Throw;
			}
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}

	/// <summary>
	/// processOwn always returns false, so this goal never finishes by itself.
	/// </summary>
	public class Battle2PlayerDead : Em2000.Goal.Base
	{
		protected override bool processOwn()
		{
			return false;
		}
	}

	public class Battle2Dead : Em2000.Goal.Base
	{
		protected override bool processOwn()
		{
			return false;
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			// The facial is switched once, at activation, rather than every frame.
			Context.setDefaultFacial(Em2000Think.FacialBasicID.NoDefault);
		}
	}

	/// <summary>
	/// 攻撃＋グラップルフロー
	/// </summary>
	public class Battle2AttackToGrapple : Em2000.Goal.Base
	{
		/// <summary>
		/// Re-evaluates three basic goals every frame: a knife stab when the attack hit and was not
		/// guarded, a counter when isCanCounterAttack allows it, and a normal attack while moving.
		/// The stab and the counter report success when they end. The normal attack reports success
		/// only if it neither hit for a grapple nor allows a counter, leaving the next selection to
		/// the stab or the counter.
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();

			AITarget aiTarget = new AITarget();
			aiTarget.TargetObj = this.Target;

			// 攻撃目標選択設定
			this.SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting { selectMode = GoalArbitrator.Mode.FirstScore, selectCycle = GoalArbitrator.Cycle.EveryFrame };

			// ナイフ刺し
			Battle2KnifeStab knifeStabGoal = new Battle2KnifeStab();
			knifeStabGoal.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => { return this.MyAction.isHitAttackToGrapple; }));
			knifeStabGoal.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => { return !this.MyAction.isGuardAttackToGrapple; }));
			knifeStabGoal.TerminateHandler += () => { this.sendSuccessEvent(); };
			this.SubGoalUpdater.addBasicGoal(knifeStabGoal);

			// 反撃
			Battle2Counter counterGoal = new Battle2Counter();
			counterGoal.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => { return isCanCounterAttack(); }));
			counterGoal.TerminateHandler += () => { this.sendSuccessEvent(); };
			this.SubGoalUpdater.addBasicGoal(counterGoal);

			// 通常攻撃
			Battle2Attack attackGoal = new Battle2Attack();
			attackGoal.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => { return this.MyStatus.IsMove; }));
			attackGoal.TerminateHandler += () =>
				{
					if (!this.MyAction.isHitAttackToGrapple && !isCanCounterAttack())
					{
						this.sendSuccessEvent();
					}
				};
			this.SubGoalUpdater.addBasicGoal(attackGoal);
		}

		protected override bool processOwn()
		{
			// Speed-up is applied only while the player's grapple point is set.
			if (Context.memory.chapter1Battle2.targetGrapplePoint != null) {
				this.updateSpeedUpOnPlayerBack();
			}

			return base.processOwn();
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			// Allows forced throws again and restores normal motion speed on the way out.
			Context.memory.chapter1Battle2.forbidForceThrow = false;
			this.Motion.setMotionSpeed(1.0f);
		}

		/// <summary>
		/// Requires an attack in progress and an XZ distance within CounterAttackRange. Outside
		/// chapter 4 the counter is also barred after the walk phase. For example, with
		/// CounterAttackRange 2.0, a target 2.5 away on XZ returns false even mid-attack.
		/// </summary>
		private bool isCanCounterAttack()
		{
			if (!this.MyStatus.IsAttack) {
				return false;
			}

			if (this.getDistanceXZToTargetRoot() > Context.battleDirective.chapter1Battle2.CounterAttackRange) {
				return false;
			}

			if (!Context.memory.isInChapter4Battle) {
				if (Context.memory.chapter1Battle2.finishedWalkFlow) {
					return false;
				}
			}

			return true;
		}
	}

	/// <summary>
	/// 通常攻撃
	/// </summary>
	public class Battle2Attack : AttackBase
	{
		protected override void doSetup()
		{
			base.doSetup();
			this.ActionCode = new ActionCode(18);
		}
	}
}

namespace app.Em2000.Goal
{
	// ハントボーイ戦1
	public class Chapter1Battle3 : Em2000.Goal.Base
	{
		protected override void activateOwn()
		{
			base.activateOwn();
			// Sets the selection mode and cycle but registers no sub-goals here.
			this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			this.SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;
		}

		protected override bool processOwn()
		{
			// The result of base processing is ignored; this goal always reports not finished.
			base.processOwn();

			return false;
		}
	}
}

namespace app.Em2000.Goal
{
	/// <summary>
	/// Shared walking-message logic for the chainsaw battles. Each time MessageIntervalTimer fires
	/// while walking, it chooses a line from the discovery state and which messages have already
	/// completed.
	/// </summary>
	public class ChainsawBattleBase : Em2000.Goal.Base
	{
		protected override void activateOwn()
		{
			base.activateOwn();
			// The first message waits a fixed 3.0 seconds; later intervals come from
			// chapter1Battle4.MessageInterval.
			this.MessageIntervalTimer.set(3.0f, false, TinyTimer.Mode.Up);
		}

		protected override bool processOwn()
		{
			// While a continuous message is updating, the interval timer is neither checked nor
			// reset.
			if (Context.checkUpdateContinuousMessage()) {
				// 継続メッセージ更新中は何もしない
				return false;
			}

			if (this.MyStatus.IsMoveWalk && this.MessageIntervalTimer.checkUpdate(false)) {
				// 歩行中
				Message message = Message.Chapter1Battle4Walking;
				// Undiscovered: the first finding line until it completes, then the second.
				// Discovered: the looking line in ThirdFlow until it completes; otherwise the
				// default walking line.
				if (!this.MyStatus.isDiscovery) {
					// 未発見
					if (!(Context.isMessageCompleted(Message.Chapter1Battle4Finding1))) {
						message = Message.Chapter1Battle4Finding1;
					} else {
						message = Message.Chapter1Battle4Finding2;
					}
				} else {
					// 発見
					if (Context.memory.chapter1Battle4.battle4State == Battle4State.ThirdFlow && !Context.isMessageCompleted(Message.Chapter1Battle4Looking)) {
						message = Message.Chapter1Battle4Looking;
					}
				}

				if (Context.requestMessage(message)) {
					// メッセージが再生中でなかったら、呼び出し成功
					this.MessageIntervalTimer.set(Context.battleDirective.chapter1Battle4.MessageInterval, false, TinyTimer.Mode.Up);
				}
			}

			return false;
		}

		#region 変数
		private TinyTimer MessageIntervalTimer = new TinyTimer();
		#endregion
	}

	public class Chapter1Battle4 : ChainsawBattleBase
	{
		public override bool precondition()
		{
			return true;
		}

		protected override void doSetup()
		{
			base.doSetup();
			// Clears the battle state and loads both flow timers from the directive before
			// activation.
			Context.memory.chapter1Battle4.resetState();
			Context.memory.chapter1Battle4.didStartAttack = false;
			Context.memory.chapter1Battle4.firstFlowTimer = Context.battleDirective.chapter1Battle4.FirstFlowEndTime;
			Context.memory.chapter1Battle4.secondFlowTimer = Context.battleDirective.chapter1Battle4.SecondFlowEndTime;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			SubGoalUpdater.addBasicGoal(new Battle4MainFlow());

			// Pillars are queried only when missing or empty, so a list already held in memory is
			// reused when the goal activates again.
			if (Context.memory.chapter1Battle4.Pillars == null || Context.memory.chapter1Battle4.Pillars.Count == 0) {
				Context.memory.chapter1Battle4.Pillars = SingletonBehavior<ObjectManager>.Instance.findObjectList( Group.Prop ,new QueryInfo( ObjectLabel.Attribute.EmKnockable ) );
			}

			this.MyAction.requestRayCast();
		}

		protected override bool processOwn()
		{
			return base.processOwn();
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			this.MyAction.removeRayCast();
		}
	}

	/// <summary>
	/// ダメージ感知での打ち上げ投げチュートリアル
	/// </summary>
	public class Chapter43Battle : ChainsawBattleBase
	{
		public override bool precondition()
		{
			return true;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			// Basic goals are added in the order sleep, start attack, battle flow.
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

			var sleep = new Chapter43Sleep();
			SubGoalUpdater.addBasicGoal(sleep);

			var start = new Battle4StartAttackFlow();
			// この段階でチェーンソー装備
			start.ActivateHandler += () => {
				var em = Context.GameObject.getComponent<EquipManager>();
				em.equipWeapon(WeaponID.ChainSaw, CharacterDefine.Hand.Right);
			};
			SubGoalUpdater.addBasicGoal(start);

			SubGoalUpdater.addBasicGoal( new Chapter43BattleFlow() );
		}

		protected override bool processOwn()
		{
			return base.processOwn();
		}
	}

	public class Battle4MainFlow : Em2000.Goal.Base
	{ 
		public override bool precondition()
		{
			return true;
		}

		protected override void doSetup()
		{
			base.doSetup();
			// Cached here; processOwn and terminateOwn use it without a null check.
			this.Pushback = Context.GameObject.getComponent<PushbackWeapon>();
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

			Battle4StartAttackFlow startAttack = new Battle4StartAttackFlow();
			// The start attack is selectable only while didStartAttack is false, which
			// Chapter1Battle4.doSetup sets.
			startAttack.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => { return !Context.memory.chapter1Battle4.didStartAttack; }));
			this.SubGoalUpdater.addBasicGoal(startAttack);

			this.SubGoalUpdater.addBasicGoal(new Battle4Discovery());
			this.SubGoalUpdater.addBasicGoal(new Battle4UnDiscovery());

			// ゲーム中全体
			this.SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			Battle4Dead dead = new Battle4Dead();
			// Same gating as the Battle2 death interrupt: dead and not grappling.
			dead.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => { return this.MyStatus.IsDead; }));
			dead.evaluation.addEvaluator(new Evaluator.ConditionEvaluator(() => { return !this.MyStatus.IsGrapple; }));
			this.SubGoalUpdater.addInterruptGoal(dead);
		}

		protected override bool processOwn()
		{
			// The pushback weapon is active only on frames spent in a move state. terminateOwn
			// forces it off so it does not stay active after the flow ends.
			if (this.MyStatus.IsMove) {
				this.Pushback.IsActive = true;
			} else {
				this.Pushback.IsActive = false;
			}
			return false;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			this.Pushback.IsActive = false;
		}

		#region 変数
		private PushbackWeapon Pushback;
		#endregion
	}
}
