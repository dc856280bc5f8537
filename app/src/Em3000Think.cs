/*
 * Drives the Em3000 enemy's AI. At awake it caches the status and action controller. It then
 * builds a pool of goals keyed by Em3000.Goal.GoalId and registers some as basic goals, chosen by
 * first score, and others as interrupt goals, chosen by highest score. Each tick, updateTarget
 * picks or drops the player as target according to BattleMode, using vision and hearing nodes, and
 * asks navigation for path distances to the player and the car. clearTarget keeps the target under
 * many states, and on release may reserve MansionAI data and hide the enemy. A navigation
 * attribute callback sets IsNearLinkUpDown, which updateAfter clears every frame.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.navigation;
using via.render;
using app.AI;

namespace app
{
	[MenuCategory("Behavior/Enemy/Em3000/")]
	public class Em3000Think : EnemyThinkBase
	{
		/// <summary>
		/// Lock object shared by both accessors of BattleDirectiveAxe, so reads and writes of
		/// _BattleDirectiveAxe happen under the same lock.
		/// </summary>
		private object LockObjAxe = new object();
		/// <summary>
		/// Override for the Chapter3Battle1Final section; while null, BattleDirectiveAxe falls back
		/// to the one inside BattleDirective.
		/// </summary>
		private app.Em3000BattleDirective.Chapter3Battle1Final _BattleDirectiveAxe;
		/// <summary>
		/// Holds per-rank Em8000 directives looked up by the Em8000BattleDirective property.
		/// </summary>
		[DataMember()]
		private app.Em8000DirectiveHolder Em8000BattleDirectiveHolder;
		/// <summary>
		/// バトルモード
		/// </summary>
		[Description("バトルモード")]
		public Em3000Think.Mode _Mode = Em3000Think.Mode.Chapter3Battle1;
		/// <summary>
		/// 歩き速度（デバッグ用）
		/// </summary>
		[Description("歩き速度（デバッグ用）")]
		public float _MoveSpeed;
		/// <summary>
		/// Exposed read-only through isWanderTest.
		/// </summary>
		[DataMember()]
		private bool IsWanderTest;
		/// <summary>
		/// When true, clearTarget in Chapter3Battle2 no longer waits for MessageStatus2 to reach
		/// Battle3.
		/// </summary>
		[DataMember()]
		private bool IsNoCheckBattleStart;
		/// <summary>
		/// Current anger settings; the BattleDirective getter overwrites this from the section
		/// matching BattleMode.
		/// </summary>
		[DataMember()]
		private app.Em3000BattleDirective.AngerBase _AngerParam = new app.Em3000BattleDirective.AngerBase();

		/// <summary>
		/// Values for setDefaultFacial; NoDefault switches the default facial motion off rather
		/// than being used as an ID.
		/// </summary>
		public enum FacialBasicID
		{
			NoDefault = -1, // なし
			Normal = 0, // ふだんの表情
			Dead = 700, // 死亡顔
		}

		/// <summary>
		/// Chooses the targeting branch in updateTarget, the anger section in BattleDirective and
		/// whether node link info is enabled in doAwake.
		/// </summary>
		public enum Mode
		{
			Idle,
			Chapter3Battle1,
			Chapter3Battle1Final,
			Chapter3Battle2,
			_DO_NOT_USE_Chapter3Battle2Final,
			DebugWalk,
			Em8000Hand,
			Em8000Axe,
			Em8000Scissors,
			Chapter3Battle1FinalEnd,
		}

		/// <summary>
		/// Every read refreshes AngerParam as a side effect: Chapter3Battle1 takes
		/// chapter3Battle1Anger, both Final modes share chapter3Battle1FinalAnger, Chapter3Battle2
		/// takes chapter3Battle2Anger, and other modes leave it unchanged. Returns null when there
		/// is no base directive.
		/// </summary>
		public app.Em3000BattleDirective BattleDirective
		{
			get
			{
				EnemyDirective ed = this.battleDirectiveBase;
				if (ed != null)
				{
					Em3000BattleDirective bd = ed as app.Em3000BattleDirective;
					switch (BattleMode)
					{
						case Mode.Chapter3Battle1:
							{
								this.AngerParam = bd.chapter3Battle1Anger;
							}
							break;
						case Mode.Chapter3Battle1Final:
						case Mode.Chapter3Battle1FinalEnd:
							{
								this.AngerParam = bd.chapter3Battle1FinalAnger;
							}
							break;
						case Mode.Chapter3Battle2:
							{
								this.AngerParam = bd.chapter3Battle2Anger;
							}
							break;
					}

					return bd;
				}

				return null;
			}
		}
		public app.Em3000BattleDirective.AngerBase AngerParam
		{
			set
			{
				this._AngerParam = value;
			}
			get
			{
				return this._AngerParam;
			}
		}
		/// <summary>
		/// Returns the override if one was set, otherwise the chapter3Battle1Final section of
		/// BattleDirective, which also refreshes AngerParam.
		/// </summary>
		public app.Em3000BattleDirective.Chapter3Battle1Final BattleDirectiveAxe
		{
			set
			{
				lock (LockObjAxe)
				{
					this._BattleDirectiveAxe = value;
				}
			}
			get
			{
				lock (LockObjAxe)
				{
					return this._BattleDirectiveAxe == null ? BattleDirective.chapter3Battle1Final : _BattleDirectiveAxe;
				}
			}
		}
		/// <summary>
		/// The rank starts as the game rank, and an enemy rank manager's currentRank replaces it
		/// when present. For example, game rank 3 with manager rank 5 looks up rank 5. Returns null
		/// without a holder or when the directive is not an Em8000BattleDirective.
		/// </summary>
		public app.Em8000BattleDirective Em8000BattleDirective
		{
			get
			{
				int level = GameManager.Instance.getGameRank();
				if (enemyRankManager != null)
				{
					level = enemyRankManager.currentRank;
				}

				if (Em8000BattleDirectiveHolder == null)
				{
					return null;
				}

				return Em8000BattleDirectiveHolder.currentDirective(level) as app.Em8000BattleDirective;
			}
		}
		public bool isWanderTest
		{
			get
			{
				return IsWanderTest;
			}
		}
		public Em3000Think.Mode BattleMode
		{
			get
			{
				return this._Mode;
			}
			set
			{
				this._Mode = value;
			}
		}
		protected app.IEm3000Status MyStatus
		{
			get
			{
				return _Status;
			}
		}
		protected app.Em3000.Em3000ActionController MyAction
		{
			get
			{
				return _Em3000Action;
			}
		}
		protected app.IEm3000Status _Status;
		protected app.Em3000.Em3000ActionController _Em3000Action;

		/// <summary>
		/// Caches the status and action controller used throughout. Node link info is enabled only
		/// if the mode is already Chapter3Battle2 at awake, so a later mode change does not turn it
		/// on.
		/// </summary>
		protected override void doAwake()
		{
			base.doAwake();

			this._Status = Util.getCharacterStatus<app.IEm3000Status>(this.GameObject);

			this._Em3000Action = this.GameObject.getComponent<app.Em3000.Em3000ActionController>();

			this.navigation.isUsePotalPosInfo = true;
			if (BattleMode == Mode.Chapter3Battle2)
			{
				this.navigation.isUseNodeLinkInfo = true;
			}
		}
		/// <summary>
		/// Appends aroundAttribute to the navigation attribute delegate chain; doOnDestroy removes
		/// it by combining with a delegate for the same target and method.
		/// </summary>
		protected override void doStart()
		{
			base.doStart();

			var navDelegateHandle = this.navigation.delegateHandle;
			navDelegateHandle.NavigationAttributesNotifyDelegate = (Delegate.Combine(navDelegateHandle.NavigationAttributesNotifyDelegate, new bool__via_navigation_NavigationInfo____via_navigation_map_NodeInfo___(this.aroundAttribute)) as bool__via_navigation_NavigationInfo____via_navigation_map_NodeInfo___);
		}
		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			// Removal is skipped when there is no handle or no chain to remove from.
			if (navigation.delegateHandle != null && navigation.delegateHandle.NavigationAttributesNotifyDelegate != null)
			{
				var navDelegateHandle = this.navigation.delegateHandle;
				navDelegateHandle.NavigationAttributesNotifyDelegate = (Delegate.Remove(navDelegateHandle.NavigationAttributesNotifyDelegate, new bool__via_navigation_NavigationInfo____via_navigation_map_NodeInfo___(this.aroundAttribute)) as bool__via_navigation_NavigationInfo____via_navigation_map_NodeInfo___);
			}
		}


		// 見えているかどうかの判定でFalseにする処理
		protected override bool canStopVisionSensor()
		{
			// イベントで止まっていない時
			if (eventActionController.isActive == false || MyStatus.isEnableVisionSensorInEvent == true)
			{
				// 生きている
				if (!MyStatus.IsDead)
				{
					// ダメージダウン中は止める
					return MyAction.IsDamageDown;
				}
			}

			// Reached while an event holds the enemy (unless the status enables sensing in events)
			// or when dead, so the sensor stops.
			return true;
		}

		// はじめて聞いているかどうかの判定でFalseにする処理
		protected override bool canStopHearingSensor()
		{
			// Uses the same event condition as canStopVisionSensor, vision flag included. Outside
			// events and alive, hearing stops only during damage down.
			if (eventActionController.isActive == false || MyStatus.isEnableVisionSensorInEvent == true)
			{
				if (!MyStatus.IsDead)
				{
					// ダメージダウン中は止める
					return MyAction.IsDamageDown;
				}
			}

			return true;
		}
		/// <summary>
		/// Clears IsNearLinkUpDown after every update, so it stays true only while aroundAttribute
		/// keeps setting it.
		/// </summary>
		protected override void updateAfter()
		{
			base.updateAfter();

			// フラグリセット
			MyAction.IsNearLinkUpDown = false;
		}



		// ゴール生成
		protected override void createGoals()
		{
			// Each goal built here is stored in GoalPool under its ID; setupGoals fetches by ID,
			// so an ID must be pulled here before it can be fetched.
			GoalPool.pull((byte)Em3000.Goal.GoalId.Idle, createIdleGoal());

			GoalPool.pull((byte)Em3000.Goal.GoalId.Discovery, createDiscoveryGoal());
			GoalPool.pull((byte)Em3000.Goal.GoalId.UnDiscovery, createUnDiscoveryGoal());

			GoalPool.pull((byte)Em3000.Goal.GoalId.DestroyWall, createDestroyWallGoal());
			GoalPool.pull((byte)Em3000.Goal.GoalId.AppearLookWindow, createAppearLookWindowGoal());
			GoalPool.pull((byte)Em3000.Goal.GoalId.AppearF, createAppearFGoal());
			GoalPool.pull((byte)Em3000.Goal.GoalId.AppearR, createAppearRGoal());
			GoalPool.pull((byte)Em3000.Goal.GoalId.AppearL, createAppearLGoal());
			GoalPool.pull((byte)Em3000.Goal.GoalId._DO_NOT_USE_AppearEm8000, createAppearEm8000());

			GoalPool.pull((byte)Em3000.Goal.GoalId.CutLeg, createCutLegGoal());
			GoalPool.pull((byte)Em3000.Goal.GoalId.AttackDave, createAttackDaveGoal());
			GoalPool.pull((byte)Em3000.Goal.GoalId.Climax, createClimaxGoal());
			GoalPool.pull((byte)Em3000.Goal.GoalId.DrivePL, createDrivePLGoal());
			GoalPool.pull((byte)Em3000.Goal.GoalId.Rest, createRestGoal());
			GoalPool.pull((byte)Em3000.Goal.GoalId.DestroyTable, createDestroyTableGoal());
			GoalPool.pull((byte)Em3000.Goal.GoalId.Chapter3Battle1, createChapter3Battle1Goal());
			GoalPool.pull((byte)Em3000.Goal.GoalId.Chapter3Battle1Final, createChapter3Battle1FinalGoal());
			GoalPool.pull((byte)Em3000.Goal.GoalId.Chapter3Battle1FinalEnd, createChapter3Battle1FinalEndGoal());
			GoalPool.pull((byte)Em3000.Goal.GoalId.Chapter3Battle2, createChapter3Battle2Goal());
			GoalPool.pull((byte)Em3000.Goal.GoalId.Em8000, createEm8000Goal());

			GoalPool.pull((byte)Em3000.Goal.GoalId.Wander, createWanderGoal());
			GoalPool.pull((byte)Em3000.Goal.GoalId.DebugWalk, createDebugWalkGoal());
		}

		/// <summary>
		/// Must follow createGoals because it fetches from the pool. Basic goals take the first
		/// goal that scores, may repeat, and are reselected when the current goal finishes.
		/// </summary>
		protected override void setupGoals()
		{
			base.setupGoals();

			// ゴールアービトレータの設定
			GoalUpdater.setup(this);

			// ゴール選択設定
			GoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting()
			{
				selectMode = GoalArbitrator.Mode.FirstScore,
				selectCycle = GoalArbitrator.Cycle.Permitted,
				isSelectOnFinish = true,
			};

			// ゴールの追加
			GoalUpdater.addBasicGoal(GoalPool.fetch((byte)Em3000.Goal.GoalId._DO_NOT_USE_AppearEm8000));
			GoalUpdater.addBasicGoal(GoalPool.fetch((byte)Em3000.Goal.GoalId.Wander));
			GoalUpdater.addBasicGoal(GoalPool.fetch((byte)Em3000.Goal.GoalId.DebugWalk));
			GoalUpdater.addBasicGoal(GoalPool.fetch((byte)Em3000.Goal.GoalId.AppearLookWindow));
			GoalUpdater.addBasicGoal(GoalPool.fetch((byte)Em3000.Goal.GoalId.AppearF));
			GoalUpdater.addBasicGoal(GoalPool.fetch((byte)Em3000.Goal.GoalId.AppearR));
			GoalUpdater.addBasicGoal(GoalPool.fetch((byte)Em3000.Goal.GoalId.AppearL));
			GoalUpdater.addBasicGoal(GoalPool.fetch((byte)Em3000.Goal.GoalId.AttackDave));
			GoalUpdater.addBasicGoal(GoalPool.fetch((byte)Em3000.Goal.GoalId.Discovery));
			GoalUpdater.addBasicGoal(GoalPool.fetch((byte)Em3000.Goal.GoalId.UnDiscovery));

			// Interrupt goals are chosen by highest score rather than by first score.
			GoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;

			GoalUpdater.addInterruptGoal(GoalPool.fetch((byte)Em3000.Goal.GoalId.CutLeg));
			GoalUpdater.addInterruptGoal(GoalPool.fetch((byte)Em3000.Goal.GoalId.Climax));
			GoalUpdater.addInterruptGoal(GoalPool.fetch((byte)Em3000.Goal.GoalId.DrivePL));
			GoalUpdater.addInterruptGoal(GoalPool.fetch((byte)Em3000.Goal.GoalId.Rest));
			GoalUpdater.addInterruptGoal(GoalPool.fetch((byte)Em3000.Goal.GoalId.DestroyWall));
			GoalUpdater.addInterruptGoal(GoalPool.fetch((byte)Em3000.Goal.GoalId.DestroyTable));
		}



		/// <summary>
		/// Factories pair a goal with its evaluator; those that call no addEvaluator add no scoring
		/// here.
		/// </summary>
		private Goal createIdleGoal()
		{
			Em3000.Goal.Idle goal = new Em3000.Goal.Idle();

			goal.evaluation.addEvaluator(new Em3000.Evaluator.IsIdle());
			return goal;
		}
		private Goal createDiscoveryGoal()
		{
			Em3000.Goal.Discovery goal = new Em3000.Goal.Discovery();

			return goal;
		}
		private Goal createUnDiscoveryGoal()
		{
			Em3000.Goal.UnDiscovery goal = new Em3000.Goal.UnDiscovery();

			return goal;
		}

		private Goal createDestroyWallGoal()
		{
			Em3000.Goal.Chapter3Battle1DestroyWall goal = new Em3000.Goal.Chapter3Battle1DestroyWall();

			goal.evaluation.addEvaluator(new Em3000.Evaluator.IsDestroyWall());
			return goal;
		}
		private Goal createAppearLookWindowGoal()
		{
			Em3000.Goal.Chapter3Battle1LookWindow goal = new Em3000.Goal.Chapter3Battle1LookWindow();

			goal.evaluation.addEvaluator(new Em3000.Evaluator.IsAppearLookWindow());
			return goal;
		}
		private Goal createAppearFGoal()
		{
			Em3000.Goal.AppearF goal = new Em3000.Goal.AppearF();

			goal.evaluation.addEvaluator(new Em3000.Evaluator.IsAppearF());
			return goal;
		}
		private Goal createAppearRGoal()
		{
			Em3000.Goal.AppearR goal = new Em3000.Goal.AppearR();

			goal.evaluation.addEvaluator(new Em3000.Evaluator.IsAppearR());
			return goal;
		}
		private Goal createAppearLGoal()
		{
			Em3000.Goal.AppearL goal = new Em3000.Goal.AppearL();

			goal.evaluation.addEvaluator(new Em3000.Evaluator.IsAppearL());
			return goal;
		}
		private Goal createAppearEm8000()
		{
			Em8000.Goal.Em8000Appear goal = new Em8000.Goal.Em8000Appear();

			return goal;
		}
		private Goal createEvacuateEm8000()
		{
			Em8000.Goal.Axe.Em8000AxeEvacuate goal = new Em8000.Goal.Axe.Em8000AxeEvacuate();

			goal.evaluation.addEvaluator(new Em8000.Evaluator.IsPlayerInRoom() { IsInverse = true });
			return goal;
		}
		private Goal createCutLegGoal()
		{
			Em3000.Goal.Chapter3Battle1CutLeg goal = new Em3000.Goal.Chapter3Battle1CutLeg();


			return goal;
		}
		private Goal createAttackDaveGoal()
		{
			Em3000.Goal.Chapter3Battle1FinalAttackDave goal = new Em3000.Goal.Chapter3Battle1FinalAttackDave();


			return goal;
		}
		private Goal createDrivePLGoal()
		{
			Em3000.Goal.Chapter3Battle1FinalDrivePL goal = new Em3000.Goal.Chapter3Battle1FinalDrivePL();


			return goal;
		}
		private Goal createClimaxGoal()
		{
			Em3000.Goal.Chapter3Battle1FinalClimax goal = new Em3000.Goal.Chapter3Battle1FinalClimax();


			return goal;
		}
		private Goal createRestGoal()
		{
			Em3000.Goal.Chapter3Battle1Rest goal = new Em3000.Goal.Chapter3Battle1Rest();

			// The rest goal is scored by the walk evaluator.
			goal.evaluation.addEvaluator(new Em3000.Evaluator.IsWalk());
			return goal;
		}
		private Goal createDestroyTableGoal()
		{
			Em3000.Goal.Chapter3Battle1DestroyTable goal = new Em3000.Goal.Chapter3Battle1DestroyTable();


			return goal;
		}


		private Goal createChapter3Battle1Goal()
		{
			Em3000.Goal.Chapter3Battle1 goal = new Em3000.Goal.Chapter3Battle1();

			goal.evaluation.addEvaluator(new Em3000.Evaluator.IsChapter3Battle1());

			return goal;
		}
		private Goal createChapter3Battle1FinalGoal()
		{
			Em3000.Goal.Chapter3Battle1Final goal = new Em3000.Goal.Chapter3Battle1Final();

			goal.evaluation.addEvaluator(new Em3000.Evaluator.IsChapter3Battle1Final());

			return goal;
		}
		private Goal createChapter3Battle1FinalEndGoal()
		{
			Em3000.Goal.Chapter3Battle1FinalEnd goal = new Em3000.Goal.Chapter3Battle1FinalEnd();

			goal.evaluation.addEvaluator(new Em3000.Evaluator.IsChapter3Battle1FinalEnd());

			return goal;
		}
		private Goal createChapter3Battle2Goal()
		{
			Em3000.Goal.Chapter3Battle2 goal = new Em3000.Goal.Chapter3Battle2();

			goal.evaluation.addEvaluator(new Em3000.Evaluator.IsChapter3Battle2());

			return goal;
		}
		private Goal createEm8000Goal()
		{
			Em8000.Goal.Em8000Base goal = new Em8000.Goal.Em8000Base();

			// This Em8000 goal is scored by the Em3000 IsEm8000 evaluator.
			goal.evaluation.addEvaluator(new Em3000.Evaluator.IsEm8000());

			return goal;
		}
		private Goal createEm8000KneeDownGoal()
		{
			Em8000.Goal.Em8000KneeDownBase goal = new Em8000.Goal.Em8000KneeDownBase();

			goal.evaluation.addEvaluator(new Em3000.Evaluator.IsEm8000());

			return goal;
		}

		private Goal createDebugWalkGoal()
		{
			Em3000.Goal.Follow goal = new Em3000.Goal.Follow();

			// 評価追加
			goal.evaluation.addEvaluator(new Em3000.Evaluator.IsDebugWalk());

			return goal;
		}
		private Goal createWanderGoal()
		{
			Em3000.Goal.Wander goal = new Em3000.Goal.Wander();

			goal.evaluation.addEvaluator(new Em3000.Evaluator.ToWander());

			return goal;
		}

		/// <summary>
		/// Type 1 gives the Em8000 move goal; 0 and every other value give the Em3000 one.
		/// </summary>
		public override AI.CommonGoal.MoveToTarget getMoveToGoal(uint type = 0)
		{
			switch (type)
			{
				// 目玉移動
				case 0:
					return new Em3000.Goal.MoveToTarget();
				case 1:
					return new Em8000.Goal.Em8000MoveTo();
				// 斧分割
				default:
					return new Em3000.Goal.MoveToTarget();
			}
		}

		/// <summary>
		/// Modes without a case here fall through to the base class targeting.
		/// </summary>
		protected override void updateTarget()
		{
			AI.VisionNode visionNode = null;
			AI.HearingNode hearingNode = null;

			// IsInsight is recomputed from the newest vision node on every tick, whatever the mode
			// and even when the sensor is stopped.
			MyAction.IsInsight = false;
			if (visionSensor != null)
			{
				AI.VisionNode vn = visionSensor.findNewestNode();
				if (vn != null)
				{
					if (vn.IsInsight || vn.IsInsightSub)
					{
						MyAction.IsInsight = true;
					}
				}
			}

			vec3 pos = this.GameObject.Transform.Position;

			// Visibility is tested one unit above the object's origin, with both size arguments
			// set to 1.
			pos.y += 1f;

			// Without a CameraManager, IsInCamera keeps its previous value.
			if (CameraManager.Instance != null)
			{
				MyAction.IsInCamera = CameraManager.Instance.isInCameraView(pos, 1f, 1f);
			}

			switch (BattleMode)
			{
				// 3章モードセット/斧,目玉バトルを2面差分で開発
				case Mode.Chapter3Battle1:
				case Mode.Chapter3Battle2:
					// 見る処理
					if ((visionSensor != null) && (visionSensor.IsStop == false))
					{
						// An unsensed node is nulled so that it does not stop the target from
						// being cleared below.
						visionNode = visionSensor.findNewestNode();
						if (visionNode != null)
						{
							if (visionNode.IsSensed == true)
							{
								// ターゲット設定
								setTargetPlayer(visionNode.Target);
								MyAction.VisionNode = visionNode;
							}
							else
							{
								visionNode = null;
							}
						}
					}

					// 聞く処理
					if ((hearingSensor != null) && (hearingSensor.IsStop == false))
					{
						// A heard target either feeds the search marker, when one exists, or keeps
						// the player as target.
						hearingNode = hearingSensor.findNewestNode();
						if (hearingNode != null)
						{
							// 探索ポイントがあるなら
							if (MyAction.SearchPos != null)
							{
								// 目的設定
								MyAction.HearingNode = hearingNode;

								// 探索中ではないなら再位置設定
								if (!MyAction.IsSearch)
								{
									// Only updated while not searching, so an ongoing search keeps
									// its destination.
									MyAction.SearchPos.Transform.Position = MyAction.HearingNode.PostedEventInfo.Target.Transform.Position;
								}
							}
							else
							{
								// 見失わないようにし続ける
								setTargetPlayer(hearingNode.PostedEventInfo.Target);
							}
						}
					}

					// どちらの五感反応も最新の物がなければ
					if ((visionNode == null) && (hearingNode == null))
					{
						// ターゲットを解除
						clearTarget();
					}

					// Distance is queried every tick in these modes, even after the target may
					// have just been cleared.
					calDistanceEMPL();

					// 視認してターゲット
					if (MyAction.VisionNode != null)
					{
						// センサーがあるなら
						if (visionSensor != null)
						{
							// A remembered vision node is dropped once the sensor no longer tracks
							// its target, leaving hearing to keep it.
							AI.VisionNode tagetNode = visionSensor.findNode(MyAction.VisionNode.Target);
							// 視界内（第一感覚）検知してないなら
							if (tagetNode == null)
							{
								// 捨てる（第二感覚にまかせる）
								MyAction.VisionNode = null;
							}
						}
					}

					// 聴覚でターゲットにしているなら
					if (MyAction.HearingNode != null)
					{
						// センサーがあるなら
						if (hearingSensor != null)
						{
							// Matches hearing nodes whose posted event targets the same object as
							// the remembered hearing node.
							System.Func<AI.HearingNode, bool> isTargetMatch = delegate (AI.HearingNode hearingNodeMatch)
							{
								return (hearingNodeMatch.PostedEventInfo.Target == MyAction.HearingNode.PostedEventInfo.Target);
							};
							// If the hearing memory has no such node, the remembered one is
							// discarded.
							AI.HearingNode node = hearingSensor.findNewestNode(isTargetMatch);
							// イベントメモリに記録してないなら
							if (node == null)
							{
								// 捨てる
								MyAction.HearingNode = null;
							}
						}
					}

					break;
				// あちら方式　第３話　第一戦　最終局面２
				case Mode.Chapter3Battle1Final:
					// 見る処理
					if (visionSensor != null)
					{
						// In this mode the sensor's IsStop is not checked and the target is never
						// cleared here; it can only gain the player.
						visionNode = visionSensor.findNewestNode();
						if (visionNode != null)
						{
							if (visionNode.IsSensed == true)
							{
								// ターゲット設定
								setTargetPlayer(visionNode.Target);
							}
						}
					}

					calDistanceEMPL();
					// Also tracks the distance to the car boarding position; among the modes here,
					// only this one does.
					calDistanceEMCar();

					break;
				// 破棄予定
				case Mode._DO_NOT_USE_Chapter3Battle2Final:
					// This mode does no targeting and only logs an error.
					via.debug.errorLine("["+this.ToString()+"]Old ThinkMode Seted !!");
					break;
				// EM8000
				// 斧,はさみ
				case Mode.Em8000Axe:
				case Mode.Em8000Scissors:
					// ターゲット固定
					GameObject player = ObjectManager.Instance.getPlayer();
					// The player is forced as target with an outer reason, and setTarget is called
					// only when the target differs.
					if (player != _Target)
					{
						setTarget(player, EnemyThinkBase.ReasonType.Outer);
					}

					calDistanceEMPL();
					break;
				// デバッグウォーク
				case Mode.DebugWalk:
					// デバッグ時の移動値反映
					MyAction.MoveSpeed = _MoveSpeed;
					// 目的があるなら
					if (MyAction.DebugWalkList.Count > 0)
					{
						// 目的値設定
						_Target = MyAction.DebugWalkList[MyAction.DebugWalkIndex];

						// Loops over the debug points. Within DistanceZero of the current point,
						// the index advances and wraps from the last to 0; with 3 points, index 2
						// goes to 0. Reading BattleDirective here also refreshes AngerParam.
						float dist = MathEx.distance(this._Target.Transform.Position, this.GameObject.Transform.Position);

						// 距離が０に近いなら
						if (dist <= BattleDirective.chapter3Battle1.DistanceZero)
						{
							// 目的値の添え字限界値以上なら
							if (MyAction.DebugWalkIndex >= MyAction.DebugWalkList.Count - 1)
							{
								// 添字を0に
								MyAction.DebugWalkIndex = 0;
							}
							else
							{
								// 次の目的値の添え字を用意
								++MyAction.DebugWalkIndex;
							}

							// 目的値設定
							_Target = MyAction.DebugWalkList[MyAction.DebugWalkIndex];
						}
					}
					break;
				// Hand mode leaves the target as it is.
				case Mode.Em8000Hand:
					break;
				default:
					base.updateTarget();
					break;
			}
		}

		/// <summary>
		/// Accepts only the current player, and not while destroying a table or under a rest order.
		/// Returns whether _Target was set.
		/// </summary>
		bool setTargetPlayer(GameObject target)
		{
			GameObject playerObj = ObjectManager.Instance.getPlayer();
			if (playerObj == null)
			{
				return false;
			}

			if (target != playerObj)
			{
				return false;
			}

			// 机破壊中はスルー
			if (MyAction.IsDestroyTable)
			{
				return false;
			}

			// 休息中はスルー
			if (MyAction.IsRestOrder)
			{
				return false;
			}

			_Target = playerObj;

			return true;
		}

		/// <summary>
		/// Returns false and keeps the target when any guard applies: an event, MansionAI,
		/// spawning, being on screen while alive and not damage-down, destroying a table,
		/// attacking, stepping in, or mode-specific states. On release it may reserve MansionAI
		/// data, hide the enemy and record the last seen spot.
		/// </summary>
		bool clearTarget()
		{
			// イベント中はスルー
			if (MyStatus.isEventActionActive)
			{
				return false;
			}

			// マンションAI中はスルー
			if (MyAction.IsMansionAI)
			{
				return false;
			}

			// スポーン中はスルー
			if (MyAction.IsAppearF || MyAction.IsAppearR || MyAction.IsAppearL)
			{
				return false;
			}

			// 画面内かつ殺されてないかつのけぞり中ではない
			if (MyAction.IsInCamera && !MyStatus.IsDead && !MyAction.IsDamageDown)
			{
				return false;
			}

			// 机破壊中はスルー
			if (MyAction.IsDestroyTable)
			{
				return false;
			}

			// 攻撃中はスルー（この状態でDamageAI発動してしまう時があるため）
			if (MyStatus.IsAttack)
			{
				return false;
			}

			// ステップインならスルー
			if (MyStatus.IsMoveStepIn)
			{
				return false;
			}

			switch (BattleMode)
			{
				case Mode.Chapter3Battle1:
					// 足切り中はスルー
					if (MyAction.IsCutLeg == true)
					{
						return false;
					}
					break;
				case Mode.Chapter3Battle2:
					// のけぞり中ではない
					if (!MyAction.IsDamageDown)
					{
						// 手下と戦っている状態ならば
						if ((MyAction.EnemyExistZone != null)
							&& (MyAction.EnemyExistZone.findEnemyExist(GameObject) != null)
							&& (MyAction.EnemyExistZone.findEnemyExist(_Target) != null))
						{
							return false;
						}

						// 戦闘開始前はスルー
						if (!this.IsNoCheckBattleStart)
						{
							// Before the opening lines are done (Battle3) the target is not released,
							// unless IsNoCheckBattleStart skips this check.
							if (MyAction.MessageStatus2 < Em3000.Goal.Chapter3Battle2.Message.Battle3)
							{
								// Before the opening lines reach Battle3, the target is kept.
								return false;
							}
						}
					}
					break;
			}

			// マンションAI　を　戦闘側で上書きする場合
			var controller = SingletonBehavior<app.AI.MansionAI>.Instance.getController(EnemyID.Em3000);
			// Reservations happen only while isReserve holds. An entry that is already Down is
			// never overwritten, and any Down entry sets IsPLSafety.
			if (controller != null)
			{
				string nextDynamicData = controller.getReservedNextDynamicData();

				if (MyAction.isReserve())
				{
					// セットされているなら
					if (nextDynamicData != String.Empty)
					{
						// ダウンでなければ
						if (nextDynamicData != Em3000.Goal.MansionAINextDynamicDataName.Down)
						{
							setMansionAIReserve(controller);
						}
					}
					else
					{
						setMansionAIReserve(controller);
					}
				}
				// 死亡中なら
				if (nextDynamicData == Em3000.Goal.MansionAINextDynamicDataName.Down)
				{
					// PLに居場所がバレないように
					MyAction.IsPLSafety = true;
				}



			}

			// 休憩命令なら
			if (MyAction.IsRestOrder)
			{
				// MansionAI is disabled only in Chapter3Battle1, but a rest order deactivates the
				// enemy object in every mode.
				if (BattleMode == Mode.Chapter3Battle1)
				{
					// マンションAI 停止
					SingletonBehavior<app.AI.MansionAI>.Instance.setEnableMansionAI(EnemyID.Em3000, false);
				}
				// 敵を見えなくする
				Util.setActive(GameObject, false);
			}

			// 最後に捉えた位置
			if (MyAction.VisionNode != null)
			{
				// 探索中ではないなら再位置設定
				if (!MyAction.IsSearch)
				{
					// Stores the last sighted position in the search marker unless a search is
					// running.
					if ((MyAction.SearchPos != null))
					{
						MyAction.SearchPos.Transform.Position = MyAction.VisionNode.Target.Transform.Position;
					}
				}
			}

			// ターゲット解除
			_Target = null;

			return true;
		}

		/// <summary>
		/// A dying player reserves Reserve; otherwise, exceeding the player damage total reserves
		/// TotalDamage. IsPLSafety is set either way, even when nothing was reserved.
		/// </summary>
		void setMansionAIReserve(app.AI.IMansionAISetController controller)
		{
			if (MyAction.isPLDying())
			{
				controller.reserveNextDynamicData(Em3000.Goal.MansionAINextDynamicDataName.Reserve);
			}
			else if (MyAction.isOverDamageTotalPL())
			{
				controller.reserveNextDynamicData(Em3000.Goal.MansionAINextDynamicDataName.TotalDamage);
			}

			MyAction.IsPLSafety = true;
		}

		bool aroundAttribute(via.navigation.NavigationInfo navInfo, via.navigation.map.NodeInfo nodeInfo)
		{
			// Records whether the current node has the LinkUpDown attribute, then returns true in
			// every case.
			MyAction.IsNearLinkUpDown = nodeInfo.hasAttribute("LinkUpDown");
			return true;
		}

		/// @brief PlayerとEMの距離をメンバAIに計算してもらう
		bool calDistanceEMPL()
		{
			// Returns false without querying when there is no player, before battle start or once
			// dead; true means a query was issued.
			GameObject player = ObjectManager.Instance.getPlayer();
			if (player == null)
			{
				return false;
			}

			if (!MyAction.IsBattleStart)
			{
				return false;
			}

			if (this.MyStatus.IsDead == true)
			{
				return false;
			}

			// 計算してくれるかな
			this.navigation.queryPath(this.GameObject.Transform.Position, player.Transform.Position,
				delegate (PathQueryReport report)
				{
					// The result comes back through this callback; when no path exists, the
					// straight-line distance is stored instead.
					if (report.Exist)
					{
						MyAction.DistanceEMPL = report.PathInfo.calcDistance();
					}
					else
					{
						MyAction.DistanceEMPL = MathEx.distance(base.GameObject.Transform.Position, player.Transform.Position);
					}
				}, MyAction.QueryPathMax);

			return true;
		}

		/// @brief 車の乗り込み位置とEMの距離をメンバAIに計算してもらう
		bool calDistanceEMCar()
		{
			// 車の近くに乗り込もうとしているゲームオブジェクトの存在がないなら
			if (MyAction.CarEnemyGetIntoPos == null)
			{
				// Same guards as calDistanceEMPL, plus a required car boarding position; the
				// result is stored in DistanceEMCar.
				return false;
			}

			// 目標物を変数に記録
			GameObject targetPos = MyAction.CarEnemyGetIntoPos;

			if (targetPos == null)
			{
				return false;
			}

			if (!MyAction.IsBattleStart)
			{
				return false;
			}

			if (this.MyStatus.IsDead == true)
			{
				return false;
			}

			// 計算してくれるかな
			this.navigation.queryPath(this.GameObject.Transform.Position, targetPos.Transform.Position,
				delegate (PathQueryReport report)
				{
					if (report.Exist)
					{
						MyAction.DistanceEMCar = report.PathInfo.calcDistance();
					}
					else
					{
						MyAction.DistanceEMCar = MathEx.distance(base.GameObject.Transform.Position, targetPos.Transform.Position);
					}
				}, MyAction.QueryPathMax);

			return true;
		}

		/// <summary>
		/// NoDefault turns the default facial motion off and leaves the stored ID unchanged. Any
		/// other value turns it on using the enum's number, so Dead gives 700.
		/// </summary>
		public void setDefaultFacial(FacialBasicID id)
		{
			if (id == FacialBasicID.NoDefault)
			{
				this.isUseDefaultFacialBasicMotion = false;
			}
			else
			{
				this.isUseDefaultFacialBasicMotion = true;
				defaultFacialBasicMotionID = (int)id;
			}
		}
	}
}
