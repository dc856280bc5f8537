/*
 * Drives the Em3000 enemy through its lifecycle and picks its next short- and mid-range actions.
 * doAwake gathers components and registers every command action; doStart builds the action status,
 * finds the zone and around-target agent, arms the attack-able timer and ends with message setup.
 * Each update sets where the neck and eyes look, runs per-mode battle or Em8000 work with shared
 * message and delay timers, and late update runs Em8000 late processing and the programmable turn.
 * setActionType fills the short and mid lists for the current battle mode, and
 * updateShortActionType and updateMidActionType sample those lists with repeat avoidance and fixed
 * follow-ups.
 */
using System;
using System.Collections.Generic;
using via;
using via.behaviortree;
using via.physics;
using via.motion;

namespace app.Em3000
{
	/// <summary>
	/// Em3000ActionController操作クラス
	/// </summary>
	public partial class Em3000ActionController : app.EnemyActionController
	{



		#region Unity Event

		/// <summary>
		/// Unity-Awake
		/// </summary>
		protected override void doAwake()
		{
			base.doAwake();
			// All components are fetched before the actions are registered; missing components
			// stay null and are null-checked in later use.
			MyThink = GameObject.getComponent<Em3000Think>();
			// MyStatus is obtained through Util as the IEm3000Status interface rather than by
			// component type.
			MyStatus = Util.getCharacterStatus<IEm3000Status>(GameObject);
			MyOrder = GameObject.getComponent<Em3000Order>();
			MyGrapple = GameObject.getComponent<Em3000Grapple>();
			MyOverrideActionController = GameObject.getComponent<Em3000OverrideActionController>();
			MyDamageController = GameObject.getComponent<Em3000DamageController>();
			MyLookAtController = GameObject.getComponent<Em3000LookAtController>();
			MyEquipManager = GameObject.getComponent<EquipManager>();
			MyPushbackWeapon = GameObject.getComponent<PushbackWeapon>();
			MyMotion = GameObject.getComponent<Motion>();
			MyRequestSetCollider = GameObject.getComponent<RequestSetCollider>();
			MyEnemyRankManager = GameObject.getComponent<EnemyRankManager>();
			MyEm8000LostController = GameObject.getComponent<app.Em8000.Lost.Em8000LostController>();
			MyEm8000HandIKController = GameObject.getComponent<app.Em3000.IK.Em8000HandIKController>();
			MyEm8000FBIKController = GameObject.getComponent<app.Em3000.IK.Em8000FBIKController>();
			MyEm8000OverrideController = GameObject.getComponent<app.Em8000.Override.Em8000OverrideController>();
			MyEm8000ItemHolder = GameObject.getComponent<Em8000ItemHolder>();
			// Only these two are searched among child objects; every other component above is
			// looked up on this same object.
			MyEm8010Core = Util.getComponentInChildren<app.Em8010.Em8010Core>(GameObject);
			Em8000ChainsawDamageSensor = Util.getComponentInChildren<app.Em8000.Em8000ChainsawDamageSensor>(GameObject);
			MyGameEventActionController = GameObject.getSameComponent<GameEventActionController>();

			// Registration order is kept as written; the action classes may rely on the container
			// lookup by type.
			MyCommandActionContainer.add<app.Em3000.Action.Dead>();
			MyCommandActionContainer.add<app.Em3000.Action.Damage>();
			MyCommandActionContainer.add<app.Em3000.Action.Chapter3Battle1_LookWindow>();
			MyCommandActionContainer.add<app.Em3000.Action.Chapter3Battle1_ArriveTable>(); //テーブルの所に行ってフラグに応じた挙動をする
			MyCommandActionContainer.add<app.Em3000.Action.Chapter3Battle1Final_Dead>();
			MyCommandActionContainer.add<app.Em3000.Action.Chapter3Battle1Final_Damage>();
			MyCommandActionContainer.add<app.Em3000.Action.Chapter3Battle1Final_TurnForGetIntoCar>();
			MyCommandActionContainer.add<app.Em8000.Action.Em8000AppearGetScissors>();
			MyCommandActionContainer.add<app.Em8000.Action.Em8000Dead>();
			MyCommandActionContainer.add<app.Em8000.Action.Em8000KneeDown>();
			MyCommandActionContainer.add<app.Em8000.Action.Em8000Damage>();
			MyCommandActionContainer.add<app.Em8000.Action.Em8000Descend>();
			MyCommandActionContainer.add<app.Em8000.Action.Em8000Climb>();
			MyCommandActionContainer.add<app.Em8000.Action.Em8000Attack>();
			MyCommandActionContainer.add<app.Em8000.Action.Em8000Walk>();
			MyCommandActionContainer.add<app.Em8000.Action.Em8000Branch>();
			MyCommandActionContainer.add<app.Em8000.Action.Em8000Rest>();
			MyCommandActionContainer.add<app.Em8000.Action.Em8000EngineStop>();
			MyCommandActionContainer.add<app.Em8000.Action.Em8000CuttingCorpsebag>();

			MyCommandActionContainer.add<app.Em3000.Action.Appear>();
			MyCommandActionContainer.add<app.Em3000.Action.GetWeapon>();

			MyCommandActionContainer.add<app.Em3000.Action.GetDown>();
			MyCommandActionContainer.add<app.Em3000.Action.Provoke>();
			MyCommandActionContainer.add<app.Em3000.Action.Grapple>();
			MyCommandActionContainer.add<app.Em3000.Action.Attack>();
			MyCommandActionContainer.add<app.Em3000.Action.AttackRush>();
			MyCommandActionContainer.add<app.Em3000.Action.AttackBack>();
			MyCommandActionContainer.add<app.Em3000.Action.AttackToGrapple>();
			MyCommandActionContainer.add<app.Em3000.Action.AttackKnock>();
			MyCommandActionContainer.add<app.Em3000.Action.OpenDoor>();
			MyCommandActionContainer.add<app.Em3000.Action.Branch>();
			MyCommandActionContainer.add<app.Em3000.Action.TurnForWander>();
			MyCommandActionContainer.add<app.Em3000.Action.StepIn>();
			MyCommandActionContainer.add<app.Em3000.Action.Zigzag>();
			MyCommandActionContainer.add<app.Em3000.Action.TurnAttack>();
			MyCommandActionContainer.add<app.Em3000.Action.Turn>();
			MyCommandActionContainer.add<app.Em3000.Action.Walk>();
			MyCommandActionContainer.add<app.Em3000.Action.Rest>();
			MyCommandActionContainer.add<app.Em3000.Action.IdleBattle>();
			MyCommandActionContainer.add<app.Em3000.Action.Idle>();
		}

		/// <summary>
		/// Unity-Start
		/// </summary>
		protected override void doStart()
		{
			base.doStart();

			// The override controller restarts here as well as in restart(), so its restart runs
			// at start even when restart() is never called.
			if (MyOverrideActionController != null)
			{
				MyOverrideActionController.restart();
			}

            // The action tags must be registered before the event action process and the action
            // status are set up below.
            Em3000ActionTag.registerToBasicAnimationController(this.myBasicAnimController);

			// イベントアクション用の再生処理を受け付ける
			this.setupEventActionProcess();

			// アクションステータスを生成します
			this.createEm8000ActionStatus();

			// The zone stays null when the ObjectManager, the object or the component is missing.
			if (SingletonBehavior<ObjectManager>.Instance != null)
			{
				// ゾーンを検索します
				GameObject em8000ZoneManager = SingletonBehavior<ObjectManager>.Instance.findObject(new app.ObjectID(Group.Prop, "Em8000Zone"));
				if (em8000ZoneManager != null)
				{
					// ゾーンコンポーネントを取得します
					Em8000Zone em8000Zone = em8000ZoneManager.getComponent<Em8000Zone>();
					if (em8000Zone != null)
					{
						MyEm8000Zone = em8000Zone;
					}
				}
			}

			// リアクトエージェントを取得します
			GameObject EM8000AroundTargetAgent_GameObject = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "Em8000AroundTargetAgent"));
            Em8000AroundTargetAgent = (EM8000AroundTargetAgent_GameObject != null) ? EM8000AroundTargetAgent_GameObject.getComponent<app.Em8000.Em8000AroundTargetAgent>() : null;

			// 攻撃を受けた判定のリセットタイマーを設定します
			Em8000ActionStatus.AttackAbleTimer.set(MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.IntervalAttack, false, TinyTimer.Mode.Up); // 攻撃を受けた判定のリセットタイマー
			Em8000ActionStatus.AttackAbleTimer.forceOver(); // タイマーを有効へ設定

			// 移動可能領域を設定
			movementController.setFilterInfo(app.Collision.CollisionSystem.Filter.TerrainCheckBoss);

			// 視線追従エージェントを取得します
			LookAtAgantController = Util.getComponentInChildren<app.AI.AILookAtAgent>(GameObject);

			// セッティングは最後に行うようにしておくべし
			this.setupMessageType();
		}

		/// <summary>
		/// Unity-OnDestroy
		/// </summary>
		protected override void doOnDestroy()
		{
			// Each owned object is destroyed only when it exists; the references are not cleared
			// afterwards.
			base.doOnDestroy();

			if (Em8000ActionStatus != null)
			{
				Em8000ActionStatus.destroy();
			}

			if (Em8000Routine != null)
			{
				Em8000Routine.destroy();
			}
		}

		/// <summary>
		/// Unity-Update
		/// </summary>
		protected override void doUpdate()
		{
			// The base update runs first, then look-at handling, per-mode work and the battle
			// timers, in that order.
			base.doUpdate();

			// 首の回転値を初期化します
			if (MyLookAtController != null)
			{
				// Look position is cleared every frame, so it only persists when re-set below in
				// the same update.
				MyLookAtController.clearLookAtPosition();
				if (LookAtAgantController != null)
				{
					// The agent is only active while wandering; the check avoids setting the same
					// state every frame.
					if (LookAtAgantController.isActive != IsWander)
					{
						LookAtAgantController.setActivate(IsWander);
					}
				}

				// While wandering with a branch or turn in progress, the look position stays
				// cleared and forbid keeps its last value.
				if (IsWander == true)
				{
					if (IsWanderBranch == false && IsWanderTurn == false)
					{
						if (LookAtAgantController != null)
						{
							// 視線追従エージェントから視線対象を抽出して取得します
							via.vec3? LookAtPosition = LookAtAgantController.getLookAtTargetPosition();
							// Neck turning is forbidden whenever the agent gives no target.
							MyLookAtController.forbid = (LookAtPosition.HasValue == true ? false : true);
							if (LookAtPosition.HasValue == true)
							{
								// Clearing both targets first leaves the agent's position as the
								// only thing the neck follows.
								MyLookAtController.clearTarget();
								MyLookAtController.clearTargetEyeOnly();
								MyLookAtController.setLookAtPosition(LookAtPosition);
							}
							else
							{
								MyLookAtController.clearLookAtPosition();
							}
						}
					}
				}
				else
				{
					// 掴みアニメーション中は掴んでないので顔はプレイヤーの顔を見れないので胸に注視させておく
					if (MyStatus.IsGrapple == true)
					{
						// During grapple only the eyes track the player's camera joint; head
						// tracking is left unchanged here.
						MyLookAtController.setLookAtTargetEyeOnly(app.GameManager.getPlayer(), PlayerJoint.Hash.Cam);
					}
					else
					{
						MyLookAtController.clearTargetEyeOnly();
						// 首の回転を有効/制限します
						MyLookAtController.forbid = setLookAtForbid();
						// setLookAtForbid, just above, decides whether the head may turn; when it
						// is forbidden the target is dropped, and otherwise the head follows the
						// player's head joint.
						if (MyLookAtController.forbid == true) // 首の回転を制限する場合
						{
							MyLookAtController.clearTarget();
						}
						else // 首の回転を有効にする場合
						{
							// プレイヤーを注視させます
							MyLookAtController.setLookAtTarget(app.GameManager.getPlayer(), HumanJoint.Hash.Head, -1f);
						}
					}
				}
			}

			//----------------------------------------
			// アクション更新
			switch (MyThink._Mode)
			{
				// The three Chapter3 battle modes run the same message cycle. Once no message is
				// showing, MessageDelayTimer is started once, guarded by
				// _IsMessageDelayTimerSetEnd; when setMessage succeeds the guard is cleared, so
				// the next gap starts a fresh timer.
				case Em3000Think.Mode.Chapter3Battle1:	// 戦闘モード(最初の大時計下)
					// setBattleStart runs on every update in these three modes and in Em8000Axe.
					setBattleStart();

					// メッセージハンドラが有効でないか有効な場合かつ終了がセットされている場合
					if (this.MessageHandle == null || this.MessageHandle.IsEnd() == true)
					{
						// メッセージの表示終了時間の設定が終了していない場合
						if (this._IsMessageDelayTimerSetEnd == false)
						{
							// メッセージの表示終了時間を設定
							this.MessageDelayTimer.set(this.MessageDelay, false, TinyTimer.Mode.Up);
							// メッセージ表示終了時間の設定が終了しました
							this._IsMessageDelayTimerSetEnd = true;
						}
					}

					// メッセージを設定出来たら
					if (this.setMessage() == true)
					{
						// メッセージ表示終了時間の設定が終了してません
						this._IsMessageDelayTimerSetEnd = false;
					}
					break;
				case Em3000Think.Mode.Chapter3Battle1Final:	// 戦闘モード(最初の大時計下)	グレータイプ
					setBattleStart();

					// メッセージハンドラが有効でないか有効な場合かつ終了がセットされている場合
					if (this.MessageHandle == null || this.MessageHandle.IsEnd() == true)
					{
						// メッセージの表示終了時間の設定が終了していない場合
						if (this._IsMessageDelayTimerSetEnd == false)
						{
							// メッセージの表示終了時間を設定
							this.MessageDelayTimer.set(this.MessageDelay, false, TinyTimer.Mode.Up);
							// メッセージ表示終了時間の設定が終了しました
							this._IsMessageDelayTimerSetEnd = true;
						}
					}

					// メッセージを設定出来たら
					if (this.setMessage() == true)
					{
						// メッセージ表示終了時間の設定が終了してません
						this._IsMessageDelayTimerSetEnd = false;
					}
					break;
				case Em3000Think.Mode.Chapter3Battle2:	// 戦闘モード(ジャック襲撃　最初に出会う)	グレータイプ
					setBattleStart();

					// メッセージハンドラが有効でないか有効な場合かつ終了がセットされている場合
					if (this.MessageHandle == null || this.MessageHandle.IsEnd() == true)
					{
						// メッセージの表示終了時間の設定が終了していない場合
						if (this._IsMessageDelayTimerSetEnd == false)
						{
							// メッセージの表示終了時間を設定
							this.MessageDelayTimer.set(this.MessageDelay, false, TinyTimer.Mode.Up);
							// メッセージ表示終了時間の設定が終了しました
							this._IsMessageDelayTimerSetEnd = true;
						}
					}

					// メッセージを設定出来たら
					if (this.setMessage() == true)
					{
						// メッセージ表示終了時間の設定が終了してません
						this._IsMessageDelayTimerSetEnd = false;
					}
					break;
				// This mode is unsupported; it only logs an error every frame.
				case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:	// 戦闘モード(ジャック襲撃　ジャックが車から出てきてから)	グレータイプ
					via.debug.errorLine("[" + this.ToString() + "]Old ThinkMode Seted !!");
					break;
				case Em3000Think.Mode.Em8000Hand:	// 戦闘モード(Em8000VRエンド　ハンド状態)
					updateProcess_Em8000();
					break;
				// Only the Axe state sets the battle start; Hand and Scissors only run the Em8000
				// update.
				case Em3000Think.Mode.Em8000Axe:	// 戦闘モード(Em8000VRエンド　アックス状態)
					setBattleStart();
					updateProcess_Em8000();
					break;
				case Em3000Think.Mode.Em8000Scissors:	// 戦闘モード(Em8000VRエンド　シザース状態)
					updateProcess_Em8000();
					break;
				// Idle does no per-mode work; the timer blocks below still run.
				case Em3000Think.Mode.Idle:	// Idle
					break;
			}

			// マンションAIで文字通り探さなくなるタイマー(汎用)
			// マンションAIは基本設定のままBattleの戦闘ステータス関係なく使用　プロパティを見ている
			if (IsMansionAI == true && MansionAIForceDiscoveryTimer != null)
			{
				// Modes other than Chapter3Battle1 and Chapter3Battle2 use a time of 0, so the
				// timer finishes at once.
				System.Single MansionAIForceDiscoveryTime = 0.0f;
				switch (MyThink._Mode)
				{
					case Em3000Think.Mode.Chapter3Battle1:
						MansionAIForceDiscoveryTime = MyThink.BattleDirective.chapter3Battle1.MansionAIForceDiscoveryTime;
						break;
					case Em3000Think.Mode.Chapter3Battle2:
						MansionAIForceDiscoveryTime = MyThink.BattleDirective.chapter3Battle2.MansionAIForceDiscoveryTime;
						break;
				}

				// The guard starts the timer only once per run, using the mode at that moment, so
				// a later mode change does not alter a running timer. When it finishes,
				// IsMansionAI turns off and the guard resets, so this block stops until
				// IsMansionAI is set again.
				if (this._IsMansionAISetEnd == false)
				{
					MansionAIForceDiscoveryTimer.set(MansionAIForceDiscoveryTime, false, TinyTimer.Mode.Up);
					this._IsMansionAISetEnd = true;
				}

				// 時間が戻りきったら解除
				if (MansionAIForceDiscoveryTimer.checkUpdate() == true)
				{
					IsMansionAI = false;
					this._IsMansionAISetEnd = false;
				}
			}

			// 戦闘開始フラグが立っていたら
			if (IsBattleStart == true && MyStatus.IsDead == false)
			{
				// アクションディレイ
				if (ActionDelayTimer.checkUpdate() == true)
				{
					// setActionDelayTimer sets these two flags the other way round, so an attack
					// delay ends here by clearing IsAttackEnd and raising IsActionDelayEnd.
					IsAttackEnd = false;
					IsActionDelayEnd = true;
				}

				// 休憩ディレイ
				if (RestDelayTimer.checkUpdate() == true)
				{
					IsRestDelayEnd = true;
				}

				// PLからの総ダメージが基準を超えた時
				if (isOverDamageTotalPL() == true)
				{
					// リザーブ攻撃
					setReserveEndTimer();

					// ダメージを蓄積する時間
					if (this.DamageTotalPLClearTimer.checkUpdate() == true)
					{
						// While the damage total stays over the limit, the reserve timer is set
						// every frame; once the clear timer ends, the total drops to 0 and its
						// guard is cleared so the timer can be set again.
						DamageTotalPL = 0;
						IsDamageTotalPLClearTimerSetEnd = false;
					}
				}
			}
		}

		/// <summary>
		/// Unity-LateUpdate
		/// </summary>
		protected override void doLateUpdate()
		{
			base.doLateUpdate();

			// アクション更新
			switch (MyThink._Mode)
			{
				case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:	// 戦闘モード(ジャック襲撃　ジャックが車から出てきてから)	グレータイプ
					via.debug.errorLine("[" + this.ToString() + "]Old ThinkMode Seted !!");
					break;
				case Em3000Think.Mode.Em8000Hand:	// 戦闘モード(Em8000VRエンド　ハンド状態)
				case Em3000Think.Mode.Em8000Axe:	// 戦闘モード(Em8000VRエンド　アックス状態)
				case Em3000Think.Mode.Em8000Scissors:	// 戦闘モード(Em8000VRエンド　シザース状態)
					// Only the three Em8000 modes do late processing; the old mode also logs an
					// error on every late update.
					lateUpdateProcess_Em8000();
					break;
				default:
					break;
			}

			// This runs in every mode, including Idle.
			updateProgramableTurnProcess();
		}

		#endregion



		#region Execution Interface

		/// <summary>
		/// リスタート
		/// </summary>
		public void restart()
		{
			// The command action controller restarts first, then the optional override controller.
			this.myCommandActionController.restart();

			if (MyOverrideActionController != null)
			{
				MyOverrideActionController.restart();
			}
		}

		#endregion



		#region Order Interface

		/// <summary>
		/// 出現設定
		/// </summary>
		public void onAppear(Em3000Order.Appear.Type AppearType = Em3000Order.Appear.Type.None)
		{
			// アクションの設定を行います
			this.restart();
			// Orders are reset after restart so leftover battle flags do not carry over into the
			// new appearance.
			this.resetOrder();

			// IsPLSafety is cleared here rather than in resetOrder, so calling resetOrder alone
			// leaves it unchanged.
			IsPLSafety = false;

			// 初期化した後にフェイシャル設定
			MyThink.setDefaultFacial(Em3000Think.FacialBasicID.Normal);

			// フラグを初期化しておく	不用意に次の出現時の初期動作を実行されないように
			IsAppearLookWindow = false;
			IsAppearF = false;
			IsAppearR = false;
			IsAppearL = false;

			// 待機開始したので待機タイマーの残り時間を0にする
			ActionDelayTimer = new TinyTimer();

			// 出現時のアクションタイプ別処理
			switch (AppearType)
			{
				// None, and any type not listed, leave all four appear flags false.
				case Em3000Order.Appear.Type.Chapter3Battle1_Appear:	//----------Type1---------- 各Chapterの独自アクション
					// Chapter3Battle1_Appear sets the window-look flag instead of a directional
					// one.
					IsAppearLookWindow = true;
					break;
				case Em3000Order.Appear.Type.AppearF:	//----------Type4---------- 全Chapter共通
					IsAppearF = true;
					break;
				case Em3000Order.Appear.Type.AppearR:	//----------Type5---------- 全Chapter共通
					IsAppearR = true;
					break;
				case Em3000Order.Appear.Type.AppearL:	//----------Type6---------- 全Chapter共通
					IsAppearL = true;
					break;
				// The Target variants also set the player as target when one exists, then use the
				// same directional flag as the plain variants.
				case Em3000Order.Appear.Type.AppearTargetF:
					// The player comes from ObjectManager; with no player, no target is set but
					// the appear flag is still raised.
					GameObject playerF = SingletonBehavior<ObjectManager>.Instance.getPlayer();
					if (playerF != null)
					{
						MyThink.setTarget(playerF, EnemyThinkBase.ReasonType.Outer);
					}

					IsAppearF = true;
					break;
				case Em3000Order.Appear.Type.AppearTargetR:
					GameObject playerR = SingletonBehavior<ObjectManager>.Instance.getPlayer();
					if (playerR != null)
					{
						MyThink.setTarget(playerR, EnemyThinkBase.ReasonType.Outer);
					}

					IsAppearR = true;
					break;
				case Em3000Order.Appear.Type.AppearTargetL:
					GameObject playerL = SingletonBehavior<ObjectManager>.Instance.getPlayer();
					if (playerL != null)
					{
						MyThink.setTarget(playerL, EnemyThinkBase.ReasonType.Outer);
					}

					IsAppearL = true;
					break;

				case Em3000Order.Appear.Type.Em8000Appear:	// Em8000出現
					// アクションステータスが無い時
					if (Em8000ActionStatus == null)
					{
						// アクションステータスを生成します
						this.createEm8000ActionStatus();
					}

					// アックス状態の時は出現
					if (MyThink.BattleMode == Em3000Think.Mode.Em8000Axe)
					{
						// Outside Axe mode the status is still created, but the object is not
						// activated and IsAppearStart stays as it was.
						Em8000ActionStatus.IsAppearStart = true;
						Util.setActive(GameObject, true);
					}
					break;
			}
		}

		/// <summary>
		/// 命令をリセットする
		/// </summary>
		public void resetOrder()
		{
			// 戦闘命令フラグ
			IsCutLeg = false;
			// These flags steer action choice; for example, IsCutLeg and IsClimax change which IDs
			// setActionType puts in the short list.
			IsClimax = false;
			IsRestOrder = false;

			// 戦闘命令フラグ(ジャック車)
			IsGetIntoCar = false;
			IsDrivePL = false;

			// 戦闘命令フラグ(戦闘オマケ)
			IsDestroyTable = false;
			IsDestroyWall = false;
		}

		#endregion



		#region private method

		#region Request SafeZone Situation

		/// <summary>
		/// SafeZoneの状態にするために呼び出された時に呼ばれます
		/// </summary>
		public override void requestSafeZoneSituation()
		{
			base.requestSafeZoneSituation();

			// SafeZoneにいる
			IsPLSafeZone = true;
		}

		/// <summary>
		/// SafeZoneの状態から抜け出すために呼び出された時に呼ばれます
		/// </summary>
		public override void requestLeaveSafeZoneSituation()
		{
			base.requestLeaveSafeZoneSituation();

			// 思考命令の取得に使います
			IEm3000Order order_ = Util.getCharacterOrder<IEm3000Order>(GameObject);

			// Without an order component the request is skipped, but IsPLSafeZone is still
			// cleared.
			if (order_ != null)
			{
				// Leaving the safe zone sends the Chapter3Battle1 rest-end order no matter which
				// mode is active.
				order_.requestThinkOrder(new app.Em3000.Em3000ThinkOrderSet(ThinkOrder.Chapter3Battle1_Rest_End));
			}

			// SafeZoneにいない
			IsPLSafeZone = false;
		}

		#endregion

		#region ActionType

		/// <summary>
		/// アクション用のタイプを設定します
		/// </summary>
		public void setActionType()
		{
			// Worked result for Chapter3Battle1 without IsCutLeg and with its grapple flag on: IDs
			// 1, 2 (type 0), 5, 6, 7 (type 1), 9, 10 (type 2), 12, 13 (type 3) and 17, 18, 19
			// (type 99). IDs 11 and 16 fall in no range and are never added.
			ActionShortList.Clear();
			// IDs 0, 4 and 8 are skipped outright, so they never enter the short list; each later
			// range is bounded to start just above one of them.
			for (System.Int32 ID = 0; ID < 20; ID++)
			{
				switch (ID)
				{
					case 0:
					case 4:
					case 8:
						continue;
				}
				// Cuttingを避ける
				if (ID > 0 && ID < 4)
				{
					// In the three Chapter3 modes IsCutLeg chooses between {3} and {1, 2}; any
					// other mode adds 1, 2 and 3.
					switch (MyThink.BattleMode)
					{
						case Em3000Think.Mode.Chapter3Battle1:
						case Em3000Think.Mode.Chapter3Battle1Final:
						case Em3000Think.Mode.Chapter3Battle2:
							if (IsCutLeg == true)
							{
								if (ID == 3)
								{
									// This break only leaves the switch, so ID 3 falls through to
									// be added; the continue below skips the rest of the for loop
									// instead.
									break;
								}
								continue;
							}
							else
							{
								if (ID == 3)
								{
									continue;
								}
							}
							break;
					}

					Em3000.Action.ActionType action = new app.Em3000.Action.ActionType(ID, 0);

					// Next holds the ID forced on the following pick when updateShortActionType is
					// called with isNext; 99 means no follow-up, so a random pick is made.
					if (action.ID == 1)
					{
						// ID 1 is the only short-range entry with a follow-up, ID 17.
						action.Next = 17;
					}
					else
					{
						action.Next = 99;
					}
					ActionShortList.Add(action);
				}

				// 近づく前の位置調整
				if (ID > 4 && ID < 8)
				{
					// Follow-ups chain: 5 leads to 17, and 6 leads to 19, which in turn leads to
					// 7.
					app.Em3000.Action.ActionType action = new app.Em3000.Action.ActionType(ID, 1);

					if (action.ID == 5)
					{
						action.Next = 17;
					}
					else if (action.ID == 6)
					{
						action.Next = 19;
					}
					else
					{
						action.Next = 99;
					}
					ActionShortList.Add(action);
				}

				// 構え
				if (ID > 8 && ID < 11)
				{
					// Chapter3Battle1Final and Chapter3Battle2 keep only ID 10; other modes keep 9
					// and 10.
					switch (MyThink.BattleMode)
					{
						case Em3000Think.Mode.Chapter3Battle1Final:
						case Em3000Think.Mode.Chapter3Battle2:
							if (ID == 9)
							{
								continue;
							}
							break;
					}
					app.Em3000.Action.ActionType action = new app.Em3000.Action.ActionType(ID, 2);
					action.Next = 99;
					ActionShortList.Add(action);
				}

				// Attack
				if (ID > 11 && ID < 16)
				{
					// Resulting attack IDs: Chapter3Battle1 gives 12 and 13, or none with its
					// grapple flag off; Chapter3Battle1Final gives only 15 under IsClimax,
					// otherwise 12 to 14, or none with its flag off; Chapter3Battle2 gives 12 to
					// 14 or none; Em8000Axe gives 12 to 14; other modes give 12 to 15.
					switch (MyThink.BattleMode)
					{
						case Em3000Think.Mode.Chapter3Battle1:	// 戦闘モード(最初の大時計下)
							if (MyThink.BattleDirective.chapter3Battle1.IsAttackShortGrapple == false || ID == 15)
							{
								continue;
							}
							if (ID == 14)
							{
								continue;
							}
							break;
						case Em3000Think.Mode.Chapter3Battle1Final:
							if (MyThink.BattleDirectiveAxe.IsAttackShortGrapple == false)
							{
								continue;
							}

							if (IsClimax == true)
							{
								if (ID == 15)
								{
									break;
								}
								continue;
							}

							if (ID == 15)
							{
								continue;
							}
							break;
						case Em3000Think.Mode.Chapter3Battle2:
							if (MyThink.BattleDirective.chapter3Battle2.IsAttackShortGrapple == false)
							{
								continue;
							}

							if (ID == 15)
							{
								continue;
							}
							break;

						case Em3000Think.Mode.Em8000Axe:
							if (ID == 15)
								continue;
							break;
					}
					app.Em3000.Action.ActionType action = new app.Em3000.Action.ActionType(ID, 3);
					action.Next = 99;
					ActionShortList.Add(action);
				}

				// 近づける立ち位置
				if (ID > 16 && ID < 20)
				{
					// Type 99 on these entries cannot be requested on its own, because
					// updateShortActionType treats an actionType of 99 as no filter; they are
					// reached by an unfiltered pick or as a follow-up.
					app.Em3000.Action.ActionType action = new app.Em3000.Action.ActionType(ID, 99);
					if (action.ID == 19)
					{
						// 19 leads back to 7, a type 1 entry.
						action.Next = 7;
					}
					else
					{
						action.Next = 99;
					}
					ActionShortList.Add(action);
				}
			}

			ActionMidList.Clear();
			// Mid list holds IDs 0-3, all of type 99; ID 3 is dropped when the grapple flag of the
			// current battle mode is off.
			for (System.Int32 ID = 0; ID < 4; ID++)
			{
				// Mid entries are all type 99 with Next 99, so a request for any other type finds
				// nothing and leaves ActionMidType unchanged.
				switch (MyThink.BattleMode)
				{
					case Em3000Think.Mode.Chapter3Battle1:	// 戦闘モード(最初の大時計下)
						if (MyThink.BattleDirective.chapter3Battle1.IsAttackShortGrapple == false && ID == 3)
						{
							continue;
						}
						break;
					case Em3000Think.Mode.Chapter3Battle1Final:
					case Em3000Think.Mode.Em8000Axe:
						if (MyThink.BattleDirectiveAxe.IsAttackShortGrapple == false && ID == 3)
						{
							continue;
						}
						break;
					case Em3000Think.Mode.Chapter3Battle2:
						if (MyThink.BattleDirective.chapter3Battle2.IsAttackShortGrapple == false && ID == 3)
						{
							continue;
						}
						break;
				}

				app.Em3000.Action.ActionType action = new app.Em3000.Action.ActionType(ID, 99);
				action.Next = 99;
				ActionMidList.Add(action);
			}
		}

		/// <summary>
		/// アクション用のタイプを更新します
		/// </summary>
		public void updateShortActionType(Int32 prevAction, Int32 actionType = 99, bool isNext = false)
		{
			// 次のタイプがあったら
			if (isNext == true)
			{
				// With isNext, the first entry whose ID equals prevAction decides: a Next other
				// than 99 is returned at once, while a Next of 99, or no match, falls through to
				// the random pick.
				for (Int32 ID = 0; ID < ActionShortList.Count; ID++)
				{
					// ショートリストから過去のアクションを探す
					if (ActionShortList[ID].ID == prevAction)
					{
						if (ActionShortList[ID].Next == 99)
						{
							break;
						}
						else
						{
							// The follow-up ID is used as is, without checking that it is in the
							// list.
							ActionShortType = ActionShortList[ID].Next;
							return;
						}
					}
				}
			}

			// 一時保管
			List<app.Em3000.Action.ActionType> ActionTypeList = new List<app.Em3000.Action.ActionType>();
			ActionTypeList.Clear();

			// 同単語の数
			Int32 Count = 0;
			// Count is only raised when filtering by type, so with actionType 99 it stays 0 and
			// the repeat check below always applies.
			for (Int32 ID = 0; ID < ActionShortList.Count; ID++)
			{
				// 同種のタイプしか取らないなら
				if (actionType != 99)
				{
					// Count ends as the number of entries of the requested type, which equals the
					// filtered list size.
					if (actionType != ActionShortList[ID].Type)
					{
						continue;
					}
					else
					{
						Count++;
					}
				}
				// With actionType 99 every entry is copied, so the random pick covers the whole
				// list.
				ActionTypeList.Add(ActionShortList[ID]);
			}

			// 条件にあったタイプがあったら
			if (ActionTypeList.Count > 0)
			{
				// 周期に乱数が選んだアクションが入っていたら避ける
				Int32 index = 0;
				Int32 rand = Util.getRandI(0, ActionTypeList.Count - 1);

				// 同じだった場合かつ、同種のタイプを受け入れていない場合
				if (prevAction == ActionTypeList[rand].ID && Count != 1)
				{
					// 別の数字を探す
					index = rand + 1;
					// Example: type 2 gives [9, 10] with Count 2; prevAction 10 with rand at index
					// 1 steps to index 2, which wraps to 0 and gives 9. With Count 1 the single
					// entry may repeat, and with no matching entry ActionShortType stays
					// unchanged.
					if (index >= ActionTypeList.Count)
					{
						index = 0;
					}

					ActionShortType = ActionTypeList[index].ID;
				}
				else
				{
					ActionShortType = ActionTypeList[rand].ID;
				}
			}
		}

		/// <summary>
		/// アクション用のタイプを更新します
		/// </summary>
		public void updateMidActionType(Int32 prevAction, Int32 actionType = 99, bool isNext = false)
		{
			// 次のタイプがあったら
			if (isNext == true)
			{
				// Every mid entry has Next 99, so this lookup either breaks out or finds nothing,
				// and the random pick below always runs.
				for (Int32 ID = 0; ID < ActionMidList.Count; ID++)
				{
					// ショートリストから過去のアクションを探す
					if (ActionMidList[ID].ID == prevAction)
					{
						if (ActionMidList[ID].Next == 99)
						{
							break;
						}
						else
						{
							ActionMidType = ActionMidList[ID].Next;
							return;
						}
					}
				}
			}

			// 一時保管
			List<app.Em3000.Action.ActionType> ActionTypeList = new List<app.Em3000.Action.ActionType>();
			ActionTypeList.Clear();

			// 同単語の数
			Int32 Count = 0;

			for (Int32 ID = 0; ID < ActionMidList.Count; ID++)
			{
				// 同種のタイプしか取らないなら
				if (actionType != 99)
				{
					if (actionType != ActionMidList[ID].Type)
					{
						continue;
					}
					else
					{
						Count++;
					}
				}
				ActionTypeList.Add(ActionMidList[ID]);
			}

			// 条件にあったタイプがあったら
			if (ActionTypeList.Count > 0)
			{
				// 周期に乱数が選んだアクションが入っていたら避ける
				Int32 index = 0;
				// Example: actionType 99 keeps [0, 1, 2, 3] when ID 3 is allowed; prevAction 2
				// with rand at index 2 steps to index 3, so ActionMidType becomes 3.
				Int32 rand = Util.getRandI(0, ActionTypeList.Count - 1);

				// 同じだった場合かつ、同種のタイプを受け入れていない場合
				if (prevAction == ActionTypeList[rand].ID && Count != 1)
				{
					// 別の数字を探す
					index = rand + 1;
					if (index >= ActionTypeList.Count)
					{
						index = 0;
					}

					ActionMidType = ActionTypeList[index].ID;
				}
				else
				{
					ActionMidType = ActionTypeList[rand].ID;
				}
			}
		}
		#endregion

		#region getter setter
		/// <summary>
		/// 最も近いEmAppearPointを取得する
		/// </summary>
		public GameObject getNearEMAppear(GameObject target)
		{
			GameObject nearObject = null;
			// Only drawn EmAppear props count, compared by XZ distance so height is ignored; with
			// none closer than 1000, the result is null.
			List<GameObject> Checklist = SingletonBehavior<ObjectManager>.Instance.findObjectList(Group.Prop, new QueryInfo(ObjectLabel.Attribute.EmAppear));
			Single dist = 1000.0f;
			for (Int32 i = 0; i < Checklist.Count; i++)
			{
				if (Checklist[i].DrawSelf == true)
				{
					// Strict less-than keeps the first of several equally near points.
					Single NearDist = MathEx.distanceXZ(target.Transform.Position, Checklist[i].Transform.Position);
					if (NearDist < dist)
					{
						nearObject = Checklist[i];
						dist = NearDist;
					}
				}
			}
			return nearObject;
		}

		/// <summary>
		/// 最も近いEmKnockableを取得する
		/// </summary>
		public GameObject getNearEMKnockable(GameObject target)
		{
			GameObject nearObject = null;
			// Unlike getNearEMAppear, hidden knockables are not skipped here.
			List<GameObject> Checklist = SingletonBehavior<ObjectManager>.Instance.findObjectList(Group.Prop, new QueryInfo(ObjectLabel.Attribute.EmKnockable));
			Single dist = 1000.0f;
			for (Int32 i = 0; i < Checklist.Count; i++)
			{
				Single NearDist = MathEx.distanceXZ(target.Transform.Position, Checklist[i].Transform.Position);
				if (NearDist < dist)
				{
					nearObject = Checklist[i];
					dist = NearDist;
				}
			}
			return nearObject;
		}

		/// <summary>
		/// 最も近い武器を取得する
		/// </summary>
		public GameObject getNearWeapon(GameObject target, WeaponID weaponID)
		{
			GameObject nearObject = null;
			// All weapons are scanned; a candidate must be drawn, carry a Weapon component, match
			// weaponID and be nearer than 1000 on XZ.
			List<GameObject> Checklist = SingletonBehavior<ObjectManager>.Instance.findObjectList(Group.Weapon);
			Single dist = 1000.0f;
			for (Int32 ID = 0; ID < Checklist.Count; ID++)
			{
				if (Checklist[ID].DrawSelf == true)
				{
					Weapon wepon = Checklist[ID].getComponent<Weapon>();
					if (wepon != null)
					{
						if (wepon.weaponID == weaponID)
						{
							Single NearDist = MathEx.distanceXZ(target.Transform.Position, Checklist[ID].Transform.Position);
							if (NearDist < dist)
							{
								nearObject = Checklist[ID];
								dist = NearDist;
							}
						}
					}
				}
			}
			return nearObject;
		}

		/// <summary>
		/// 赤外線状態の時にはAlarm管理が逆転しそうなのでそうならないように管理しようぜ
		/// </summary>
		public bool setAngerRate(System.Single angerRate, System.Nullable<System.Single> moveSpeed = null)
		{
			// 戦闘赤外線イベント中に怒り値を設定しないように
			if (MyStatus.isEventActionActive == true)
			{
				// During an event action nothing changes, MoveSpeed included, and false tells the
				// caller the rate was not applied.
				return false;
			}

			MyStatus.AngerRate = angerRate;

			// A null moveSpeed leaves the current MoveSpeed as it is.
			if (moveSpeed != null)
			{
				this.MoveSpeed = moveSpeed.Value;
			}

			return true;
		}
		#endregion

		/// <summary>
		/// 右足が着地してない場合を考慮してる
		/// </summary>
		/// <returns></returns>
		public bool isRightLegContact()
		{
			MotionInfo MotionInfo_ = new MotionInfo();
			AppendDataArrayInfo MotionAppendDataArrayInfo_ = new AppendDataArrayInfo();
			MotionExtraData.ContactStatus? eStatus = MotionAppendDataUtil.getFootStatus(MyMotion, this.MyStatus.baseLayer, MotionInfo_, MotionAppendDataArrayInfo_);
			// A status that cannot be read counts as the right foot being down.
			if (eStatus == null) // ステータスを取得できなかったら
			{
				return true;
			}
			else
			{
				// The left foot wins, so with both feet down the result is false; with neither
				// flag set the method reaches the final true.
				if ((eStatus.Value & MotionExtraData.ContactStatus.LeftLegContact) == MotionExtraData.ContactStatus.LeftLegContact) // 左足がついていたら
				{
					return false;
				}

				if ((eStatus.Value & MotionExtraData.ContactStatus.RightLegContact) == MotionExtraData.ContactStatus.RightLegContact) // 右足がついていたら
				{
					return true;
				}
			}
			return true;
		}

		#region Em8000ActionStatus
		/// <summary>
		/// アクションステータスを生成します
		/// </summary>
		public void createEm8000ActionStatus()
		{
			// Idempotent: an existing status is kept, so onAppear and doStart can both call this
			// without replacing it.
			if (Em8000ActionStatus != null)
			{
				return;
			}

			// アクションステータスを生成します
			this.Em8000ActionStatus = new app.Em8000.Action.Em8000ActionStatus(MyCommandActionContainer, MyOverrideActionController);
		}
		#endregion

		#region Collision
		/// <summary>
		/// 床潜りとか色々防止するのでvoid
		/// </summary>
		public void setDownCollision(bool active = false)
		{
			// Hidden objects are left alone. Called with the default false, it turns off movement
			// adjustment, the collider request and the physics colliders; true turns them back on.
			if (GameObject.DrawSelf == true)
			{
				movementController.IsAdjust = active;
				MyRequestSetCollider.Enabled = active;
				// Colliders is looked up on each call and skipped when absent.
				via.physics.Colliders _Colliders_ = GameObject.getComponent<via.physics.Colliders>();
				if (_Colliders_ != null)
				{
					_Colliders_.Enabled = active;
				}
			}
		}
		#endregion

		#region Timer
		/// <summary>
		/// PLへの攻撃が当たった時のアクションディレイを設定
		/// </summary>
		public void setActionDelayTimer(app.Collision.HitController.StrikeInfo _StrikeInfo)
		{
			// Stays 0 when the strike has none of the listed attributes or the mode is not
			// handled; the timer is then not set, but the attack-end flags below still change.
			System.Single delayTime = 0.0f;			// 待機時間

			// 怒ってたら無し
			if (MyStatus.IsAnger == true)
			{
				// Anger and the pre-combo stance both skip the delay and leave the flags
				// unchanged.
				return;
			}

			// 攻撃の構えをしていたら無し
			if (IsPreCombo == true)
			{
				return;
			}

			// 攻撃とかしてる間はディレイを設定しない
			if (ActionDelayTimer.isMove == false)
			{
				// While ActionDelayTimer.isMove is true, no new delay is set and the flags stay as
				// they are, so a new hit never restarts a running delay.
				switch (MyThink.BattleMode)
				{
					case Em3000Think.Mode.Chapter3Battle1:	// 戦闘モード(最初の大時計下)
						if (_StrikeInfo != null)
						{
							// Blow is checked first, then L, M, S scale; the first matching
							// attribute wins.
							if (_StrikeInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.Blow) == true)
							{
								delayTime = MyThink.BattleDirective.chapter3Battle1.AttackBlowHitDelay;
							}
							else if (_StrikeInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.ScaleL) == true)
							{
								delayTime = MyThink.BattleDirective.chapter3Battle1.AttackLHitDelay;
							}
							else if (_StrikeInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.ScaleM) == true)
							{
								delayTime = MyThink.BattleDirective.chapter3Battle1.AttackMHitDelay;
							}
							else if (_StrikeInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.ScaleS) == true)
							{
								delayTime = MyThink.BattleDirective.chapter3Battle1.AttackSHitDelay;
							}

							// Reserve adds a flat amount on top. Example: ScaleM delay 1.0 plus
							// add 0.5 gives 1.5.
							if (isReserve() == true)
							{
								delayTime += MyThink.BattleDirective.chapter3Battle1.AttackHitDelayAdd;
							}
						}
						else
						{
							// With no strike info the base attack delay is used, plus its own add
							// value under reserve.
							delayTime = MyThink.BattleDirective.chapter3Battle1.AttackDelay;
							if (isReserve() == true)
							{
								delayTime += MyThink.BattleDirective.chapter3Battle1.AttackDelayAdd;
							}
						}
						break;
					case Em3000Think.Mode.Chapter3Battle1Final:	// 戦闘モード(最初の大時計下)	グレータイプ
					// Chapter3Battle1Final and Em8000Axe share the axe directive values.
					case Em3000Think.Mode.Em8000Axe:			// 戦闘モード(Em8000VRエンド　アックス状態)

						if (_StrikeInfo != null)
						{
							if (_StrikeInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.Blow) == true)
							{
								delayTime = MyThink.BattleDirectiveAxe.AttackBlowHitDelay;
							}
							else if (_StrikeInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.ScaleL) == true)
							{
								delayTime = MyThink.BattleDirectiveAxe.AttackLHitDelay;
							}
							else if (_StrikeInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.ScaleM) == true)
							{
								delayTime = MyThink.BattleDirectiveAxe.AttackMHitDelay;
							}
							else if (_StrikeInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.ScaleS) == true)
							{
								delayTime = MyThink.BattleDirectiveAxe.AttackSHitDelay;
							}

							if (isReserve() == true)
							{
								delayTime += MyThink.BattleDirectiveAxe.AttackHitDelayAdd;
							}
						}
						else
						{
							delayTime = MyThink.BattleDirectiveAxe.AttackDelay;
							if (isReserve() == true)
							{
								delayTime += MyThink.BattleDirectiveAxe.AttackDelayAdd;
							}
						}
						break;
					case Em3000Think.Mode.Chapter3Battle2:	// 戦闘モード(ジャック襲撃　最初に出会う)	グレータイプ
						if (_StrikeInfo != null)
						{
							if (_StrikeInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.Blow) == true)
							{
								delayTime = MyThink.BattleDirective.chapter3Battle2.AttackBlowHitDelay;
							}
							else if (_StrikeInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.ScaleL) == true)
							{
								delayTime = MyThink.BattleDirective.chapter3Battle2.AttackLHitDelay;
							}
							else if (_StrikeInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.ScaleM) == true)
							{
								delayTime = MyThink.BattleDirective.chapter3Battle2.AttackMHitDelay;
							}
							else if (_StrikeInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.ScaleS) == true)
							{
								delayTime = MyThink.BattleDirective.chapter3Battle2.AttackSHitDelay;
							}

							if (isReserve() == true)
							{
								delayTime += MyThink.BattleDirective.chapter3Battle2.AttackHitDelayAdd;
							}
						}
						else
						{
							delayTime = MyThink.BattleDirective.chapter3Battle2.AttackDelay;
							if (isReserve() == true)
							{
								delayTime += MyThink.BattleDirective.chapter3Battle2.AttackDelayAdd;
							}
						}
						break;
				}

				if (delayTime > 0.0f)
				{
					// doUpdate checks this Up-mode timer through checkUpdate while the battle is
					// on and the character is alive.
					ActionDelayTimer.set(delayTime, false, TinyTimer.Mode.Up);
				}

				// These flags change whenever the timer was idle, even when delayTime stayed 0 and
				// no timer was set.
				IsAttackEnd = true;
				IsActionDelayEnd = false;
			}
		}

		/// <summary>
		/// ぶん投げ
		/// </summary>
		public void setActionDelayTimer(System.Single delayTime)
		{
			// 怒ってたら無し
			if (MyStatus.IsAnger == true)
			{
				return;
			}

			// 攻撃の構えをしていたら無し
			if (IsPreCombo == true)
			{
				return;
			}

			// フロアとかに投げられても動かなくする
			if (delayTime <= 0)
			{
				// Unlike the strike overload, a non-positive delay returns before the flags
				// change.
				return;
			}

			// 攻撃とかしてる間はディレイを設定しない
			if (ActionDelayTimer.isMove == false)
			{
				ActionDelayTimer.set(delayTime, false, TinyTimer.Mode.Up);
				IsAttackEnd = true;
				IsActionDelayEnd = false;
			}
		}

		#endregion

		#endregion

	}
}
