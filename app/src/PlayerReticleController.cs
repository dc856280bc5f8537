/*
 * Opens, updates and closes the weapon reticle menu to match what the player holds. doStart
 * subscribes to motion-task events, a weapon-change event and the monochrome-start event, and
 * every path ends in updateReticle. updateReticle opens the reticle for the listed firearm-type
 * IDs whose weapon carries an Item, and closes it otherwise. Task-start paths read the equipped
 * right-hand weapon, while setup, finish and monochrome paths pass null and so close it. The menu
 * handle and ReticleGUI are cached between calls and cleared together on close.
 */
using via;
using via.attribute;
using via.behaviortree;
using via.effect;
using via.render;
using via.motion;
using via.navigation;

namespace app
{
	/// <summary>
	/// プレイヤーのレティクルコントローラ
	/// </summary>
	[MenuCategory("Behavior/Player/")]
	public class PlayerReticleController : DoomsBehavior
	{
		//==============================================================================
		// variables
		//==============================================================================

		// プレイヤーステータス
		private IPlayerStatus PlayerStatus;

		// モーションマネージャ
		private MotionManager MotionManager;

		// 装備マネージャ
		private EquipManager EquipManager;

		// メニューハンドル
		private MenuHandle MenuHandle;

		// レティクルGUI
		private ReticleGUI ReticleGUI;


		//==============================================================================
		// functions
		//==============================================================================

		// DoomsBehavior common ------------------------
		protected override void doAwake()
		{
			//==============================
			// 親クラス処理

			base.doAwake();

			//==============================
			// 自クラス処理

			// コンポーネントの取得
			gatherComponents();
		}

		/// <summary>
		/// Subscriptions rely on doAwake having gathered MotionManager and EquipManager. A missing
		/// component only skips its own events, and the monochrome event is registered regardless.
		/// </summary>
		protected override void doStart()
		{
			//==============================
			// 親クラス処理

			base.doStart();

			//==============================
			// 自クラス処理

			// デリゲートに接続
			if (MotionManager != null)
			{
				this.MotionManager.addOwnerTaskStarted(onOwnerTaskStarted);
				this.MotionManager.addOwnerNextTaskSetuped(onOwnerNextTaskSetuped);

				this.MotionManager.OwnerDelegateStartedDuringExternalTask += onOwnerDelegateStartedDuringExternalTask;
				this.MotionManager.OwnerDelegateFinishedDuringExternalTask += onOwnerDelegateFinishedDuringExternalTask;
			}
			if (EquipManager != null)
			{
				this.EquipManager.OnEquipWeaponChangedHandler += onEquipWeaponChanged;
			}
			GameManager.registerMonochromeStartEvent(onMonochromeStart);
		}
		/// <summary>
		/// Handlers are detached first, so these events stop reaching this object before the
		/// reticle is closed and the references are cleared.
		/// </summary>
		protected override void doOnDestroy()
		{
			//==============================
			// 親クラス処理

			base.doOnDestroy();

			//==============================
			// 自クラス処理

			// デリゲートの接続を解除
			if (MotionManager != null)
			{
				this.MotionManager.removeOwnerTaskStarted(onOwnerTaskStarted);
				this.MotionManager.removeOwnerNextTaskSetuped(onOwnerNextTaskSetuped);

				this.MotionManager.OwnerDelegateStartedDuringExternalTask -= onOwnerDelegateStartedDuringExternalTask;
				this.MotionManager.OwnerDelegateFinishedDuringExternalTask -= onOwnerDelegateFinishedDuringExternalTask;
			}
			if (EquipManager != null && EquipManager.OnEquipWeaponChangedHandler != null)
			{
				this.EquipManager.OnEquipWeaponChangedHandler -= onEquipWeaponChanged;
			}
			GameManager.unregisterMonochromeStartEvent(onMonochromeStart);

			// レティクルを閉じる
			closeReticle();

			// コンポーネントの解放
			releaseComponents();
		}

		// レティクル種類をリクエスト
		public void requestReticleType(ReticleType type)
		{
			// Requests are dropped while no reticle is open, because ReticleGUI stays null until
			// openReticle obtains it. A value outside the four cases does nothing.
			if (ReticleGUI != null)
			{
				switch (type)
				{
					case ReticleType.Firing:
						ReticleGUI.notifyFiring();
						break;
					case ReticleType.NoHold:
						ReticleGUI.notifyNoHold();
						break;
					case ReticleType.CasualHold:
						ReticleGUI.notifyCasualHold();
						break;
					case ReticleType.Hold:
						ReticleGUI.notifyHold();
						break;
				}
			}
		}

		// ターゲットの有効状態通知
		public void notifyTargetEnable(bool isEnabled)
		{
			// This uses the same guard: a target notice while the reticle is closed is dropped,
			// not queued.
			if (ReticleGUI != null) ReticleGUI.notifyTargetEnable(isEnabled);
		}

		// オーナーのタスク開始通知時処理
		private void onOwnerTaskStarted(MotionManager.TaskChangeArg arg)
		{
			// 装備武器のチェック
			processOnOwnerDelegateStarted();
		}
		// 外部タスク中のオーナーモーションデリゲート開始時処理
		private void onOwnerDelegateStartedDuringExternalTask(int layerIndex)
		{
			// RightArm開始の場合
			if (layerIndex == (int)PlayerDefine.Layer.RArm)
			{
				// 装備武器のチェック
				processOnOwnerDelegateStarted();
			}
		}

		// オーナーのタスク設定通知時処理
		private void onOwnerNextTaskSetuped(MotionManager.TaskChangeArg arg)
		{
			// 装備武器の強制Update
			processOnOwnerDelegateFinished();
		}
		// 外部タスク中のオーナーモーションデリゲート終了時処理
		private void onOwnerDelegateFinishedDuringExternalTask(int layerIndex)
		{
			// RightArm終了の場合
			if (layerIndex == (int)PlayerDefine.Layer.RArm)
			{
				// 装備武器の強制Update
				processOnOwnerDelegateFinished();
			}
		}

		// 装備武器変更イベント
		private void onEquipWeaponChanged(Weapon newWeapon, Weapon oldWeapon)
		{
			// Only the new weapon matters, because the reticle shows what is held now.
			updateReticle(newWeapon);
		}

		// モノクローム演出開始時処理
		private void onMonochromeStart()
		{
			// なし
			updateReticle(null);
		}

		// コンポーネントの取得
		private void gatherComponents()
		{
			// プレイヤーステータス
			PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(GameObject);

			// モーションマネージャ
			MotionManager = GameObject.getComponent<MotionManager>();

			// 装備マネージャ
			EquipManager = GameObject.getComponent<EquipManager>();
		}

		// コンポーネントの解放
		private void releaseComponents()
		{
			// プレイヤーステータス
			PlayerStatus = null;

			// モーションマネージャ
			MotionManager = null;

			// 装備マネージャ
			EquipManager = null;
		}

		// レティクル更新
		private void updateReticle(Weapon weapon)
		{
			// A null weapon maps to WeaponID.Hand, which falls into the default branch and closes
			// the reticle; this is how null callers close it. In the firearm branch the weapon is
			// non-null, since only a real weapon yields those IDs.
			WeaponID weaponID = (weapon != null) ? weapon.weaponID : WeaponID.Hand;

			// 武器IDで分岐
			switch (weaponID)
			{
				// 銃の場合
				case WeaponID.Handgun_M19:
				case WeaponID.Handgun_G17:
				case WeaponID.Handgun_MPM:
				case WeaponID.Handgun_Albert:
				case WeaponID.Handgun_Albert_Reward:
				case WeaponID.Shotgun_M37:
				case WeaponID.Shotgun_M37S:
				case WeaponID.Shotgun_DB:
				case WeaponID.MachineGun:
				case WeaponID.Magnum:
				case WeaponID.GrenadeLauncher:
				case WeaponID.Burner:
				case WeaponID.LiquidBomb:
					// アイテムを取得
					Item item = weapon.GameObject.getComponent<Item>();
					// Without an Item component there is no item data ID to show, so the reticle
					// closes instead.
					if (item != null)
					{
						// 開いて終了
						openReticle(item);
					}
					else
					{
						// 閉じる
						closeReticle();
					}
					break;

				// 上記以外
				case WeaponID.ShotGun:
				// These IDs share the default path and close the reticle like any unlisted ID.
				case WeaponID.Candle:
				case WeaponID.Glasses:
				case WeaponID.EvelynRadar:
				default:
					// 閉じる
					closeReticle();
					break;
			}
		}

		// レティクルを開く
		private void openReticle(Item item)
		{
			// メニューハンドルの取得
			if (MenuHandle == null)
			{
				// The handle is requested only while none is cached, so repeated weapon changes
				// reuse the open reticle and only refresh the item ID.
				MenuHandle = SingletonBehavior<MenuManager>.Instance.openReticle();
			}

			// メニューの取得
			if (ReticleGUI == null && MenuHandle != null)
			{
				// Both the handle and the menu must be found before the item ID is set. If either
				// lookup returns null, nothing is set, and the next call retries.
				ReticleGUI = MenuHandle.getMenu<ReticleGUI>();
			}

			// レティクルに設定
			if (ReticleGUI != null)
			{
				ReticleGUI.setWeaponItemID(item.ItemDataID);
			}
		}

		// レティクルを閉じる
		private void closeReticle()
		{
			// メニューハンドルの取得
			if (MenuHandle != null)
			{
				// The cached handle is cleared even when the MenuManager instance is gone, so the
				// next openReticle asks for a fresh one.
				if (SingletonBehavior<MenuManager>.Instance != null)
				{
					SingletonBehavior<MenuManager>.Instance.closeReticle();
				}
				
				// Both are cleared together, because ReticleGUI is only ever taken from the cached
				// handle.
				MenuHandle = null;
				ReticleGUI = null;
			}
		}

		// オーナーデリゲート開始時処理
		private void processOnOwnerDelegateStarted()
		{
			// 装備武器のチェック
			Weapon weapon = (EquipManager != null) ? EquipManager.equipWeaponRight : null;
			// Without an EquipManager this passes null, which closes the reticle.
			updateReticle(weapon);
		}
		// オーナーデリゲート終了時処理
		private void processOnOwnerDelegateFinished()
		{
			// 装備武器の強制Update
			updateReticle(null);
		}


		//==============================================================================
		// structure
		//==============================================================================


		//------------------------------------------------------------------------------
		/// <summary>
		/// レティクル種類
		/// </summary>
		//------------------------------------------------------------------------------
		public enum ReticleType
		{
			// 射撃中
			Firing = 0,

			// 構え無し
			NoHold = 1,

			// 静止中
			CasualHold = 2,

			// 静止中
			Hold = 3,
		}
	}
}
