/*
 * Gives other code one entry point for the player object. Most public methods forward to a
 * component fetched from the same GameObject in doAwake, and they skip the call when that cached
 * reference is null. doOnDestroy clears every reference, so those guarded wrappers do nothing
 * after destruction. The class also keeps its own state: per-layer arrays that block camera or
 * player control, forbid and request flags read through the lower-case properties, a looping
 * recovery effect, and a multicast delegate of external processes. Each doUpdate runs the base
 * logic, then advances the recovery effect, then invokes the external processes under a lock that
 * register and unregister also take.
 */
using System;
using System.Runtime.Serialization;
using via;
using via.render;

namespace app
{
	/// <summary>
	/// プレイヤーの制御を行うクラス.
	/// </summary>
	[via.attribute.MenuCategoryAttribute("Behavior/Player/")]
	public class PlayerOrder : CharacterOrder, IPlayerOrder
	{
		/// <summary>
		/// Returns true when any of the three layers has blocked the camera. For example, if Base
		/// is reopened but another layer was set with switchCameraOperatable(false, layer), the
		/// result stays true. Control comes back only once every layer that blocked it has been
		/// reopened.
		/// </summary>
		public bool isCameraNoneOperatable
		{
			get
			{
				foreach (bool item in this.IsCameraNoneOperatable)
				{
					if (item == true)
					{
						return true;
					}
				}

				return false;
			}
		}



		/// <summary>
		/// Uses the same any-layer rule for player control, reading the array that
		/// switchPlayerOperatable fills.
		/// </summary>
		public bool isPlayerNoneOperatable
		{
			get
			{
				foreach (bool item in this.IsPlayerNoneOperatable)
				{
					if (item == true)
					{
						return true;
					}
				}

				return false;
			}
		}



		/// <summary>
		/// This is true only from requestStartCounterOnGrapple until requestFinishCounterOnGrapple.
		/// </summary>
		public bool isGrappleAimEnable
		{
			get
			{
				return this.IsGrappleAimEnable;
			}
		}



		/// <summary>
		/// Written only by setRequestPutWeaponAway. It stays true only while a put-away request is
		/// deferred, and it is false once the weapons have been hidden at once.
		/// </summary>
		public bool isRequestPutWeaponAway { get; private set; } = false;
		/// <summary>
		/// Written only by setForceDisableProgramMovement.
		/// </summary>
		public bool isForceDisableProgramMovement { get; private set; } = false;

		/// <summary>
		/// Aim, guard and attack all read IsUpperActionForbidden, so requestForbidUpperAction turns
		/// all three properties true together.
		/// </summary>
		[via.attribute.DisplayNameAttribute("構えを禁止するか")]
		[via.attribute.ReadOnlyAttribute(true)]
		[via.attribute.IgnoreDataMemberAttribute]
		public bool isAimForbidden
		{
			get
			{
				return this.IsUpperActionForbidden;
			}
		}

		[via.attribute.DisplayNameAttribute("ガードを禁止するか")]
		[via.attribute.ReadOnlyAttribute(true)]
		[via.attribute.IgnoreDataMemberAttribute]
		public bool isGuardForbidden
		{
			// Guard has its own flag as well, so requestAcceptGuard does not reopen guarding while
			// upper actions are still forbidden.
			get
			{
				// 構えを禁止していたら、当然ガードも禁止
				return this.IsUpperActionForbidden || IsGuardForbidden;
			}
		}

		[via.attribute.DisplayNameAttribute("攻撃を禁止するか")]
		[via.attribute.ReadOnlyAttribute(true)]
		[via.attribute.IgnoreDataMemberAttribute]
		public bool isAttackForbidden
		{
			get
			{
				return this.IsUpperActionForbidden;
			}
		}



		public bool isLookAtTattooActionRequested
		{
			get
			{
				return IsLookAtTattooActionRequested;
			}
		}



		public bool isCoughActionRequested
		{
			get
			{
				return IsCoughActionRequested;
			}
		}



		/// <summary>
		/// These are sibling components on the same GameObject. gatherComponents fills them in
		/// doAwake and releaseComponents nulls them in doOnDestroy, and most wrappers below check
		/// for null before forwarding to them.
		/// </summary>
		private MotionManager MotionManager;
		private ObjectEffectManager ObjectEffectManager;
		private PlayerCamera PlayerCamera;
		private PlayerMovement PlayerMovement;
		private PlayerHands PlayerHands;
		private PlayerMelee PlayerMelee;
		private PlayerLArmDamage PlayerLArmDamage;
		private PlayerWeaponChange PlayerWeaponChange;
		private PlayerHandLight PlayerHandLight;
		private PlayerDamageController PlayerDamageController;
		private PlayerMotionController PlayerMotionController;
		private PlayerGenomeCodexController PlayerGenomeCodexController;
		private PlayerUpperVerticalRotate PlayerUpperVerticalRotate;
		private PlayerPassiveSkillManager PlayerPassiveSkillManager;
		private PlayerHandTouch PlayerHandTouch;
		private PlayerWaterFoamCreator PlayerWaterFoamCreator;

		/// <summary>
		/// Holds one entry per operation layer, where true means blocked. The length of 3 matches
		/// the `(int)layer &lt; 3` bound in the two switch methods, which ignore larger layer
		/// values.
		/// </summary>
		private bool[] IsCameraNoneOperatable = new bool[3];
		private bool[] IsPlayerNoneOperatable = new bool[3];
		private bool IsGrappleAimEnable = false;
		/// <summary>
		/// Starts as a no-op lambda, so removing every registered process still leaves a non-null
		/// delegate and doUpdate can invoke it without a null check.
		/// </summary>
		private System.Action ExternalProcess = () => { };
		/// <summary>
		/// This lock is shared by the invocation in doUpdate and by registerExternalProcess and
		/// unregisterExternalProcess, so changes to the list are serialized with running it.
		/// </summary>
		private object ExternalProcessLockObject = new object();


		private static readonly EffectID RecoveryEffectID = new EffectID(0u, 0u);

		/// <summary>
		/// Created in doAwake from ObjectEffectManager. activateRecoveryEffect and
		/// deactivateRecoveryEffect use it without a null check, so they need doAwake to have run.
		/// </summary>
		private PlayerUtil.LoopEffectController Recovery;

		/// <summary>
		/// These are plain booleans, not counters. If two callers forbid and one accepts, the flag
		/// is cleared for both.
		/// </summary>
		private bool IsUpperActionForbidden = false;
		private bool IsGuardForbidden = false;
		private bool IsLookAtTattooActionRequested = false;
		private bool IsCoughActionRequested = false;



		protected override void doAwake()
		{
			base.doAwake();

			// Must run before the next line, because the effect controller is built from the
			// ObjectEffectManager gathered here.
			this.gatherComponents();
			this.Recovery = new PlayerUtil.LoopEffectController(this.ObjectEffectManager, RecoveryEffectID);
		}



		protected override void doUpdate()
		{
			base.doUpdate();

			// The loop effect is advanced before the external processes run, in the same frame.
			this.Recovery.update();

			// C# monitor locks are reentrant, so a process that registers or unregisters from
			// inside its own call does not deadlock. The delegate being invoked was read before
			// that change, so an added or removed process takes effect from the next frame.
			lock (this.ExternalProcessLockObject)
			{
				this.ExternalProcess();
			}
		}



		protected override void doOnDestroy()
		{
			base.doOnDestroy();

			// After this, the null-checked wrappers become no-ops. restart uses PlayerCamera
			// directly, and setRequestPutWeaponAway(true) uses MotionManager directly, so both
			// need the references gathered in doAwake.
			this.releaseComponents();
		}


		public virtual void restart()
		{
			// The camera is restarted without a check. The motion manager and damage controller
			// are restarted only if present.
			this.PlayerCamera.restart();

			if (this.MotionManager != null) { this.MotionManager.restart(); }
			if (this.PlayerDamageController != null) { this.PlayerDamageController.restert(); }
		}



		public void setPositionWithCamera(via.vec3 position)
		{
			// The camera reset runs only after the new transform position has been written.
			this.GameObject.Transform.Position = position;
			this.PlayerCamera.resetPosition();
		}



		public void setRotationWithCamera(Quaternion rotation)
		{
			// Same order as setPositionWithCamera: write the rotation first, then reset the
			// camera.
			this.GameObject.Transform.Rotation = rotation;
			this.PlayerCamera.resetRotation();
		}



		public void switchCameraOperatable(bool isOperatable, PlayerDefine.OperationLayer layer = PlayerDefine.OperationLayer.Base)
		{
			if (this.IsPlayerNoneOperatable != null && (int)layer < 3)
			{
				// Stores the negation, so passing false marks the layer as blocked. Layers at
				// index 3 or above are ignored.
				this.IsCameraNoneOperatable[(int)(layer)] = !isOperatable;
			}
		}



		public void switchPlayerOperatable(bool isOperatable, PlayerDefine.OperationLayer layer = PlayerDefine.OperationLayer.Base)
		{
			if (this.IsPlayerNoneOperatable != null && (int)layer < 3)
			{
				// Writes one layer only; isPlayerNoneOperatable then ORs all three layers.
				this.IsPlayerNoneOperatable[(int)(layer)] = !isOperatable;
			}
		}



		public void setReserveProne()
		{
			// These two methods are shorthands for setReturnState with a fixed state. Nothing
			// happens without PlayerMovement.
			this.setReturnState(PlayerDefine.ReturnState.ProneIdle);
		}



		public void setReserveSupine()
		{
			this.setReturnState(PlayerDefine.ReturnState.SupineIdle);
		}



		public void setReturnState(PlayerDefine.ReturnState state)
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.setReturnState(state);
			}
		}



		/// <summary>
		/// Applies one rate to walk, jog, dying walk and dying jog. For example, 0.5 writes 0.5 to
		/// all four, while each setter below changes just one of them.
		/// </summary>
		public void setMoveSpeedRate(float rate)
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.setWalkSpeedRate(rate);
				this.PlayerMovement.setJogSpeedRate(rate);

				this.PlayerMovement.setDyingWalkSpeedRate(rate);
				this.PlayerMovement.setDyingJogSpeedRate(rate);
			}
		}



		public void setWalkSpeedRate(float rate)
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.setWalkSpeedRate(rate);
			}
		}



		public void setJogSpeedRate(float rate)
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.setJogSpeedRate(rate);
			}
		}



		public void setDyingWalkSpeedRate(float rate)
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.setDyingWalkSpeedRate(rate);
			}
		}



		public void setDyingJogSpeedRate(float rate)
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.setDyingJogSpeedRate(rate);
			}
		}



		public void requestForceField(via.vec3 originPosition, float velocity, float attenuationStart, float attenuationEnd)
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.requestForceField(originPosition, velocity, attenuationStart, attenuationEnd);
			}
		}



		/// <summary>
		/// Returns the previous value so the caller can restore it: old =
		/// setForbidTerrainMove(true); later setForbidTerrainMove(old). If PlayerMovement is
		/// missing, it returns false and changes nothing.
		/// </summary>
		public bool setForbidTerrainMove(bool isForbid)
		{
			bool result = false;

			if (this.PlayerMovement != null)
			{
				result = this.PlayerMovement.IsForbidTerrainMove;
				this.PlayerMovement.IsForbidTerrainMove = isForbid;
			}

			return result;
		}



		/// <summary>
		/// The left-arm notifications go to PlayerLArmDamage and are dropped if that component is
		/// missing.
		/// </summary>
		public void notifyLArmCut()
		{
			if (this.PlayerLArmDamage != null)
			{
				this.PlayerLArmDamage.notifyLArmCut();
			}
		}



		public void notifyLArmCutAfter()
		{
			if (this.PlayerLArmDamage != null)
			{
				this.PlayerLArmDamage.notifyLArmCutAfter();
			}
		}



		public void notifyLArmHemostasisEnd()
		{
			if (this.PlayerLArmDamage != null)
			{
				this.PlayerLArmDamage.notifyLArmHemostasisEnd();
			}
		}



		/// <summary>
		/// Hand-light requests, zone notifications and clearing all go to PlayerHandLight.
		/// </summary>
		public void requestHandLightPowerAction(PlayerHandLight.PowerActionRequest request)
		{
			if (this.PlayerHandLight != null)
			{
				this.PlayerHandLight.requestHandLightPowerAction(request);
			}
		}



		public void notifyEnterHandLightPowerOnZone()
		{
			if (this.PlayerHandLight != null)
			{
				this.PlayerHandLight.notifyEnterHandLightPowerOnZone();
			}
		}



		public void notifyExitHandLightPowerOnZone()
		{
			if (this.PlayerHandLight != null)
			{
				this.PlayerHandLight.notifyExitHandLightPowerOnZone();
			}
		}



		public void clearHandLightPower()
		{
			if (this.PlayerHandLight != null)
			{
				this.PlayerHandLight.clearHandLightPower();
			}
		}



		public void notifyEnterWaterArea(GameObject waterObject, float waterHeight)
		{
			if (this.PlayerMovement != null)
			{
				// Plain water areas go to PlayerMovement. Grid-fluid areas go to
				// PlayerWaterFoamCreator, and caustics areas go to PlayerHandLight.
				this.PlayerMovement.notifyEnterWaterArea(waterObject, waterHeight);
			}
		}



		public void notifyExitWaterArea(GameObject waterObject)
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.notifyExitWaterArea(waterObject);
			}
		}



		public void notifyEnterWaterGridFluidArea(GameObject waterObject, bool isNeedGridConst)
		{
			if (this.PlayerWaterFoamCreator != null)
			{
				this.PlayerWaterFoamCreator.notifyEnterWaterGridFluidArea(waterObject, isNeedGridConst);
			}
		}



		public void notifyExitWaterGridFluidArea(GameObject waterObject)
		{
			if (this.PlayerWaterFoamCreator != null)
			{
				this.PlayerWaterFoamCreator.notifyExitWaterGridFluidArea(waterObject);
			}
		}



		public void notifyEnterLowCeilingArea()
		{
			if (this.PlayerMovement != null)
			{
				// Each enter/exit pair from here on goes to the same PlayerMovement for both
				// halves.
				this.PlayerMovement.notifyEnterLowCeilingArea();
			}
		}



		public void notifyExitLowCeilingArea()
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.notifyExitLowCeilingArea();
			}
		}



		public void notifyEnterLadder()
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.notifyEnterLadder();
			}
		}



		public void notifyExitLadder()
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.notifyExitLadder();
			}
		}



		[via.attribute.ActionAttribute]
		[via.attribute.DescriptionAttribute("シャワーエリアへの進入の通知")]
		public void notifyEnterShowerArea()
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.notifyEnterShowerArea();
			}
		}



		[via.attribute.ActionAttribute]
		[via.attribute.DescriptionAttribute("シャワーエリアからの退出の通知")]
		public void notifyExitShowerArea()
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.notifyExitShowerArea();
			}
		}



		public void registerInShowerAreaProcess(System.Action action)
		{
			if (this.PlayerMovement != null)
			{
				// The handler is added to PlayerMovement's event and is dropped silently if
				// PlayerMovement is missing. Unregistering needs the same delegate instance to
				// remove it.
				this.PlayerMovement.InShowerAreaHandler += action;
			}
		}



		public void unregisterInShowerAreaProcess(System.Action action)
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.InShowerAreaHandler -= action;
			}
		}



		public void notifyEnterLandHighArea()
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.notifyEnterLandHighArea();
			}
		}



		public void notifyExitLandHighArea()
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.notifyExitLandHighArea();
			}
		}



		public void notifyEnterLandWaterArea()
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.notifyEnterLandWaterArea();
			}
		}



		public void notifyExitLandWaterArea()
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.notifyExitLandWaterArea();
			}
		}



		public void notifyEnterCrouchLandArea()
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.notifyEnterCrouchLandArea();
			}
		}



		public void notifyExitCrouchLandArea()
		{
			if (this.PlayerMovement != null)
			{
				this.PlayerMovement.notifyExitCrouchLandArea();
			}
		}



		public void notifyEnterCausticsArea(float heightWaterSurface)
		{
			if (this.PlayerHandLight != null)
			{
				this.PlayerHandLight.notifyEnterCausticsArea(heightWaterSurface);
			}
		}



		public void notifyExitCausticsArea()
		{
			if (this.PlayerHandLight != null)
			{
				this.PlayerHandLight.notifyExitCausticsArea();
			}
		}



		// アイテムの使用のリクエスト.
		public void requestUseItem(Item item, bool isInventory = false)
		{
			if (this.PlayerWeaponChange != null)
			{
				// Passes isInventory through unchanged. The default false is used when the caller
				// omits it.
				this.PlayerWeaponChange.requestUseItem(item, isInventory);
			}
		}



		public void activateRecoveryEffect()
		{
			// Uses Recovery without a check, so it relies on doAwake having created it.
			this.Recovery.activate();
		}



		public void deactivateRecoveryEffect()
		{
			this.Recovery.deactivate();
		}



		public void notifyLightCandle()
		{
			// Searches the children on every call, so candles attached later are also found. If
			// none are found, the loop does nothing.
			WeaponCandleAppend[] weaponCandleAppend = Util.getComponentsInChildren<WeaponCandleAppend>(this.GameObject);

			foreach (WeaponCandleAppend item in weaponCandleAppend)
			{
				item.light();
			}
		}



		// ダメージエフェクトの無効化を切り替え.
		public void disableDamageEffect(bool disable, PlayerDefine.DamageEffectDisableLayer layer)
		{
			if (this.PlayerDamageController != null)
			{
				// Which effects are disabled is decided per layer by PlayerDamageController.
				this.PlayerDamageController.disableDamageEffect(disable, layer);
			}
		}



		// 興奮剤レベルの指定.
		public void setStimulantLevel(int level)
		{
			if (this.PlayerDamageController != null)
			{
				// Stimulant levels go to PlayerDamageController.
				this.PlayerDamageController.setStimulantLevel(level);
			}
		}



		// 興奮剤レベルのインクリメント.
		public void increaseStimulantLevel()
		{
			if (this.PlayerDamageController != null)
			{
				this.PlayerDamageController.increaseStimulantLevel();
			}
		}



		// 鎮静剤レベルの指定.
		public void setDepressantLevel(int level)
		{
			if (this.PlayerMotionController != null)
			{
				// Unlike the stimulant methods above, depressant levels go to
				// PlayerMotionController.
				this.PlayerMotionController.setDepressantLevel(level);
			}
		}



		// 鎮静剤レベルのインクリメント.
		public void increaseDepressantLevel()
		{
			if (this.PlayerMotionController != null)
			{
				this.PlayerMotionController.increaseDepressantLevel();
			}
		}



		[via.attribute.DisplayNameAttribute("開発用：通話モードの開始リクエスト")]
		[via.attribute.ActionAttribute]
		void developRequestStartCallMode()
		{
			// This and the next two call-mode methods are private and forward to
			// PlayerGenomeCodexController.
			if (this.PlayerGenomeCodexController != null)
			{
				this.PlayerGenomeCodexController.requestStartCallMode();
			}
		}



		[via.attribute.DisplayNameAttribute("開発用：通話モードの終了リクエスト")]
		[via.attribute.ActionAttribute]
		void developRequestFinishCallMode()
		{
			if (this.PlayerGenomeCodexController != null)
			{
				this.PlayerGenomeCodexController.requestFinishCallMode();
			}
		}
		

		[via.attribute.DisplayNameAttribute("開発用：通話モードの終了（不通）リクエスト")]
		[via.attribute.ActionAttribute]
		void developRequestCutOffCallMode()
		{
			if (this.PlayerGenomeCodexController != null)
			{
				this.PlayerGenomeCodexController.requestCutOffCallMode();
			}
		}


		[via.attribute.ActionAttribute]
		[via.attribute.DisplayNameAttribute("コデックスアクションの開始リクエスト")]
		public void requestStartCodexAction()
		{
			// Each codex action request below forwards to PlayerHands, and nothing happens without
			// that component.
			if (this.PlayerHands != null)
			{
				this.PlayerHands.requestStartCodexAction();
			}
		}



		[via.attribute.DisplayNameAttribute("コデックスアクションの終了リクエスト")]
		[via.attribute.ActionAttribute]
		public void requestFinishCodexAction()
		{
			if (this.PlayerHands != null)
			{
				this.PlayerHands.requestFinishCodexAction();
			}
		}



		[via.attribute.ActionAttribute]
		[via.attribute.DisplayNameAttribute("コデックスインストールアクションのリクエスト")]
		public void requestCodexInstallAction()
		{
			if (this.PlayerHands != null)
			{
				this.PlayerHands.requestCodexInstallAction();
			}
		}



		[via.attribute.DisplayNameAttribute("コデックス操作アクションのリクエスト")]
		[via.attribute.ActionAttribute]
		public void requestCodexOperationAction()
		{
			if (this.PlayerHands != null)
			{
				this.PlayerHands.requestCodexOperationAction();
			}
		}



		[via.attribute.ActionAttribute]
		[via.attribute.DisplayNameAttribute("コデックスリセットアクションのリクエスト")]
		public void requestCodexResetAction()
		{
			if (this.PlayerHands != null)
			{
				this.PlayerHands.requestCodexResetAction();
			}
		}



		[via.attribute.DisplayNameAttribute("開発用：足の治療リクエスト")]
		[via.attribute.ActionAttribute]
		void developRequestCureLeg()
		{
			if (this.PlayerDamageController != null)
			{
				// Always passes ItemID.RemedyM as the cure item.
				this.PlayerDamageController.requestCureLeg(ItemID.RemedyM);
			}
		}



		public void notifyEnterRecipeDetectionArea()
		{
			if (this.PlayerGenomeCodexController != null)
			{
				this.PlayerGenomeCodexController.notifyEnterRecipeDetectionArea();
			}
		}



		public void notifyExitRecipeDetectionArea()
		{
			if (this.PlayerGenomeCodexController != null)
			{
				this.PlayerGenomeCodexController.notifyExitRecipeDetectionArea();
			}
		}



		// 足の切断リクエスト.
		[via.attribute.DisplayNameAttribute("足の切断リクエスト")]
		[via.attribute.ActionAttribute]
		public GameObject requestCutLeg()
		{
			if (this.PlayerDamageController != null)
			{
				// Returns whatever the damage controller produces. It returns null when that
				// component is missing, so callers must handle null.
				return this.PlayerDamageController.requestCutLeg();
			}

			return null;
		}



		// 通常時の相手に掴まれた時の反撃の開始リクエスト.
		public void requestStartCounterOnGrapple()
		{
			// 反撃射撃を行うために、腕の位置が相手に接触しても上書きしないようにする.
			if (this.MotionManager != null)
			{
				// Indices 2, 1 and 9 are set together here and cleared together in
				// requestFinishCounterOnGrapple. Changing the set of indices means changing both
				// methods.
				this.MotionManager.setOwnerDelegateAlwaysMovable(2, true);
				this.MotionManager.setOwnerDelegateAlwaysMovable(1, true);
				this.MotionManager.setOwnerDelegateAlwaysMovable(9, true);
			}

			// 掴まれた時用カメラに切り替え.
			if (this.PlayerCamera != null)
			{
				this.PlayerCamera.startElasticRotationForCounter();
			}

			// ひねりを手の角度に適用しないようにする.
			if (this.PlayerUpperVerticalRotate != null)
			{
				this.PlayerUpperVerticalRotate.isForceTwistDisable = true;
			}

			// This value is exposed through isGrappleAimEnable.
			this.IsGrappleAimEnable = true;
		}



		// 通常時の相手に掴まれた時の反撃の終了リクエスト.
		public void requestFinishCounterOnGrapple()
		{
			if (this.MotionManager != null)
			{
				// Reverts each setting made by requestStartCounterOnGrapple, in the same order.
				this.MotionManager.setOwnerDelegateAlwaysMovable(2, false);
				this.MotionManager.setOwnerDelegateAlwaysMovable(1, false);
				this.MotionManager.setOwnerDelegateAlwaysMovable(9, false);
			}

			if (this.PlayerCamera != null)
			{
				this.PlayerCamera.endElasticRotationForCounter();
			}

			if (this.PlayerUpperVerticalRotate != null)
			{
				this.PlayerUpperVerticalRotate.isForceTwistDisable = false;
			}

			this.IsGrappleAimEnable = false;
		}



		public void requestEnableLeftArmLayerOnCounter()
		{
			if (this.MotionManager != null)
			{
				// Toggles index 2 only. Calling requestDisableLeftArmLayerOnCounter during a
				// counter clears index 2, while 1 and 9 stay set until
				// requestFinishCounterOnGrapple.
				this.MotionManager.setOwnerDelegateAlwaysMovable(2, true);
			}
		}



		public void requestDisableLeftArmLayerOnCounter()
		{
			if (this.MotionManager != null)
			{
				this.MotionManager.setOwnerDelegateAlwaysMovable(2, false);
			}
		}



		// カメラのシェイクの再生を要求.
		public void playShakeCamera(PlayerDefine.ExternalShakeType type)
		{
			if (this.PlayerCamera != null)
			{
				this.PlayerCamera.playExternalShakeCamera(type);
			}
		}



		// 船が揺れる開始リクエスト.
		[via.attribute.DisplayNameAttribute("船の揺れの開始リクエスト")]
		[via.attribute.ActionAttribute]
		public void requestStartShipShake()
		{
			if (this.PlayerCamera != null)
			{
				this.PlayerCamera.requestStartShipShake();
			}
		}



		// 船が揺れる終了リクエスト.
		[via.attribute.ActionAttribute]
		[via.attribute.DisplayNameAttribute("船の揺れの終了リクエスト")]
		public void requestFinishShipShake()
		{
			if (this.PlayerCamera != null)
			{
				this.PlayerCamera.requestFinishShipShake();
			}
		}



		public void prepareToReleaseCameraFromAnimation()
		{
			if (this.PlayerCamera != null)
			{
				this.PlayerCamera.prepareToReleaseControlFromAnimation();
			}
		}



		public void setRequestPutWeaponAway(bool isOn)
		{
			// If isOn is true and the motion manager reports no next owner task, both equipped
			// weapons are hidden now and the flag is left false. Otherwise the request is only
			// stored, and passing false clears it. Because of the &&, MotionManager is read only
			// when isOn is true.
			if (isOn && (!this.MotionManager.isOwnerTaskNext))
			{
				if (this.EquipManager.equipWeaponLeft != null)
				{
					this.EquipManager.equipWeaponLeft.disp(false);
				}
				if (this.EquipManager.equipWeaponRight != null)
				{
					this.EquipManager.equipWeaponRight.disp(false);
				}

				this.isRequestPutWeaponAway = false;
			}
			else
			{
				this.isRequestPutWeaponAway = isOn;
			}
		}



		public void setForceDisableTouch(bool isDisable)
		{
			if (this.PlayerHandTouch != null)
			{
				this.PlayerHandTouch.setForceDisable(isDisable);
			}
		}



		public void setForceDisableProgramMovement(bool isDisable)
		{
			// Only stores the flag; nothing else happens here.
			this.isForceDisableProgramMovement = isDisable;
		}



		public void registerExternalProcess(System.Action process)
		{
			lock (this.ExternalProcessLockObject)
			{
				// Uses +=, so registering the same delegate twice makes it run twice per frame.
				// Each -= in unregisterExternalProcess removes one occurrence.
				this.ExternalProcess += process;
			}
		}



		public void unregisterExternalProcess(System.Action process)
		{
			lock (this.ExternalProcessLockObject)
			{
				this.ExternalProcess -= process;
			}
		}



		public void setDamageGUIMonochrome(bool isMonochrome)
		{
			if (this.PlayerDamageController != null)
			{
				// Forwarded with no change and ignored without PlayerDamageController.
				this.PlayerDamageController.setDamageGUIMonochrome(isMonochrome);
			}
		}



		public void clearNoGuardDamageChain()
		{
			if (this.PlayerDamageController != null)
			{
				this.PlayerDamageController.clearNoGuardDamageChain();
			}
		}



		public void registerPassiveSkill(PlayerPassiveSkill skill)
		{
			if (this.PlayerPassiveSkillManager != null)
			{
				// Skills are held by PlayerPassiveSkillManager. Unregistering relies on passing
				// the same skill object.
				this.PlayerPassiveSkillManager.registerPassiveSkill(skill);
			}
		}



		public void unregisterPassiveSkill(PlayerPassiveSkill skill)
		{
			if (this.PlayerPassiveSkillManager != null)
			{
				this.PlayerPassiveSkillManager.unregisterPassiveSkill(skill);
			}
		}



		// 上半身の行動の禁止をリクエスト.
		[via.attribute.ActionAttribute]
		[via.attribute.DisplayNameAttribute("上半身行動の禁止")]
		public void requestForbidUpperAction()
		{
			// Makes isAimForbidden, isGuardForbidden and isAttackForbidden all true.
			this.IsUpperActionForbidden = true;
		}



		// 上半身の行動の許可をリクエスト.
		[via.attribute.ActionAttribute]
		[via.attribute.DisplayNameAttribute("上半身行動の許可")]
		public void requestAcceptUpperAction()
		{
			this.IsUpperActionForbidden = false;
		}



		// ガードの禁止をリクエスト.
		[via.attribute.ActionAttribute]
		[via.attribute.DisplayNameAttribute("ガードの禁止")]
		public void requestForbidGuard()
		{
			// Affects only isGuardForbidden. Aim and attack stay as they are.
			this.IsGuardForbidden = true;
		}



		// ガードの許可をリクエスト.
		[via.attribute.ActionAttribute]
		[via.attribute.DisplayNameAttribute("ガードの許可")]
		public void requestAcceptGuard()
		{
			this.IsGuardForbidden = false;
		}



		// 刺青を見るアクションの開始リクエスト.
		[via.attribute.DisplayNameAttribute("刺青を見るアクションの開始リクエスト")]
		[via.attribute.ActionAttribute]
		public void requestStartLookAtTattooAction()
		{
			// The tattoo and cough request flags are simple on/off states read through their
			// lower-case properties, and nothing here clears them automatically.
			this.IsLookAtTattooActionRequested = true;
		}



		// 刺青を見るアクションの終了リクエスト.
		[via.attribute.DisplayNameAttribute("刺青を見るアクションの終了リクエスト")]
		[via.attribute.ActionAttribute]
		public void requestFinishLookAtTattooAction()
		{
			this.IsLookAtTattooActionRequested = false;
		}



		// 咳をするアクションの開始リクエスト.
		[via.attribute.DisplayNameAttribute("咳をするアクションの開始リクエスト")]
		[via.attribute.ActionAttribute]
		public void requestStartCoughAction()
		{
			this.IsCoughActionRequested = true;
		}



		// 咳をするアクションの終了リクエスト.
		[via.attribute.DisplayNameAttribute("咳をするアクションの終了リクエスト")]
		[via.attribute.ActionAttribute]
		public void requestFinishCoughAction()
		{
			this.IsCoughActionRequested = false;
		}



		private void gatherComponents()
		{
			// Every reference is fetched from this component's own GameObject. Recovery creation
			// in doAwake depends on ObjectEffectManager being set here.
			this.MotionManager = this.GameObject.getComponent<MotionManager>();
			this.ObjectEffectManager = this.GameObject.getComponent<ObjectEffectManager>();
			this.PlayerCamera = this.GameObject.getComponent<PlayerCamera>();
			this.PlayerMovement = this.GameObject.getComponent<PlayerMovement>();
			this.PlayerHands = this.GameObject.getComponent<PlayerHands>();
			this.PlayerMelee = this.GameObject.getComponent<PlayerMelee>();
			this.PlayerLArmDamage = this.GameObject.getComponent<PlayerLArmDamage>();
			this.PlayerWeaponChange = this.GameObject.getComponent<PlayerWeaponChange>();
			this.PlayerHandLight = this.GameObject.getComponent<PlayerHandLight>();
			this.PlayerDamageController = this.GameObject.getComponent<PlayerDamageController>();
			this.PlayerMotionController = this.GameObject.getComponent<PlayerMotionController>();
			this.PlayerGenomeCodexController = this.GameObject.getComponent<PlayerGenomeCodexController>();
			this.PlayerUpperVerticalRotate = this.GameObject.getComponent<PlayerUpperVerticalRotate>();
			this.PlayerPassiveSkillManager = this.GameObject.getComponent<PlayerPassiveSkillManager>();
			this.PlayerHandTouch = this.GameObject.getComponent<PlayerHandTouch>();
			this.PlayerWaterFoamCreator = this.GameObject.getComponent<PlayerWaterFoamCreator>();
		}



		private void releaseComponents()
		{
			// Nulls every reference gathered above, so later forwarding calls are skipped.
			this.MotionManager = null;
			this.ObjectEffectManager = null;
			this.PlayerCamera = null;
			this.PlayerMovement = null;
			this.PlayerHands = null;
			this.PlayerMelee = null;
			this.PlayerLArmDamage = null;
			this.PlayerWeaponChange = null;
			this.PlayerHandLight = null;
			this.PlayerDamageController = null;
			this.PlayerMotionController = null;
			this.PlayerGenomeCodexController = null;
			this.PlayerUpperVerticalRotate = null;
			this.PlayerPassiveSkillManager = null;
			this.PlayerHandTouch = null;
			this.PlayerWaterFoamCreator = null;
		}
	}
}
