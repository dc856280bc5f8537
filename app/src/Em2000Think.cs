/*
 * Runs the thinking for the Em2000 enemy. It keeps one WorkingMemory of per-battle state that
 * goals and components such as Em2000StrikeController read and write. It takes its target from the
 * vision sensor or falls back to the player, and builds its goals: createGoals fills GoalPool with
 * sub-goals from createGoal, and setupGoals adds one basic goal per chapter battle, each scored by
 * a SpecifiedThinkState evaluator. Dialogue runs through MessageContainer objects built once in
 * doAwake and keyed by Message; requestMessage starts a container and checkUpdateContinuousMessage
 * advances it line by line.
 */
using System;
using System.Collections.Generic;
using app.AI;
using app.Em2000;
using app.Em2000.Goal;
using app.Em2000.Evaluator;

namespace app {
	[via.attribute.MenuCategory("Behavior/Enemy/Em2000/")]
	public class Em2000Think : EnemyThinkBase {
		/// <summary>
		/// 遠ナミさん固有の思考状態ワーキングメモリです。
		/// </summary>
		public class WorkingMemory {
			/// <summary>
			/// 第一戦闘メモリ get
			/// </summary>
			public WorkingMemory.Chapter1Battle1 chapter1Battle1 { get { return Battle1Memory; } }

			/// <summary>
			/// 第一戦闘メモリ2
			/// </summary>
			public WorkingMemory.Chapter1Battle2 chapter1Battle2 { get { return Battle2Memory; } }

			/// <summary>
			/// 第一戦闘メモリ4
			/// </summary>
			public WorkingMemory.Chapter1Battle4 chapter1Battle4 { get { return Battle4Memory; } }

			/// <summary>
			/// ナビゲーションを再始動します。
			/// </summary>
			public bool restartNavigation {
				get { return RestartNavigation; }
				set { RestartNavigation = value; }
			}

			/// <summary>
			/// 攻撃が命中したか
			/// </summary>
			public bool isAttackHit {
				// Em2000StrikeController.doStrikePlayer sets this to true on each strike against
				// the player, and nothing in this class clears it, so a reader that needs a
				// per-attack result has to reset it.
				get { return IsLastAttackHit; }
				set { IsLastAttackHit = value; }
			}

			/// <summary>
			/// 移動するかもしれない掴みポイント
			/// </summary>
			public Em2000GrapplePoint candidateGrapplePoint
			{
				get { return CandidateGrapplePoint; }
				set { CandidateGrapplePoint = value; }
			}

			/// <summary>
			/// ナビゲーションを再始動します。
			/// </summary>
			private bool RestartNavigation = false;

			/// <summary>
			/// 最後の攻撃が命中したか
			/// </summary>
			private bool IsLastAttackHit;

			/// <summary>
			/// 移動するかもしれない掴みポイント
			/// </summary>
			private Em2000GrapplePoint CandidateGrapplePoint;

			public Em2000WallBreakMansionAISetInfo wallBreakSetInfo { get { return WallBreakSetInfo; } set { WallBreakSetInfo = value; } }
			
			/// <summary>
			/// 壊す壁情報セット
			/// </summary>
			private Em2000WallBreakMansionAISetInfo WallBreakSetInfo;

			/// <summary>
			/// 第4章に入っているかどうか
			/// </summary>
			public bool isInChapter4Battle { get; set; }


			/// <summary>
			/// 第一戦闘メモリ
			/// </summary>
			private WorkingMemory.Chapter1Battle1 Battle1Memory = new WorkingMemory.Chapter1Battle1();
			/// <summary>
			/// Each battle memory is created together with WorkingMemory and exposed through a
			/// getter-only property, so goals change its fields in place and can never swap in a
			/// new instance.
			/// </summary>
			public class Chapter1Battle1 {
				/// <summary>
				/// 終了したかどうか
				/// </summary>
				public bool isFinished { get; set; }
			}

			/// <summary>
			/// 第一戦闘2メモリ
			/// </summary>
			private WorkingMemory.Chapter1Battle2 Battle2Memory = new WorkingMemory.Chapter1Battle2();
			/// <summary>
			/// Shared state for the second chapter 1 battle: a damage counter, a walk timer, flags
			/// that gate the finishing move, the walk flow and the forced throw or knife rush, and
			/// the grapple point being targeted.
			/// </summary>
			public class Chapter1Battle2 {
				/// <summary>
				/// ダメージを受けた回数
				/// </summary>
				public int damageCount { get; set; }

				/// <summary>
				/// 歩きゴール用タイマ
				/// </summary>
				public float walkTimer { get { return WalkTimer; } set { WalkTimer = value; if (WalkTimer < 0) { WalkTimer = 0; } } }
				/// <summary>
				/// The walkTimer setter clamps the stored value at zero, so a countdown such as
				/// walkTimer -= deltaTime stops at 0; setting 0.1 and then subtracting 0.3 stores
				/// 0, not -0.2.
				/// </summary>
				private float WalkTimer;

				/// <summary>
				/// 終わりの動きが許可されたかどうか
				/// </summary>
				public bool permitFinishMove { get; set; }

				/// <summary>
				/// ウォークフローが終了したかどうか
				/// </summary>
				public bool finishedWalkFlow { get; set; }

				/// <summary>
				/// 掴み強制禁止
				/// </summary>
				public bool forbidForceThrow { get; set; }

				/// <summary>
				/// ナイフラッシュ強制禁止
				/// </summary>
				public bool forbidKnifeRush { get; set; }
				
				/// <summary>
				/// ターゲットポイント
				/// </summary>
				public Em2000GrapplePoint targetGrapplePoint { get { return TargetGrapplePoint; } set { TargetGrapplePoint = value; } }

				/// <summary>
				/// ターゲットポイント
				/// </summary>
				private Em2000GrapplePoint TargetGrapplePoint;
			}

			/// <summary>
			/// 第一戦闘4メモリ
			/// </summary>
			private WorkingMemory.Chapter1Battle4 Battle4Memory = new WorkingMemory.Chapter1Battle4();
			/// <summary>
			/// State for the fourth chapter 1 battle: a phase in battle4State, two flow timers, a
			/// handicap TinyTimer and the pillar list. battle4State holds the enum's default value
			/// until resetState runs, and isHandicapping is true exactly while HandicapTimer is not
			/// over.
			/// </summary>
			public class Chapter1Battle4 {
				/// <summary>
				/// 攻撃を開始したか
				/// </summary>
				public bool didStartAttack { get; set; }

				/// <summary>
				/// 歩きから掴みへの強制フラグ
				///  - 攻撃のクールタイムを待たずに両腕解除モーションを開始する
				/// </summary>
				public bool forceWalkFromWallBreak { get; set; }
				
				/// <summary>
				/// 現在の状態
				/// </summary>
				public Battle4State battle4State { get; set; }

				/// <summary>
				/// 最初のフロー用タイマー
				/// </summary>
				public float firstFlowTimer { get; set; }

				/// <summary>
				/// 二番目のフロー用タイマー
				/// </summary>
				public float secondFlowTimer { get; set; }

				/// <summary>
				/// ハンデキャップ用タイマー
				/// </summary>
				public TinyTimer handicapTimer { get { return HandicapTimer; } }

				/// <summary>
				/// ハンデキャップ中かどうか
				/// </summary>
				public bool isHandicapping { get { return !HandicapTimer.isOver; } }

				/// <summary>
				/// 一番近い柱
				/// </summary>
				public via.GameObject nearestPillar { get; set; }

				/// <summary>
				/// ハンデキャップ用タイマー
				/// </summary>
				private TinyTimer HandicapTimer = new TinyTimer();

				/// <summary>
				/// 柱達
				/// </summary>
				public List<via.GameObject> Pillars { get; set; }

				/// <summary>
				/// 状態リセット
				/// </summary>
				public void resetState() {
					battle4State = Battle4State.FirstFlow;
				}

				/// <summary>
				/// 次の状態に進める
				/// </summary>
				public void toNextState() {
					// Phases only move forward: FirstFlow goes to SecondFlow, and SecondFlow goes
					// to ThirdFlow. Three calls from FirstFlow end in ThirdFlow, where further
					// calls change nothing. Leaving MountGrapple always resumes in ThirdFlow,
					// whatever phase came before the mount.
					switch (battle4State) {
					default:
						break;

					case Battle4State.FirstFlow:

						via.debug.infoLine("中盤　スタート");
						battle4State = Battle4State.SecondFlow;
						break;

					case Battle4State.SecondFlow:

						via.debug.infoLine("終盤　スタート");
						battle4State = Battle4State.ThirdFlow;
						break;

					case Battle4State.MountGrapple:

						battle4State = Battle4State.ThirdFlow;
						break;

					case Battle4State.ThirdFlow:

						break;
					}
				}
			}
		}

		/// <summary>
		/// 遠ナミさん固有の思考状態ワーキングメモリです。
		/// </summary>
		private WorkingMemory Memory = new WorkingMemory();
		public WorkingMemory memory { get { return Memory; } }

		/// <summary>
		/// 遠ナミさんストライクゾーン
		/// </summary>
		public Em2000GrappleZone myGrappleZone { get { return Em2000GrappleZone; } }

		/// <summary>
		/// 遠ナミさん戦闘指示
		/// </summary>
		public Em2000BattleDirective battleDirective { get { return battleDirectiveBase as Em2000BattleDirective; } }

		/// <summary>
		/// ターゲットを知覚したか
		/// </summary>
		public bool isSensedTarget { get { return IsSensedTarget; } }

		/// <summary>
		/// ターゲットが視界内かどうか
		/// </summary>
		public bool isTargetInsight { get { return IsTargetInsight; } }

		/// <summary>
		/// ワイズサポートコンポーネント
		/// </summary>
		public WwiseContainerApp wise {	get { return Wise; } }
		
		/// <summary>
		/// ダメージモーションテスト
		/// </summary>
		[via.attribute.Description("ダメージモーションテスト")]
		public bool IsDebugDamageTest = false;

		/// <summary>
		/// 組み技テスト
		/// </summary>
		[via.attribute.Description("組み技テスト")]
		public bool IsDebugGrappleTest = false;

		/// <summary>
		/// ゴールテスト
		/// </summary>
		[via.attribute.Description("ゴールテスト")]
		public bool IsDebugGoalTest = false;

		/// <summary>
		/// アクションテスト
		/// </summary>
		[via.attribute.Description("アクションテスト")]
		public bool IsDebugActionTest = false;

		/// <summary>
		/// ターゲットを知覚したか
		/// </summary>
		private bool IsSensedTarget = false;

		/// <summary>
		/// ターゲットが視界内かどうか
		/// </summary>
		private bool IsTargetInsight;

		/// <summary>
		/// 遠ナミさんストライクゾーン
		/// </summary>
		private Em2000GrappleZone Em2000GrappleZone;

		/// <summary>
		/// ワイズサポートコンポーネント
		/// </summary>
		private WwiseContainerApp Wise;

		/// <summary>
		/// 再生中のメッセージコンテナ
		/// </summary>
		private MessageContainer CurrentMessageContainer;

		/// <summary>
		/// メッセージを格納するやつ
		/// </summary>
		private Dictionary<Message, MessageContainer> MessageContainers = new Dictionary<Message, MessageContainer>();
		/// <summary>
		/// Plays a fixed list of message IDs one at a time for a speaker. Looping containers are
		/// shuffled once and wrap around without end. Non-looping ones play each line once in the
		/// given order and then report isCompleted.
		/// </summary>
		public class MessageContainer {
			/// <summary>
			/// 終了したかどうか
			/// </summary>
			public bool isEnded {
				// True before the first draw, when no handle exists yet, and again once the
				// current handle reports IsEnd.
				get { return Handler == null || Handler.IsEnd(); }
			}

			/// <summary>
			/// 再生すべきメッセージが全て終了したかどうか
			/// </summary>
			public bool isCompleted {
				// A looping container wraps CurrentIndex back to 0 in drawNextMessage, so it never
				// completes unless its list is empty, where 0 >= 0 holds at once.
				get { return isEnded && CurrentIndex >= MessageIdList.Count; }
			}

			/// <summary>
			/// 連続再生する必要があるかどうか (isLoop==false で初期化されると、true で返る)
			/// </summary>
			public bool isContinous { get; private set; }

			/// <summary>
			/// AddRange copies the IDs into this container's own list, so later changes to the
			/// caller's list do not affect it.
			/// </summary>
			public MessageContainer(List<Guid> messageIDList, bool isLoop = false) {
				// コピー
				MessageIdList.AddRange(messageIDList);
				CurrentIndex = 0;
				IsLoop = isLoop;
				// Shuffled only once here; after each wrap the same shuffled order repeats,
				// because nothing in this class shuffles again.
				if (IsLoop) { shuffleMessage(); }

				isContinous = !IsLoop;
			}

			public MessageSystem.Handle drawNextMessage(via.GameObject Speaker) {
				// Returns null without drawing while the previous line is still playing, and also
				// once a non-looping list is used up, so a line is never cut off by the next one.
				if (isEnded == false) { return null; }
				if (isCompleted) { return null; }

				var param = new DrawMessageParam(Speaker, null);
				Handler = SingletonBehavior<MessageSystem>.Instance.drawMessage(MessageIdList[CurrentIndex], param, true);

				CurrentIndex++;
				// With three looping lines, the draws use indices 0, 1 and 2, and after the third
				// CurrentIndex becomes 3 and wraps to 0. A non-looping list stays at 3, and
				// isCompleted turns true once that line ends.
				if (CurrentIndex >= MessageIdList.Count && IsLoop) { CurrentIndex = 0; }

				return Handler;
			}

			public void shuffleMessage() {
				// Walks from the last index down to 1 and swaps each slot with the one at
				// Util.getRandI(0, i), so each swap only picks among slots at or before i.
				for (int i = MessageIdList.Count - 1; i > 0; i--) {
					int j = Util.getRandI(0, i);
					// Swap
					Guid tmp = MessageIdList[i];
					MessageIdList[i] = MessageIdList[j];
					MessageIdList[j] = tmp;
				}
			}

			private List<Guid> MessageIdList = new List<Guid>();
			private int CurrentIndex;
			private bool IsLoop;
			private MessageSystem.Handle Handler;
		}

		/// <summary>
		/// 初期化
		/// </summary>
		protected override void doAwake() {
			base.doAwake();

			Wise = GameObject.getComponent<WwiseContainerApp>();

			// Must run only once per component, because Dictionary.Add throws when the same
			// Message key is registered a second time.
			setupMessageContainer();

			navigation.isUsePotalPosInfo = true; // ポータル情報を使う
			navigation.isUseNodeLinkInfo = true; // ノードリンク情報を使う
			isUseNavigationCorrect = true;  // 経路修正を使う
		}

		/// <summary>
		/// スタート時処理
		/// </summary>
		protected override void doStart() {
			base.doStart();

			// 遠ナミさんストライクゾーン取得
			List<via.Behavior> behaviorList = ObjectManager.Instance.getBehaviorList(ObjectManager.ListType.Em2000GrappleZone);
			// With no Em2000GrappleZone registered, the field stays null and myGrappleZone returns
			// null. With several registered, only the first in the list is used.
			if (behaviorList != null && behaviorList.Count > 0)
			{
				Em2000GrappleZone = behaviorList[0] as Em2000GrappleZone;
			}
		}

		/// <summary>
		/// ターゲット更新
		/// </summary>
		protected override void updateTarget() {
			// Without a vision sensor, or when its newest node has not sensed anything, the player
			// becomes the target, and IsSensedTarget is false except in the Chapter4_3Illusion
			// think state.
			if (visionSensor != null) {
				VisionNode visionNode = visionSensor.findNewestNode();

				// ビジョンノードの収集
				if (visionNode != null) {
					bool isInSight = visionNode.IsInsight;          // target被視認情報

					// Only changes when a node exists, so with no sensor or no node it keeps its
					// last value.
					IsTargetInsight = isInSight;

					// 知覚済み
					if (visionNode.IsSensed) {
						IsSensedTarget = true;
						_Target = visionNode.Target;
						return;
					}
				}
			}
			
			_Target = GameManager.getPlayer();
			if (thinkState.isState<ThinkState>(ThinkState.Chapter4_3Illusion))
			{
				IsSensedTarget = true;
				return;
			}
			IsSensedTarget = false;
		}

		/// <summary>
		/// ゴールの作成
		/// </summary>
		protected override void createGoals() {
			foreach (GoalId goalId in Enum.GetValues(typeof(GoalId))) {
				if (goalId == GoalId._None) { continue; }

				// createGoal returns null for any id that has no case in its switch, and that null
				// is what gets pulled into the pool for such an id.
				GoalPool.pull((int)goalId, createGoal(goalId));
			}
		}

		/// <summary>
		/// ゴールの設定
		/// </summary>
		protected override void setupGoals() {
			base.setupGoals();

			GoalUpdater.setup(this);

			// Basic goals are arbitrated by highest score on every frame. Each chapter goal is
			// scored by a SpecifiedThinkState evaluator for its own think state.
			GoalUpdater.basicGoalSelectMode  = GoalArbitrator.Mode.HighScore;
			GoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

			// Debug flags take precedence in this order: first the goal test alone, then any of
			// the damage, grapple or action tests, which add DebugIdle. Only with all four off are
			// the six chapter goals added.
			if (IsDebugGoalTest) {
				GoalUpdater.addBasicGoal(new DebugGoalTest());
			} else if (IsDebugDamageTest || IsDebugGrappleTest || IsDebugActionTest) {
				GoalUpdater.addBasicGoal(new DebugIdle());
			} else {
				GoalUpdater.addBasicGoal(createChapter1Battle1Goal());
				GoalUpdater.addBasicGoal(createChapter1Battle2Goal());
				GoalUpdater.addBasicGoal(createChapter1Battle3Goal());
				GoalUpdater.addBasicGoal(createChapter1Battle4Goal());

				GoalUpdater.addBasicGoal(createChapter42BattleGoal());

				GoalUpdater.addBasicGoal(createChapter43BattleGoal());
			}

			GoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
		}

		/// <summary>
		/// 第一戦闘1ゴールの作成
		/// </summary>
		/// <returns>ゴール</returns>
		private Goal createChapter1Battle1Goal() {
			// Each create method pairs one chapter goal with a single evaluator for its matching
			// think state. Chapter4Battle uses ThinkState.Chapter4Battle, and Chapter43Battle uses
			// ThinkState.Chapter4_3Illusion.
			Chapter1Battle1 goal = new Chapter1Battle1();

			// 評価値の登録
			goal.evaluation.addEvaluator(new SpecifiedThinkState(ThinkState.Chapter1Battle1));

			return goal;
		}

		/// <summary>
		/// 第一戦闘2ゴールの作成
		/// </summary>
		/// <returns>ゴール</returns>
		private Goal createChapter1Battle2Goal() {
			Chapter1Battle2 goal = new Chapter1Battle2();

			// 評価値の登録
			goal.evaluation.addEvaluator(new SpecifiedThinkState(ThinkState.Chapter1Battle2));

			return goal;
		}

		/// <summary>
		/// 第一戦闘3ゴールの作成
		/// </summary>
		/// <returns>ゴール</returns>
		private Goal createChapter1Battle3Goal() {
			Chapter1Battle3 goal = new Chapter1Battle3();

			// 評価値の登録
			goal.evaluation.addEvaluator(new SpecifiedThinkState(ThinkState.Chapter1Battle3));

			return goal;
		}

		/// <summary>
		/// 第一戦闘4ゴールの作成
		/// </summary>
		/// <returns>ゴール</returns>
		private Goal createChapter1Battle4Goal() {
			Chapter1Battle4 goal = new Chapter1Battle4();

			// 評価値の登録
			goal.evaluation.addEvaluator(new SpecifiedThinkState(ThinkState.Chapter1Battle4));

			return goal;
		}

		/// <summary>
		/// 第4章戦闘ゴールの作成
		/// </summary>
		/// <returns>ゴール</returns>
		private Goal createChapter42BattleGoal()
		{
			Chapter4Battle goal = new Chapter4Battle();

			// 評価値の登録
			goal.evaluation.addEvaluator(new SpecifiedThinkState(ThinkState.Chapter4Battle));

			return goal;
		}

		/// <summary>
		///  第4章幻影ゴールの作成
		/// </summary>
		/// <returns>ゴール</returns>
		private Goal createChapter43BattleGoal()
		{
			Chapter43Battle goal = new Chapter43Battle();

			// 評価値の登録
			goal.evaluation.addEvaluator(new SpecifiedThinkState(ThinkState.Chapter4_3Illusion));

			return goal;
		}


		/// <summary>
		///     ゴールの作成。
		/// </summary>
		/// <param name="id">IDです。</param>
		/// <returns>ゴールです。</returns>
		public Goal createGoal(GoalId id)
		{
			Goal goal = null;
			switch (id)
			{
			case GoalId.Chapter1Battle2AttackToGrapple:
				goal = new Battle2AttackToGrapple();
				break;
			case GoalId.Chapter1Battle2Counter:
				goal = new Battle2Counter();
				break;
			case GoalId.Chapter1Battle2CloserFast:
				goal = new Battle2CloserFast(0.1f);
				break;
			case GoalId.Chapter1Battle2CloserSlow:
				goal = new Battle2CloserSlow(0.1f);
				break;
			case GoalId.Chapter1Battle2KnifeStab:
				goal = new Battle2KnifeStab();
				break;
			case GoalId.Chapter1Battle2KnifeRush:
				goal = new Battle2KnifeRush();
				break;
			case GoalId.Chapter1Battle2Throw:
				goal = new Battle2Throw();
				break;

			case GoalId.Chapter1Battle4WalkFast:
				// The three walk goals share one class and differ only in the integer passed: 2
				// for fast, 1 for normal and 0 for slow.
				goal = new Battle4ChainsawWalk(2);
				break;
			case GoalId.Chapter1Battle4WalkNormal:
				goal = new Battle4ChainsawWalk(1);
				break;
			case GoalId.Chapter1Battle4WalkSlow:
				goal = new Battle4ChainsawWalk(0);
				break;
			case GoalId.Chapter1Battle4RunSlash:
				// Run slash has no subclass of its own; it is the base attack goal given
				// ActionCode(24) through an object initializer.
				goal = new Battle4AttackBase
				{
					ActionCode = new ActionCode(24)
				};
				break;
			case GoalId.Chapter1Battle4SlashAttack:
				goal = new Battle4SlashAttack();
				break;
			case GoalId.Chapter1Battle4StabAttackGrapple:
				goal = new Battle4StabAttackGrapple();
				break;
			case GoalId.Chapter1Battle4StepAttack:
				goal = new Battle4StepAttack();
				break;
			case GoalId.Chapter1Battle4CloseRangeGrapple:
				goal = new Battle4CloseRangeGrapple();
				break;
			case GoalId.Chapter1Battle4MountGrapple:
				goal = new Battle4Mount();
				break;
			}

			return goal;
		}

		/// <summary>
		/// In setDefaultFacial, NoDefault turns the default facial motion off, and any other value
		/// is passed on as the motion ID.
		/// </summary>
		public enum FacialBasicID : int {
			NoDefault = -1,
			Normal = 0,
			Angry = 200,
		}

		/// <summary>
		/// メッセージコンテナのセットアップ
		/// </summary>
		private void setupMessageContainer() {
			{   // 第一戦闘 2
				// Builds one container per Message key. All of them loop and shuffle except
				// Chapter1Battle4Finding1 and Chapter1Battle4Looking, which play their lines once
				// in the listed order.
				var list = new List<Guid>();
				list.Add(via.gui.MsgID.c01_em2050_1710);
				list.Add(via.gui.MsgID.c01_em2050_1720);
				list.Add(via.gui.MsgID.c01_em2050_1730);

				MessageContainers.Add(Message.Chapter1Battle2Walking, new MessageContainer(list, true));
			}
			{   // 第一戦闘　4
				var list = new List<Guid>();

				list.Add(via.gui.MsgID.c01_em2050_2150);
				list.Add(via.gui.MsgID.c01_em2050_2160);
				list.Add(via.gui.MsgID.c01_em2050_2170);
				list.Add(via.gui.MsgID.c01_em2050_2180);
				list.Add(via.gui.MsgID.c01_em2050_2190);
				list.Add(via.gui.MsgID.c01_em2050_2200);

				list.Add(via.gui.MsgID.c01_em2050_2260);

				list.Add(via.gui.MsgID.c01_em2050_2290);

				MessageContainers.Add(Message.Chapter1Battle4Walking, new MessageContainer(list, true));
			}
			{   // 第一戦闘　4　攻撃
				var list = new List<Guid>();

				list.Add(via.gui.MsgID.c01_em2050_2210);
				list.Add(via.gui.MsgID.c01_em2050_2220);

				MessageContainers.Add(Message.Chapter1Battle4Attack, new MessageContainer(list, true));
			}
			{   // 第一戦闘　4　組み技
				var list = new List<Guid>();

				list.Add(via.gui.MsgID.c01_em2050_2230);
				list.Add(via.gui.MsgID.c01_em2050_2240);
				list.Add(via.gui.MsgID.c01_em2050_2241);
				list.Add(via.gui.MsgID.c01_em2050_2242);
				MessageContainers.Add(Message.Chapter1Battle4Grapple, new MessageContainer(list, true));
			}
			{   // 第一戦闘　4　壁破壊
				var list = new List<Guid>();

				list.Add(via.gui.MsgID.c01_em2050_2350);
				list.Add(via.gui.MsgID.c01_em2050_2360);
				list.Add(via.gui.MsgID.c01_em2050_2370);

				MessageContainers.Add(Message.Chapter1Battle4WallBreak, new MessageContainer(list, true));
			}
			{   // 第一戦闘　4　発見セリフ1
				var list = new List<Guid>();

				list.Add(via.gui.MsgID.c01_em2050_2270);
				list.Add(via.gui.MsgID.c01_em2050_2280);

				MessageContainers.Add(Message.Chapter1Battle4Finding1, new MessageContainer(list, false));
			}
			{   // 第一戦闘　4　発見セリフ2
				var list = new List<Guid>();

				list.Add(via.gui.MsgID.c01_em2050_2320);
				list.Add(via.gui.MsgID.c01_em2050_2330);

				MessageContainers.Add(Message.Chapter1Battle4Finding2, new MessageContainer(list, true));
			}
			{   // 第一戦闘　4　探索中セリフ
				var list = new List<Guid>();

				list.Add(via.gui.MsgID.c01_em2050_2300);
				list.Add(via.gui.MsgID.c01_em2050_2310);

				MessageContainers.Add(Message.Chapter1Battle4Looking, new MessageContainer(list, false));
			}
			{   // 第4章　戦闘2
				var list = new List<Guid>();
				list.Add(via.gui.MsgID.c42_em2050_0450);
				list.Add(via.gui.MsgID.c42_em2050_0460);
				list.Add(via.gui.MsgID.c42_em2050_0470);

				MessageContainers.Add(Message.Chapter4Battle2Walking, new MessageContainer(list, true));
			}

		}

		/// <summary>
		/// デフォルト表情設定
		/// </summary>
		/// <param name="id">表情ID　-1は無表情</param>
		public void setDefaultFacial(FacialBasicID id) {
			if (id == FacialBasicID.NoDefault) {
				isUseDefaultFacialBasicMotion = false;
				return;
			}

			isUseDefaultFacialBasicMotion = true;
			defaultFacialBasicMotionID = (int)id;
		}

		/// <summary>
		/// 指定したメッセージを再生リストに入れる
		/// </summary>
		/// <param name="message"></param>
		/// <returns>入れることが出来なかったら false</returns>
		public bool requestMessage(Message message) {
			// 再生中なら入れられない
			if (CurrentMessageContainer != null && CurrentMessageContainer.isEnded == false) {
				// A request is refused while any line of the current container is still playing,
				// even when it asks for a different message.
				return false;
			}
			
			// The message must have been registered in setupMessageContainer, because the
			// Dictionary indexer throws KeyNotFoundException for an absent key; the null check
			// below only covers a key stored with a null value.
			var container = MessageContainers[message];
			if (container != null) {
				CurrentMessageContainer = container;

				// The container keeps its index between requests, so asking for a looping message
				// again plays its next line, not its first.
				CurrentMessageContainer.drawNextMessage(GameObject);
				// Returns true whenever the container exists, even if drawNextMessage drew nothing
				// because the container was already completed.
				return true;
			}

			return false;
		}

		/// <summary>
		/// 次のメッセージの更新
		/// </summary>
		/// <returns>渡すべき連続メッセージがない場合は false、更新を要求する場合は true が返ります。</returns>
		public bool checkUpdateContinuousMessage() {
			if (CurrentMessageContainer == null) { return false; }

			// Only non-looping containers are chained; looping ones return false at once. For a
			// two-line container started by requestMessage, this returns true while the first line
			// plays and draws the second when the first ends. It keeps returning true while that
			// line plays and returns false once it ends.
			if (CurrentMessageContainer.isContinous
				&& CurrentMessageContainer.isCompleted == false) {
				if (CurrentMessageContainer.isEnded) {
					CurrentMessageContainer.drawNextMessage(GameObject);
				}
				return true;
			}

			return false;
		}

		/// <summary>
		/// メッセージを全て消化したか
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		public bool isMessageCompleted(Message message) {
			// Same precondition as requestMessage: the message key must be registered, or the
			// indexer throws.
			var container = MessageContainers[message];
			if (container == null) { return false; }

			return container.isCompleted;
		}

		/// <summary>
		/// 強制的に知覚させる
		/// </summary>
		public void forceSensedTarget()
		{
			// Unlike updateTarget, this uses visionSensor without a null check, so the sensor must
			// exist. The next updateTarget call can still clear IsSensedTarget if the sensor's
			// newest node is not sensed.
			IsSensedTarget = true;
			_Target = GameManager.getPlayer();

			visionSensor.senseDirect(_Target);
		}
	}
}
