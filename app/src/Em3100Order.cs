/*
 * Applies orders, threat states, appear events and activation changes to Em3100's think, action,
 * status and equipment components. requestThinkOrder and setThinkState both run under LockObj. An
 * Em3100ThinkOrderSet replaces the stored order set that the parameter getters read, and some
 * orders clear sensors and the outer target or restart think and action. Each threat state sets
 * vision parameters, weapon, effects and sensors and records currentThinkType. getThinkStateName
 * saves that type by name, and loadData parses it back and reapplies it through setThinkState.
 */
using app.AI;
using app.Collision;
using app.Em3100.Action;
using app.Em3100.Message;
using via;
using via.attribute;
using static app.CharacterDefine;

namespace app
{
	/// <summary>
	/// AIのCommandのインターフェース
	/// </summary>
	public interface IEm3100Order : IEnemyOrder
	{
		/// <summary>
		/// 最後にした命令を取得
		/// </summary>
		AIThinkOrderSet LastOrder { get; }

		/// <summary>
		/// PL捜索命令のパラメータを取得
		/// </summary>
		/// <returns></returns>
		Em3100.Em3100ThinkGotoOrderSetParam getPLSearchGotoParam();
		/// <summary>
		/// 逃走GoTO命令のパラメータを取得
		/// </summary>
		/// <returns></returns>
		Em3100.Em3100ThinkRunAwayGoToOrderSetParam getRunAwayGoToParam();
		/// <summary>
		/// ターン警戒のターン先のターゲットを取得
		/// </summary>
		/// <returns></returns>
		Em3100.Em3100TurnTargetParam getTurnTargetParam();

		/// <summary>
		/// Actionいろいろ検証用
		/// </summary>
		/// <returns></returns>
		Em3100.Em3100DLCTestActionParam getDLCTestActionParam();
	}

	/// <summary>
	/// エネミー共通のオーダー情報を保持するクラス
	/// </summary>
	[MenuCategory("Behavior/Enemy/Em3100/")]
	public class Em3100Order : EnemyOrder, IEm3100Order
	{
		/// <summary>
		/// 最後にした命令を取得
		/// </summary>
		public AIThinkOrderSet LastOrder { get; private set; }

		internal Em3100Think MyThink;

		/// <summary>
		/// 現在のオーダー情報
		/// </summary>
		internal Em3100.Em3100ThinkOrderSet MyOrderSet;
		internal Em3100ActionController MyAction;
		internal Em3100Status MyStatus;
		/// <summary>
		/// Filled on first use from the right-hand weapon in the FF, FFLast and Patrol_Ch3_2
		/// branches, not in doAwake.
		/// </summary>
		internal WpLantern MyLantern;

		/// <summary>
		/// Awake
		/// </summary>
		protected override void doAwake()
		{
			base.doAwake();
			MyThink = GameObject.getComponent<Em3100Think>();
			MyAction = GameObject.getComponent<Em3100ActionController>();
			MyStatus = GameObject.getComponent<Em3100Status>();
		}

		/// <summary>
		/// 命令設定
		/// </summary>
		/// <param name="orderSet"></param>
		public override AIThinkOrderSetBase.Handle requestThinkOrder(AIThinkOrderSet orderSet)
		{
			lock (LockObj)
			{
				// For any other set type this is null: MyOrderSet keeps its previous value, but
				// LastOrder becomes null below.
				var settemp = orderSet as Em3100.Em3100ThinkOrderSet;
				if (settemp != null)
				{
					switch (settemp.ThinkOrder)
					{
						// PLSearchGoTo also wipes the sensors and the outer target before
						// restarting; RunAwayGoTo only restarts think and action.
						case Em3100.ThinkOrder.PLSearchGoTo:
							{
								resetTargetAndSensor();
								resetThinkAndAction();
							}
							break;
						case Em3100.ThinkOrder.RunAwayGoTo:
							{
								resetThinkAndAction();
							}
							break;
						case Em3100.ThinkOrder.None:
						case Em3100.ThinkOrder.PivotTurn:
						case Em3100.ThinkOrder.DiscoveryTurn:
						case Em3100.ThinkOrder.Suspicion:
						case Em3100.ThinkOrder.DLC_TestAction:
							break;
					}
					MyOrderSet = settemp;
				}

				switch (orderSet.CommonOrder)
				{
					case CommonThinkOrder.None:
					case CommonThinkOrder.Wait:
					case CommonThinkOrder.Goto:
						break;
				}

				LastOrder = settemp;
				// The base class receives the original set even when it is not an Em3100 set.
				return base.requestThinkOrder(orderSet);
			}
		}
		/// <summary>
		/// 脅威度設定
		/// </summary>
		/// <param name="stateSet"></param>
		public override void setThinkState(AIThinkStateSet stateSet)
		{
			lock (LockObj)
			{
				base.setThinkState(stateSet);

				MyAction.onSetThinkStateSet(stateSet);

				// Vision is reset to "Normal" first, so states that set no parameters of their
				// own, such as None or BugHole, end up with it.
				MyThink.visionSensor.changeParam("Normal");

				Em3100Directive dr = MyThink.currentDirective;

				var settemp = stateSet as Em3100.Em3100ThinkStateSet;
				if (settemp != null)
				{
					switch (settemp.ThinkState)
					{
						case Em3100.ThinkState.None:
							{
								// The think type is checked before it is overwritten below, so the
								// resident effect is ended only when leaving Patrol or
								// Birthday_Patrol.
								if ((MyThink.currentThinkType == Em3100.ThinkState.Patrol) ||
									(MyThink.currentThinkType == Em3100.ThinkState.Birthday_Patrol))
									MyAction.finishResidentEffect();

								MyAction.ResistInit();
								MyThink.currentThinkType = Em3100.ThinkState.None;
							}
							break;
						case Em3100.ThinkState.FF:
							{
								MyThink.visionSensor.changeParam(dr.fFParam.UseVisionParamName);
								MyThink.currentThinkType = Em3100.ThinkState.FF;
								if (EquipManager)
								{
									EquipManager.equipWeapon(WeaponID.Lantern, Hand.Right);
									if (MyLantern == null)
										MyLantern = EquipManager.equipWeaponRight as WpLantern;
									// FF enables the lantern chain and clears target and sensors;
									// FFLast disables the chain and restarts without clearing
									// sensors.
									MyLantern.ChainEnabled(true);
								}
								resetTargetAndSensor();
								resetThinkAndAction();
							}
							break;
						case Em3100.ThinkState.FFLast:
							{
								MyThink.visionSensor.changeParam(dr.fFParam.UseVisionParamName);
								MyThink.currentThinkType = Em3100.ThinkState.FFLast;
								if (EquipManager)
								{
									EquipManager.equipWeapon(WeaponID.Lantern, Hand.Right);
									if (MyLantern == null)
										MyLantern = EquipManager.equipWeaponRight as WpLantern;
									MyLantern.ChainEnabled(false);
								}
								MyThink.restart();
								MyThink.navigation.stop();
								MyAction.myCommandActionController.restart();
							}
							break;
						case Em3100.ThinkState.BugHole:
							{
								MyAction.ResistInit();
								MyThink.currentThinkType = Em3100.ThinkState.BugHole;
								if (EquipManager)
									EquipManager.equipWeapon(WeaponID.LanternBar, Hand.Right);

								var damageCtrl = GameObject.getComponent<Em3100DamageController>();
								// BugHole refills health to the maximum and clears stamps.
								if (damageCtrl != null)
									damageCtrl.setHealth(damageCtrl.maxHealth, -1.0f);

								var stampCtrl = GameObject.getComponent<StampController>();
								if (stampCtrl != null)
									stampCtrl.clearStamp();
							}
							break;
						case Em3100.ThinkState.BugHoleDead:
							{
								if (EquipManager)
								{
									EquipManager.equipWeapon(WeaponID.LanternBar, Hand.Right);
									var lanternBar = EquipManager.equipWeaponRight as WpLanternBar;
									// BugHoleDead equips the lantern bar and ends its effect.
									if (lanternBar)
										lanternBar.FinishEffect();
								}
								MyThink.currentThinkType = Em3100.ThinkState.BugHoleDead;
							}
							break;
						case Em3100.ThinkState.Patrol:
							{
								MyAction.ResistInit();
								MyAction.requestResidentEffect();

								MyThink.visionSensor.changeParam(dr.patrolParam.UseVisionParamName);
								if (MyThink.hearingSensor != null)
									MyThink.hearingSensor.clear();

								MyThink.currentThinkType = Em3100.ThinkState.Patrol;


								if (EquipManager != null)
									EquipManager.equipWeapon(WeaponID.Lantern, Hand.Right);


								// Patrol drops any outer target and marks the character as not
								// vanishable.
								MyThink.setTarget(null, EnemyThinkBase.ReasonType.Outer);


								MyStatus.IsVanishAble = false;

							}
							break;
						case Em3100.ThinkState.DO_NOT_USE_RunAway:
							{
								// This state only logs an error; currentThinkType and all
								// components stay as they were.
								via.debug.errorLine("RunAway は仕様削除されました!!");
							}
							break;
						case Em3100.ThinkState.Patrol_Ch3_2:
							{
								MyThink.currentThinkType = Em3100.ThinkState.Patrol_Ch3_2;
								if (EquipManager != null)
								{
									EquipManager.equipWeapon(WeaponID.Lantern, Hand.Right);
									if (MyLantern == null)
										MyLantern = EquipManager.equipWeaponRight as WpLantern;
									MyLantern.RequestTimeLineKickerContainer();
								}

								// Patrol_Ch3_2 disables both sensors, hides stamps on the object
								// and on one child, and turns off the damage collision layer.
								var visionSensorAI = GameObject.getComponent<app.AI.AIVisionSensor>();
								if (visionSensorAI != null)
									visionSensorAI.Enable = false;

								var hearingSensorAI = GameObject.getComponent<app.AI.AIHearingSensor>();
								if (hearingSensorAI != null)
									hearingSensorAI.Enable = false;

								//Stampを見えなくする
								var stampComp = GameObject.getComponent<via.render.Stamp>();
								if (stampComp != null)
									stampComp.Enabled = false;
								var stampInChild = Util.getComponentInChildren<via.render.Stamp>(GameObject);
								if (stampInChild != null)
									stampInChild.Enabled = false;

								//ダメージ判定無効化
								var hitCtrl = GameObject.getComponent<HitController>();
								if (hitCtrl != null)
									hitCtrl.disableLayer(CollisionSystem.Layer.Damage);

								MyThink.setTarget(null, EnemyThinkBase.ReasonType.Outer);
								MyStatus.IsVanishAble = false;
							}
							break;

						case Em3100.ThinkState.DLC_SensorOFF:
							{
								MyThink.currentThinkType = Em3100.ThinkState.DLC_SensorOFF;
								if (EquipManager)
								{
									EquipManager.equipWeapon(WeaponID.Lantern, Hand.Right);
								}
								// DLC_SensorOFF and DLC_SensorON run the same steps here and
								// differ only in the recorded think type.
								resetTargetAndSensor();
								resetThinkAndAction();
							}
							break;
						case Em3100.ThinkState.DLC_SensorON:
							{
								MyThink.currentThinkType = Em3100.ThinkState.DLC_SensorON;

								if (EquipManager)
								{
									EquipManager.equipWeapon(WeaponID.Lantern, Hand.Right);
								}

								resetTargetAndSensor();
								resetThinkAndAction();
							}
							break;

						case Em3100.ThinkState.Birthday_Patrol:
							{
								MyThink.currentThinkType = Em3100.ThinkState.Birthday_Patrol;
								MyAction.ResistInit();
								MyAction.requestResidentEffect();

								if (MyThink.visionSensor != null)
									MyThink.visionSensor.changeParam(dr.patrolParam.UseVisionParamName);
								var hearingSensorAI = GameObject.getComponent<app.AI.AIHearingSensor>();
								if (hearingSensorAI != null)
									hearingSensorAI.clear();

								if (EquipManager != null)
									EquipManager.equipWeapon(WeaponID.Lantern, Hand.Right);


								MyThink.setTarget(null, EnemyThinkBase.ReasonType.Outer);


								MyStatus.IsVanishAble = false;
							}
							break;
					}
				}
				CommonThinkState commonState = stateSet.CommonState;
			}
		}

		/// <summary>
		/// 出現時の処理を行います、Componentの有効化などの命令はここで行います
		/// </summary>
		protected override void onAppear(AIThinkAppearSet appearSet)
		{
			base.onAppear(appearSet);
			getAppearType<Appear.Type>(appearSet);

		}

		/// <summary>
		/// GameObjectが消える or 現れるときに呼ばれるハンドラ
		/// GameObject.setActive()
		/// </summary>
		/// <param name="isDraw">true なら現れている状態</param>
		public override void onActivate(bool isUpdate, bool isDraw)
		{
			base.onActivate(isUpdate, isDraw);
			// When the object stops drawing, the spawn manager finishes the bug enemy and the
			// bug-hole effect ends; this is skipped before doAwake or without a spawn manager.
			if (!isDraw && MyThink != null && MyThink.spawnManager != null)
			{
				MyThink.spawnManager.finishBugEnemy();
				MyAction.finishBugHoleGokiEffect();
			}
		}




		/// <summary>
		/// PL探索GoTo命令のパラメータを取得
		/// </summary>
		/// <returns></returns>
		public Em3100.Em3100ThinkGotoOrderSetParam getPLSearchGotoParam()
		{
			// Null until an Em3100ThinkOrderSet has been requested.
			return MyOrderSet?.PLSearchGotoParam;
		}

		/// <summary>
		/// 逃走GoTo命令のパラメータを取得
		/// </summary>
		/// <returns></returns>
		[System.Obsolete]
		public Em3100.Em3100ThinkRunAwayGoToOrderSetParam getRunAwayGoToParam()
		{
			// Always returns null.
			return null;
		}

		/// <summary>
		/// ターン警戒のターン先のターゲットを取得
		/// </summary>
		/// <returns></returns>
		public Em3100.Em3100TurnTargetParam getTurnTargetParam()
		{
			return MyOrderSet?.TurnTargetParam;
		}

		/// <summary>
		/// Action検証用パラメータ取得
		/// </summary>
		/// <returns></returns>
		public Em3100.Em3100DLCTestActionParam getDLCTestActionParam()
		{
			return MyOrderSet?.DLCTestActionParam;
		}

		/// <summary>
		/// 思考、行動パラメータをクリア
		/// </summary>
		private void resetThinkAndAction()
		{
			MyThink.moveTargetInfo = null;
			MyThink.restart();
			MyThink.navigation.stop();
			MyAction.myCommandActionController.restart();
		}

		/// <summary>
		/// ターゲット、センサー情報をクリア
		/// </summary>
		private void resetTargetAndSensor()
		{
			// In every shown caller this runs before resetThinkAndAction, so the restarted think
			// sees empty sensors and no outer target.
			MyThink.visionSensor.clear();
			MyThink.hearingSensor.clear();
			//外の命令は消す
			MyThink.setTarget(null, EnemyThinkBase.ReasonType.Outer);
		}

		/// <summary>
		/// データ保存
		/// </summary>
		/// <param name="savedata"></param>
		public override void saveData(EnemyStatus.EnemySaveDataClass savedata)
		{
			base.saveData(savedata);
		}

		/// <summary>
		/// データロード
		/// </summary>
		/// <param name="savedata"></param>
		public override void loadData(EnemyStatus.EnemySaveDataClass savedata)
		{
			base.loadData(savedata);
			//思考状態
			Em3100.ThinkState state = Em3100.ThinkState.None;

			// The saved name comes from getThinkStateName, for example "Patrol" parses to
			// ThinkState.Patrol and reruns the full Patrol setup. An unparsable name leaves the
			// state untouched.
			if (System.Enum.TryParse<Em3100.ThinkState>(savedata.ThinkState, out state))
			{
				var pr = new Em3100.Em3100ThinkStateSet();
				pr.ThinkState = state;
				setThinkState(pr);
			}
		}
		/// <summary>
		/// save時のthink名を取得(オーバーライド用
		/// </summary>
		protected override string getThinkStateName()
		{
			// Enum name, the format loadData expects.
			var type = MyThink.currentThinkType;
			return type.ToString();
		}

		/// <summary>
		/// Appearの種類
		/// </summary>
		/// <remarks>
		/// 他にもAppearがある場合はここに追加
		/// </remarks>
		[System.Serializable]
		public class Appear
		{
			/// <summary>
			/// Appearの種類
			/// このクラスに項目を追加して
			/// AIThinkAppearSet<>の<>に渡します
			/// </summary>
			public enum Type
			{
				/// <summary>
				/// 即立ち上がりで出現
				/// </summary>
				Idle,
			} //enum Type
		} //class Appear
	}
}
