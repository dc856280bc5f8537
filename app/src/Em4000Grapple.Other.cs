/*
 * Drives the Em4000 grapple through motion-tag handlers registered in doAwake, where each handler
 * adds its tag hash and installs Enter, Run or Exit delegates that read timers and status and set
 * boolean FSM flags that steer the next motion. clearVariables prepares a grapple: it resets the
 * flags in Hash.Fsm.Units, ends fire and acid slips, zeroes both timers and snapshots which limbs
 * are already lost. endProcess resets the same flags on exit. timeLimitTimer is shared by the
 * guard and mount phases, and isAutoConst, set by several Enter delegates, stops updateProcess
 * from forcing movement adjustment.
 */
using System;
using via;

namespace app
{
	public partial class Em4000Grapple
	{
		// メンバ --------------------------

		/// <summary>時間切れタイマー</summary>
		float timeLimitTimer;
		/// <summary>ループ用インターバルタイマー</summary>
		float loopIntervalTimer;

		/// <summary>マウントHit時のロスト状態更新用</summary>
		bool isOldLostHead;
		/// <summary>
		/// Together with isOldLostHead, these hold the limb-loss state captured in clearVariables.
		/// processMountMain compares the four arm and leg flags with the live status to detect a
		/// limb lost during the grapple.
		/// </summary>
		bool isOldLostLeftArm;
		bool isOldLostRightArm;
		bool isOldLostLeftLeg;
		bool isOldLostRightLeg;

		/// <summary>アクションコントローラ</summary>
		Em4000ActionController myActionController;
		/// <summary>シンク</summary>
		Em4000Think myThink;
		/// <summary>ステータス</summary>
		Em4000Status myStatus;

		/// <summary>縮小CSM制御用プレイヤーオーダー</summary>
		PlayerOrder plOrder;

		/// <summary>モーション終端時に通る</summary>
		static MotionDelegate.CourseHandler motionEndHandler;


		// Awakeメソッド呼び出し
		protected override void doAwake()
		{
			// Each registered method receives an AddTagHandlerParam, to which it adds its tag hash
			// and the delegates for motions that carry that tag.
			base.doAwake();

			// 通常処理用のメソッドを引数に登録する -------
			// ジャッジモーション
			addProcess(processJudge);
			// ガードモーション
			addProcess(processGuardLoop);
			addProcess(processGuardFail);
			// マウントモーション
			addProcess(processMountHit);
			addProcess(processMountMain);
			addProcess(processMountLoop);
			addProcess(processMountLoopInterval);
			addProcess(processMountKill);
			addProcess(processMountStandup);

			addProcess(processBladeSlash);
		}


		// 対象ビヘイビア型取得
		protected override Type getTargetBhvType()
		{
			return typeof(PlayerGrappleEm4000);
		}


		/// <summary>
		/// 変数クリア
		/// </summary>
		public override void clearVariables(MotionManager MotionManager)
		{
			base.clearVariables(MotionManager);
			// Root motion translation is restored to normal scale at the start of every grapple.
			this.MovementController.RootTransScale = 1.0f;

			if (MotionManager != null)
			{
				// Each flag in Units is reset twice, once as an FSM variable set to 0 and once as
				// a motion variable, so that a result such as isCounter or isMountKickout from an
				// earlier grapple does not carry over. The whole reset is skipped when
				// MotionManager is null.
				Hash.Fsm.Units.ForEach((hash) => { MotionManager.resetMotionFsmVariable(hash, 0, false); });
				Hash.Fsm.Units.ForEach((hash) => { MotionManager.resetMotionVariable(hash); });
			}

			// アクションコントローラ取得
			myActionController = GameObject.getComponent<Em4000ActionController>();
			// スリップ燃焼解除
			if (myActionController != null)
			{
				// Ends any fire and acid slip state at grapple start; this is skipped when the
				// enemy has no Em4000ActionController.
				myActionController.doForceSlipEnd(EnemySlipParameter.Type.Fire);
				myActionController.doForceSlipEnd(EnemySlipParameter.Type.Acid);
			}

			myThink = GameObject.getComponent<Em4000Think>();

			// タイマークリア
			timeLimitTimer = 0.0f;
			// Both timers restart at zero here. The mount handlers never zero timeLimitTimer
			// again, so mount time counts from this point or from the last GuardLoop entry.
			loopIntervalTimer = 0.0f;

			// ロスト状態記録
			myStatus = CharaStatus as Em4000Status;
			// If the status is not an Em4000Status, the snapshot is skipped and the isOldLost
			// fields keep their values from the previous call.
			if (myStatus != null)
			{
				isOldLostHead     = myStatus.isLostHead    ;
				isOldLostLeftArm  = myStatus.isLostLeftArm ;
				isOldLostRightArm = myStatus.isLostRightArm;
				isOldLostLeftLeg  = myStatus.isLostLeftLeg ;
				isOldLostRightLeg = myStatus.isLostRightLeg;
			}
		}


		/// <summary>
		/// 終了処理
		/// </summary>
		protected override void endProcess()
		{
			base.endProcess();

			// Clearing isAutoConst lets updateProcess resume forcing IsAdjust on the next update.
			this.isAutoConst  = false;

			// カメラLERP終了
			PosLerp.clear();

			// Uses the same two-step reset as clearVariables, so the grapple ends with every flag
			// in Units cleared.
			if (MotionManager != null)
			{
				Hash.Fsm.Units.ForEach((hash) => { MotionManager.resetMotionFsmVariable(hash, 0, false); });
				Hash.Fsm.Units.ForEach((hash) => { MotionManager.resetMotionVariable(hash); });
			}
		}


		/// <summary>
		/// 更新処理
		/// </summary>
		protected override void updateProcess()
		{
			base.updateProcess();

			// While isAutoConst is false, movement adjustment is switched back on at each update.
			// Once Judge, MountHit or BladeSlash has entered, IsAdjust is left alone until
			// BladeSlash exits or endProcess runs.
			if (!isAutoConst && !MovementController.IsAdjust)
			{
				MovementController.IsAdjust = true;
			}
		}
		/// <summary>
		/// Sets isAutoConst on entering a Judge-tagged motion, which stops updateProcess from
		/// re-enabling IsAdjust.
		/// </summary>
		public void processJudge(MotionDelegate.AddTagHandlerParam param)
		{
			// モーション情報取得
			param.Hashes.Add(Hash.Tag.Judge);
			// モーション開始
			param.Enter = delegate(MotionDelegate.HandlerArg arg)
			{
				isAutoConst = true;
			};
		}


		/// <summary>
		/// ガードループ処理
		/// </summary>
		public void processGuardLoop(MotionDelegate.AddTagHandlerParam param)
		{
			// モーション情報取得
			param.Hashes.Add(Hash.Tag.GuardLoop);
			// モーション開始
			param.Enter = delegate(MotionDelegate.HandlerArg arg)
			{
				// 時間切れタイマー初期化
				timeLimitTimer = 0.0f;
			};

			// 処理
			param.Run = delegate(MotionDelegate.HandlerArg arg)
			{
				// 時間切れの判定用
				timeLimitTimer += Application.ElapsedSecond;

				// プレイヤーステータス
				PlayerStatus plStatus = TargetObj.getComponent<PlayerStatus>();

				// プレイヤーが攻撃した場合はカウンターへ
				if (checkPlayerResistGuard(arg.LayerIndex) || checkPlayerResistAttack(arg.LayerIndex))
				{
					// The branches are checked in order, so a resist beats player death in the
					// same frame: a resist while the player is also dead still sets isCounter.
					setBoolToJackFsmBoth(Hash.Fsm.isCounter, true);
				}
				// 失敗時間経過orプレイヤー死亡
				else if (plStatus.IsDead)
				{
					// Player death sends the guard to the fail motion, whose handler ends in game
					// over.
					setBoolToJackFsmBoth(Hash.Fsm.isGuardFail, true);
				}
				// 時間切れ
				else if (timeLimitTimer >= myThink.battleDirective.grapple.timeLimitMountGrapple)
				{
					// Timing out sets isCounter, the same flag as a resist. Example: with
					// timeLimitMountGrapple at 3 seconds and frames of about 0.0167 seconds, the
					// timer reaches 3 after about 180 frames.
					setBoolToJackFsmBoth(Hash.Fsm.isCounter, true);
				}
			};
		}


		/// <summary>
		/// ガード失敗処理
		/// </summary>
		public void processGuardFail(MotionDelegate.AddTagHandlerParam param)
		{
			// モーション情報取得
			param.Hashes.Add(Hash.Tag.GuardFail);
			// 処理
			param.Run = delegate(MotionDelegate.HandlerArg arg)
			{
				// モーション終端でゲームオーバー
				if (MotionManager.isMotionEnd(arg.LayerIndex))
				{
					// ゲームオーバーへ
					requestGameOver();
					endGrapple();
				}
			};
		}

		/// <summary>
		/// マウントヒット処理
		/// </summary>
		public void processMountHit(MotionDelegate.AddTagHandlerParam param)
		{
			// モーション情報取得
			param.Hashes.Add(Hash.Tag.MountHit);
			// モーション開始
			param.Enter = delegate(MotionDelegate.HandlerArg arg)
			{
				// After setting isAutoConst, the Enter delegate clears all eight mount-result
				// flags so that a result chosen in an earlier mount cannot drive this one. The
				// lost-limb snapshot is not refreshed here.
				isAutoConst = true;
				// ロスト更新はステータスのセットで
				
				// マウント種別Fsmパラ初期化
				setBoolToJackFsmBoth(Hash.Fsm.isMountKill, false);
				setBoolToJackFsmBoth(Hash.Fsm.isMountBlownAway, false);
				setBoolToJackFsmBoth(Hash.Fsm.isMountBlownAwayPL, false);
				setBoolToJackFsmBoth(Hash.Fsm.isMountBlownAwayCrawl, false);
				setBoolToJackFsmBoth(Hash.Fsm.isMountDead, false);
				setBoolToJackFsmBoth(Hash.Fsm.isMountKickout, false);
				// マウント種別Fsmパラ初期化（特殊枠）
				setBoolToJackFsmBoth(Hash.Fsm.isMountHeadShot, false);
				setBoolToJackFsmBoth(Hash.Fsm.isMountStandupToDead, false);
			};
		}

		/// <summary>
		/// マウントループ処理
		/// </summary>
		public void processMountLoop(MotionDelegate.AddTagHandlerParam param)
		{
			// timeLimitTimer keeps accumulating here together with loopIntervalTimer, but only
			// loopIntervalTimer is reset on entry.
			param.Hashes.Add(Hash.Tag.MountLoop);
			// モーション開始
			param.Enter = delegate(MotionDelegate.HandlerArg arg)
			{
				// インターバルタイマー初期化
				loopIntervalTimer = 0.0f;
			};

			// 処理
			param.Run = delegate(MotionDelegate.HandlerArg arg)
			{
				timeLimitTimer += Application.ElapsedSecond;
				loopIntervalTimer += Application.ElapsedSecond;

				// ループ終了
				if (loopIntervalTimer >= myThink.battleDirective.grapple.intervalLoopMountGrapple)
				{
					// Example: with intervalLoopMountGrapple at 2 seconds and frames of about
					// 0.0167 seconds, isMountLoopEnd is raised after about 120 frames and stays
					// true until Exit clears it.
					setBoolToJackFsmBoth(Hash.Fsm.isMountLoopEnd, true);
				}
			};

			// 終了処理
			param.Exit = delegate(MotionDelegate.HandlerArg arg)
			{
				// Clearing the flag on exit makes the next MountLoop entry start with
				// isMountLoopEnd false.
				setBoolToJackFsmBoth(Hash.Fsm.isMountLoopEnd, false);
			};
		}

		/// <summary>
		/// マウントループ間隔処理
		/// </summary>
		public void processMountLoopInterval(MotionDelegate.AddTagHandlerParam param)
		{
			// モーション情報取得
			param.Hashes.Add(Hash.Tag.MountLoopInterval);
			// モーション開始
			param.Enter = delegate(MotionDelegate.HandlerArg arg)
			{
				// 左右側の考慮
				bool? isLeftSide = getBoolFromJackFsm(Hash.Fsm.isMountLeftSide);
				// When the read returns null, the side is left unchanged. Otherwise the side
				// flips, so true becomes false and the next entry turns it back to true.
				if (isLeftSide != null)
				{
					setBoolToJackFsmBoth(Hash.Fsm.isMountLeftSide, !((bool)isLeftSide));
				}
			};
		}

		/// <summary>
		/// マウントメイン処理
		/// </summary>
		public void processMountMain(MotionDelegate.AddTagHandlerParam param)
		{
			// モーション情報取得
			param.Hashes.Add(Hash.Tag.MountMain);
			// モーション開始
			param.Enter = delegate(MotionDelegate.HandlerArg arg)
			{
			};

			// 処理
			param.Run = delegate(MotionDelegate.HandlerArg arg)
			{
				// プレイヤーステータス
				PlayerStatus plStatus = TargetObj.getComponent<PlayerStatus>();

				// ヘッドショットが判定
				if (myStatus != null && myStatus.isLostHead)
				{
					// The checks run in priority order each frame: head loss, enemy death,
					// pull-ahead, a newly lost limb, mount time-out, then player death. Only the
					// first match sets its flag.
					setBoolToJackFsmBoth(Hash.Fsm.isMountHeadShot, true);
				}
				// 死亡
				else if (myStatus.IsDead)
				{
					// Death reports success to the action controller before isMountDead is raised.
					myActionController.successGrappleDead();
					setBoolToJackFsmBoth(Hash.Fsm.isMountDead, true);
				}
				// 敵が吹き飛ばされる（前方 +足欠損なら匍匐前進バリエーションあり）
				else if (myStatus != null && myStatus.isPullAhead)
				{
					// If either leg is lost, the crawl variant is chosen. The enemy-side flag goes
					// through setBoolToJackFsmVariable, and the player-side isMountBlownAwayPL
					// goes through setBoolToJackFsmTargetOnly.
					if (myStatus.isLostLeftLeg || myStatus.isLostRightLeg)
					{
						setBoolToJackFsmVariable(Hash.Fsm.isMountBlownAwayCrawl, true);
					}
					else
					{
						setBoolToJackFsmVariable(Hash.Fsm.isMountBlownAway, true);
					}

					setBoolToJackFsmTargetOnly(Hash.Fsm.isMountBlownAwayPL, true);
				}
				else if (myStatus != null && 
					(
					(myStatus.isLostLeftArm  && !isOldLostLeftArm) ||
					(myStatus.isLostRightArm && !isOldLostRightArm) ||
					(myStatus.isLostLeftLeg  && !isOldLostLeftLeg) ||
					(myStatus.isLostRightLeg && !isOldLostRightLeg)
					)
					)
				{
					// A limb counts as newly lost only if it is lost now and was not lost in the
					// snapshot. Example: with the left leg lost before the grapple and the right
					// arm lost now, the right arm gives the match, and the already-lost left leg
					// then selects isMountBlownAwayCrawl.
					if (myStatus.isLostLeftLeg || myStatus.isLostRightLeg)
					{
						setBoolToJackFsmVariable(Hash.Fsm.isMountBlownAwayCrawl, true);
					}
					else
					{
						setBoolToJackFsmVariable(Hash.Fsm.isMountBlownAway, true);
					}
					setBoolToJackFsmTargetOnly(Hash.Fsm.isMountBlownAwayPL, true);
				}
				// マウント時間切れ（脱出へ）
				else if (timeLimitTimer >= myThink.battleDirective.grapple.timeLimitMountGrapple)
				{
					// Uses the same timeLimitMountGrapple threshold as GuardLoop, measured against
					// the timeLimitTimer accumulated in MountLoop.
					setBoolToJackFsmBoth(Hash.Fsm.isMountKickout, true);
				}
				// プレイヤー死亡
				else if (plStatus.IsDead)
				{
					// 死亡
					setBoolToJackFsmBoth(Hash.Fsm.isMountKill, true);
				}
			};
		}

		/// <summary>
		/// マウントキル処理
		/// </summary>
		public void processMountKill(MotionDelegate.AddTagHandlerParam param)
		{
			// モーション情報取得
			param.Hashes.Add(Hash.Tag.MountKill);
			// 処理
			param.Run = delegate(MotionDelegate.HandlerArg arg)
			{
				// モーション終端でゲームオーバー
				if (MotionManager.isMotionEnd(arg.LayerIndex))
				{
					// ゲームオーバーへ
					requestGameOver();
				}
			};
		}

		/// <summary>
		/// マウント起き上がり処理
		/// </summary>
		public void processMountStandup(MotionDelegate.AddTagHandlerParam param)
		{
			// モーション情報取得
			param.Hashes.Add(Hash.Tag.MountStandup);
			// 処理
			param.Run = delegate(MotionDelegate.HandlerArg arg)
			{
				// 死亡時
				if (myStatus.IsDead)
				{
					// 起き上がり後に死亡へ
					setBoolToJackFsmVariable(Hash.Fsm.isMountStandupToDead, true);
					// 後のハンドラに成功モーション終了を通知
					myActionController.successGrappleDead();
				}
			};
		}

		/// <summary>
		/// ブレードスラッシュ
		/// </summary>
		public void processBladeSlash(MotionDelegate.AddTagHandlerParam param)
		{
			// モーション情報取得
			param.Hashes.Add(Hash.Tag.BladeSlash);
			// 遷移時
			param.Enter = delegate(MotionDelegate.HandlerArg arg)
			{
				// Enter switches the blade to its grapple state and caches the target order as a
				// PlayerOrder for the Run delegate; plOrder is null if TargetOrder is not a
				// PlayerOrder.
				isAutoConst = true;
				myActionController.requestBladeGrapple();
				plOrder = TargetOrder as PlayerOrder;
			};
			// 処理中
			param.Run = delegate(MotionDelegate.HandlerArg arg)
			{
				// 斬りモーション
				if (myActionController.battleCondition.isTriggeredStartCutLeg && app.sku.SkuSettings.R6004_Player_LegCut)
				{
					// Both the triggered cut-leg condition and the R6004_Player_LegCut SKU setting
					// must hold, and the check repeats every frame while the motion runs.
					GameObject createGobj = plOrder.requestCutLeg();
					if (createGobj != null)
					{
						// 座標回転更新
						createGobj.Transform.Position = myActionController.getPostLegPointPosition();
						createGobj.Transform.Rotation = plOrder.GameObject.Transform.Rotation;
						// The spawned object is placed at the post-leg point with the player's
						// rotation before it is detached from its parent.
						Util.disconnectParent(createGobj);
					}
				}
			};
			// 復帰時
			param.Exit = delegate(MotionDelegate.HandlerArg arg)
			{
				// Exit undoes Enter: isAutoConst is cleared and the blade returns to its default
				// state.
				isAutoConst = false;
				myActionController.requestBladeDefault();
			};
		}
	}
}
