/*
 * Turns think orders and think-state transitions for this enemy into flags and setup on its action
 * controller, think, damage controller and equip manager, all cached in doAwake. requestThinkOrder
 * and setThinkState hold LockObj, and both call setActionType after changing flags so that action
 * selection sees the new values. Em3000 and Em8000 state sets are handled in separate blocks, and
 * the Em8000 block builds an Em8000RoutineClass. loadData restores a state by parsing its saved
 * name and running setThinkState again. The public set and notify methods let outside events write
 * single flags on the action controller.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;

using app.AI;
using app.Em3000;
using app.Em8000;

namespace app
{
	[UpdateOrder(-80)]
	[MenuCategory("Behavior/Enemy/Em3000/")]
	public class Em3000Order : EnemyOrder, IEm3000Order
	{
		[System.Serializable]
		public class Appear
		{
			/// <summary>
			/// Read through getAppearType in queryAppearOffsetCoord and onAppear; only AppearL and
			/// AppearR get an offset in this class, and every other value falls back to the base
			/// behavior.
			/// </summary>
			public enum Type
			{
				None,
				Dummy,
				AppearF,
				AppearR,
				AppearL,

				AppearTargetF,
				AppearTargetR,
				AppearTargetL,

				Em8000Appear,

				Chapter3Battle1_Appear,
			}
		}

		/// <summary>
		/// These references are assigned only in doAwake, so the methods below depend on it having
		/// run on this GameObject.
		/// </summary>
		private MotionManager MotionManager;
		private EquipManager MyEquipManager;
		private MovementController MyMovementController;
		private RequestSetCollider MyRequestSetCollider;
		private EnemyRankManager MyEnemyRankManager;

		private Em3000Think MyThink;
		private Em3000.Em3000ActionController MyAction;
		private IEm3000Status MyStatus;
		private Em3000.Em3000DamageController MyDamageController;
		private Em3000.Em3000WwiseMonitoredValue MyWwiseMonitoredValue;

		private WwiseContainerApp WwiseContainer;

		public override void onActivate(bool isUpdate, bool isDraw)
		{
			base.onActivate(isUpdate, isDraw);

			// With isUpdate false, order flags and the action are reset and monitored sound values
			// are cleared before any ragdoll is made non-physical.
			if (isUpdate == false)
			{
				this.MyAction.resetOrder();
				this.MyAction.restart();
				this.MyWwiseMonitoredValue.resetProperty();

				// もしRagdollがあったら、非物理化
				var ragdoll = this.GameObject.getComponent<via.havok.Ragdoll>();
				if (ragdoll != null)
				{
					ragdoll.PhysicsActive = false;
				}
			}
		}

		public override void requestThinkOff(System.Object owner)
		{
			if (this.MyThink != null)
				this.MyThink.offThinkReq(owner);
		}
		public override void requestThinkOn(System.Object owner)
		{
			if (this.MyThink != null)
				this.MyThink.onThinkReq(owner);
		}

		protected override AI.ThinkBase think
		{
			get { return this.MyThink; }
		}

		public override void restartThink()
		{
			base.restartThink();
			this.MyThink.restart();
		}

		public override AIThinkOrderSetBase.Handle requestThinkOrder(AIThinkOrderSet orderSet)
		{
			lock (LockObj)
			{
				// Find player
				via.GameObject player = null;
				if (SingletonBehavior<ObjectManager>.Instance != null)
				{
					player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
				}

				// only Em3000
				Em3000ThinkOrderSet order = orderSet as Em3000ThinkOrderSet;
				if (null != order)
				{
					// Read before resetOrder so the GetIntoCar case acts on the climax state from
					// before the reset, whatever resetOrder changes.
					bool isClimax = MyAction.IsClimax;

					this.MyAction.resetOrder();

					// Each order sets or clears the flags for one situation; the flags themselves
					// are consumed by the action controller and its goals.
					switch (order.ThinkOrder)
					{
						case ThinkOrder.None:
							break;

						// player may be null when no ObjectManager instance exists, and it is
						// passed to setTarget as it is.
						case ThinkOrder.Chapter3Battle1_CutLeg:
							this.MyAction.IsCutLeg = true;
							this.MyThink.setTarget(player, EnemyThinkBase.ReasonType.Outer);
							break;

						case ThinkOrder.Chapter3Battle1_CutLeg_End:
							this.MyAction.IsCutLeg = false;
							break;

						case ThinkOrder.Chapter3Battle1_Final:
							// IsClimax set here is what later makes Chapter3Battle1_GetIntoCar
							// orders do nothing.
							this.MyAction.IsClimax = true;
							MyEquipManager.equipWeapon(null, CharacterDefine.Hand.Right);
							this.MyThink.setTarget(player, EnemyThinkBase.ReasonType.Outer);
							break;

						case ThinkOrder.Chapter3Battle1_Rest:
							this.MyAction.IsRestOrder = true;
							// Rest and Rest_End both put LeaveStatus back to Non, so the rest goal
							// restarts from its first status either way.
							this.MyAction.LeaveStatus = app.Em3000.Goal.Chapter3Battle1Rest.LeaveStatus.Non;
							break;

						case ThinkOrder.Chapter3Battle1_Rest_End:
							this.MyAction.IsRestOrder = false;
							this.MyAction.LeaveStatus = app.Em3000.Goal.Chapter3Battle1Rest.LeaveStatus.Non;
							break;

						case ThinkOrder.Chapter3Battle1_GetIntoCar:
							// The car and its entry point are filled in by the
							// Chapter3Battle1_Final think state; before that state, or once climax
							// is set, this order is ignored. When it is accepted, the target
							// becomes the car's entry point rather than the player.
							if (!isClimax && this.MyAction.CarObj != null && this.MyAction.CarEnemyGetIntoPos != null)
							{
								this.MyAction.IsGetIntoCar = true;
								this.MyAction.IsDrivePL = false;
								this.MyThink.setTarget(this.MyAction.CarEnemyGetIntoPos, EnemyThinkBase.ReasonType.Outer);
							}
							break;

						case ThinkOrder.Chapter3Battle1_DrivePL:
							this.MyAction.IsDrivePL = true;
							this.MyAction.PLDriveStatus = Em3000.Goal.Chapter3Battle1FinalDrivePL.PLDriveStatus.Non;
							break;

						case ThinkOrder.Chapter3Battle1_DestroyTable:
							this.MyAction.IsDestroyTable = true;
							this.MyAction.DestroyTableStatus = app.Em3000.Goal.Chapter3Battle1DestroyTable.DestroyTableStatus.Non;
							break;

						case ThinkOrder.Chapter3Battle1_DestroyWall:
							this.MyAction.IsDestroyWall = true;
							break;

						default:
							break;
					}
				}

				// only Common
				switch (orderSet.CommonOrder)
				{
					case CommonThinkOrder.None:
						break;
					case CommonThinkOrder.Wait:
						break;
					case CommonThinkOrder.Goto:
						break;
				}
				// Must follow the switch so the action type is chosen from the flags just set.
				this.MyAction.setActionType();

				return base.requestThinkOrder(orderSet);
			}
		}

		// Think状態を遷移させる
		public override void setThinkState(AIThinkStateSet stateSet)
		{
			lock (LockObj)
			{
				// The base transition runs first, then the action controller is told about the new
				// state set before the type-specific setup below.
				base.setThinkState(stateSet);

				//NPCコントローラアクションの初期化
				var actionController = this.GameObject.getComponent<Em3000.Em3000ActionController>();
				if (actionController != null)
				{
					actionController.onSetThinkStateSet(stateSet);
				}

				Em3000ThinkStateSet stateEm3000 = stateSet as Em3000ThinkStateSet;

				// Every Em3000 transition resets anger, battle-start and message flags, the damage
				// total and the default facial before the switch applies state-specific values.
				if (null != stateEm3000)
				{
					// 状態遷移時に初期化処理を行う機能があればここに置く
					if (MyAction.Em8000ActionStatus == null)
					{
						MyAction.createEm8000ActionStatus();
					}

					this.MyStatus.AngerRate = 0.0f;

					MyAction.IsBattleStart = false;
					MyAction.IsMessageEnd = false;

					this.MyAction.DamageTotalPL = 0.0f;
					this.MyAction.IsPLSafety = false;

					this.MyThink.setDefaultFacial(Em3000Think.FacialBasicID.Normal);

					switch (stateEm3000.ThinkState)
					{
						case Em3000.ThinkState.Idle:
							this.MyThink.BattleMode = Em3000Think.Mode.Idle;
							break;

						case Em3000.ThinkState.Chapter3Battle1:
							this.MyThink.BattleMode = Em3000Think.Mode.Chapter3Battle1;
							// Battle1 and its final phase use the shovel; Battle2 uses the roller.
							this.MyAction.equipWeapon(WeaponID.Shovel);
							break;

						case Em3000.ThinkState.Chapter3Battle1_Final:
							this.MyThink.BattleMode = Em3000Think.Mode.Chapter3Battle1Final;
							// Both setHealth arguments take the axe directive's Health, for
							// example 800 and 800.
							this.MyDamageController.setHealth(this.MyThink.BattleDirectiveAxe.Health, this.MyThink.BattleDirectiveAxe.Health);
							this.MyAction.equipWeapon(WeaponID.Shovel);
							// The entry, ride and front points read from the car here are what the
							// GetIntoCar order and the car goals depend on.
							MyAction.CarObj = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, CarInGarage.ObjectName.Chp3_1Car));
							CarInGarage carInGarage = MyAction.CarObj.getComponent<CarInGarage>();
							if (carInGarage != null)
							{
								MyAction.CarEnemyGetIntoPos = carInGarage.getEnemyGetIntoPoint();
								MyAction.CarEnemyRidePos = carInGarage.getEnemyRidePoint();
								MyAction.CarEnemyRideFrontPos = Util.findChild(MyAction.CarObj, "Interact_EnemyRideFront");
								MyAction.CarProvokeFrontPos = Util.findChild(MyAction.CarObj, "ProvokeFrontPos");
							}
							break;

						case Em3000.ThinkState.Chapter3Battle1_Final_End:
							this.MyThink.BattleMode = Em3000Think.Mode.Chapter3Battle1FinalEnd;
							// Replaces the Normal facial set for every transition above.
							this.MyThink.setDefaultFacial(Em3000Think.FacialBasicID.Dead);
							break;

						case Em3000.ThinkState.Chapter3Battle2:
							this.MyThink.BattleMode = Em3000Think.Mode.Chapter3Battle2;
							this.MyAction.equipWeapon(WeaponID.Roller);
							break;

						case Em3000.ThinkState.DebugWalk:
							this.MyThink.BattleMode = Em3000Think.Mode.DebugWalk;
							this.getWanderPointForDebugWalk();
							break;
					}
					var existZones = SingletonBehavior<ObjectManager>.Instance.getBehaviorList(ObjectManager.ListType.EnemyExistZone);
					if (existZones != null && existZones.Count > 0)
					{
						// Each zone whose groups list is not empty overwrites the previous one, so
						// the last such zone in the list is kept; if none qualifies, the field
						// keeps its earlier value.
						for (int i = 0; i < existZones.Count; i++)
						{
							EnemyExistZone ez = existZones[i] as EnemyExistZone;
							if (ez.groups.Count > 0)
							{
								MyAction.EnemyExistZone = ez;
							}
						}
					}
					var existPlayerZones = SingletonBehavior<ObjectManager>.Instance.getBehaviorList(ObjectManager.ListType.PlayerExistZone);
					if (existPlayerZones != null && existPlayerZones.Count > 0)
					{
						for (int i = 0; i < existPlayerZones.Count; i++)
						{
							PlayerExistZone ez = existPlayerZones[i] as PlayerExistZone;
							if (ez.groups.Count > 0)
							{
								MyAction.PlayerExistZone = ez;
							}
						}
					}

					// Looked up by the fixed name SearchPos in the Etc group; it is stored even
					// when that lookup finds nothing.
					MyAction.SearchPos = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Etc, "SearchPos"));

					//状態に応じて、個体ごとのアクション出し分けを行う。
					this.MyAction.setActionType();
					// Resistances and rank are refreshed after the action type, once the
					// state-specific setup is finished.
					this.MyAction.initResist();
					this.MyEnemyRankManager.upToDate();
				}
				// Tested independently of the Em3000 block above, so a state set is matched
				// against both types.
				Em8000ThinkStateSet stateEm8000 = stateSet as Em8000ThinkStateSet;

				if (null != stateEm8000)
				{
					// 状態遷移時に初期化処理を行う機能があればここに置く
					if (MyAction.Em8000ActionStatus == null)
					{
						MyAction.createEm8000ActionStatus();
					}

					switch (stateEm8000.ThinkState)
					{
						case ThinkState.DebugWalk:
							this.MyThink.BattleMode = Em3000Think.Mode.DebugWalk;

							// Without an Em8000 battle directive, the error is logged and the case
							// is left; initResist and upToDate after the switch still run.
							if (this.MyThink.Em8000BattleDirective != null)
							{
								// The axe directive is derived from the directive's InitHP, which
								// is also used below as both setHealth arguments.
								this.MyThink.BattleDirectiveAxe = this.MyThink.Em8000BattleDirective.BattleAxe.getChapter3Battle1FinalDirective(this.MyThink.Em8000BattleDirective.Common.InitHP);
							}
							else
							{
								via.debug.errorLine("[Em3000Order][setThinkState]MyThink.Em8000BattleDirective is null");
								break;
							}

							if (this.MyAction.Em8000ActionStatus == null)
							{
								this.MyAction.createEm8000ActionStatus();
							}

							// Reached only when Em8000BattleDirective is set; the null branch
							// above leaves the case.
							this.MyDamageController.setHealth(this.MyThink.Em8000BattleDirective.Common.InitHP, this.MyThink.Em8000BattleDirective.Common.InitHP);
							// The routine is built from this object's think, action and equip
							// components. If setup fails, only an error is logged, and the mode
							// change, action points, corpse-bag setup and wander points are all
							// skipped.
							this.MyAction.Em8000Routine = new app.Em8000.Em8000RoutineClass(this.GameObject, this.MyAction, this.MyThink, this.MyEquipManager);
							if (this.MyAction.Em8000Routine.IsSuccessSetup == false)
							{
								via.debug.errorLine("[Em3000Order][setThinkState]Failed Routine Setup !!");
							}
							else
							{
								this.MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.ChangeMode, 1u);

								if (MyAction.Em8000ActionStatus.ActionPointManager != null)
								{
									MyAction.Em8000ActionStatus.ActionPointManager.setActionPointParam(this.MyThink.Em8000BattleDirective.ActionPoint);
								}

								MyAction.setActionType();

								if (MyAction.Em8000ActionStatus.ActionPointCorpsebagGroupManager != null)
								{
									MyAction.Em8000ActionStatus.ActionPointCorpsebagGroupManager.requestSetup();
								}
								// Node link info is turned on before the wander points are
								// gathered for the debug walk.
								MyThink.navigation.isUseNodeLinkInfo = true;
								getWanderPointForDebugWalk();
							}
							break;

						// All three states share one setup; the old state name only adds an error
						// log and then proceeds exactly as Em8000.
						case ThinkState._DO_NOT_USE_Chapter3Battle2_Final:
						case ThinkState.Em8000:
						case ThinkState.Dev_Em8000Scissors:

							// 旧命名規則でThinkStateを設定した時
							if (stateEm8000.ThinkState == ThinkState._DO_NOT_USE_Chapter3Battle2_Final)
							{
								via.debug.errorLine("[" + this.ToString() + "]stateEm8000.ThinkState == ThinkState.Chapter3Battle2_Final : Must use ThinkState.Em8000");
							}

							if (this.MyThink.Em8000BattleDirective != null)
							{
								this.MyThink.BattleDirectiveAxe = this.MyThink.Em8000BattleDirective.BattleAxe.getChapter3Battle1FinalDirective(this.MyThink.Em8000BattleDirective.Common.InitHP);
							}
							else
							{
								via.debug.errorLine("[Em3000Order][setThinkState]MyThink.Em8000BattleDirective is null");
								break;
							}

							if (this.MyAction.Em8000ActionStatus == null)
							{
								this.MyAction.createEm8000ActionStatus();
							}

							this.MyDamageController.setHealth(this.MyThink.Em8000BattleDirective.Common.InitHP, this.MyThink.Em8000BattleDirective.Common.InitHP);

							this.MyAction.Em8000Routine = new app.Em8000.Em8000RoutineClass(this.GameObject, this.MyAction, this.MyThink, this.MyEquipManager);
							if (this.MyAction.Em8000Routine.IsSuccessSetup == false)
							{
								via.debug.errorLine("[Em3000Order][setThinkState]Failed Routine Setup !!");
							}
							else
							{
								if (stateEm8000.ThinkState == ThinkState.Dev_Em8000Scissors)
								{
									via.debug.errorLine("[" + this.GetType().ToString() + "]ThinkState is seted Dev_Em8000Scissors : This ThinkState is only enabled in APP_DEBUG !! : Use to Em8000 !!");
									// Rewrites the caller's own state set object, but only after
									// the routine has set up successfully.
									stateEm8000.ThinkState = ThinkState.Em8000;
								}

								this.MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.ChangeMode, 1u);

								if (SingletonBehavior<ObjectManager>.Instance != null)
								{
									// Without an Em8000RoomZone prop, the action ignores whether
									// the player is in the room; when no ObjectManager exists, the
									// flag is left as it was.
									GameObject playerRoomZone = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "Em8000RoomZone"));
									if (playerRoomZone == null)
									{
										MyAction.Em8000ActionStatus.IsIgnorePlayerInRoom = true;
									}
								}

								if (this.MyAction.Em8000ActionStatus.ActionPointManager != null)
								{
									this.MyAction.Em8000ActionStatus.ActionPointManager.setActionPointParam(this.MyThink.Em8000BattleDirective.ActionPoint);
								}

								this.MyAction.setActionType();

								if (this.MyAction.Em8000ActionStatus.ActionPointCorpsebagGroupManager != null)
								{
									this.MyAction.Em8000ActionStatus.ActionPointCorpsebagGroupManager.requestSetup();
								}
							}
							break;
					}
					// Runs for every Em8000 state set, including the cases that left early through
					// the error branches.
					this.MyAction.initResist();
					this.MyEnemyRankManager.upToDate();
				}

				CommonThinkState commonState = stateSet.CommonState;
			}
		}

		// 出現座標計算
		public override bool queryAppearOffsetCoord(AIThinkAppearSet appearSet, out vec3 offsetPos, out vec3 offsetAng)
		{
			// AppearL shifts the spawn 1.9 units to -x and AppearR 1.9 units to +x, with no
			// rotation and a true result; all other types are answered by the base class.
			switch (getAppearType<Appear.Type>(appearSet))
			{
				// 3000左右壁からの出現位置調整
				case Appear.Type.AppearL:
					offsetPos = new vec3(-1.9f, 0, 0);
					offsetAng = vec3.Zero;
					return true;
				case Appear.Type.AppearR:
					offsetPos = new vec3(1.9f, 0f, 0f);
					offsetAng = vec3.Zero;
					return true;
			}
			return base.queryAppearOffsetCoord(appearSet, out offsetPos, out offsetAng);
		}

		public override void saveData(EnemyStatus.EnemySaveDataClass savedata)
		{
			base.saveData(savedata);
		}

		public override void loadData(EnemyStatus.EnemySaveDataClass savedata)
		{
			base.loadData(savedata);

			ThinkState tempState = ThinkState.None;
			// Enum.TryParse also accepts numeric strings. On success the saved state is always
			// replayed as an Em3000ThinkStateSet, so it goes through the Em3000 block of
			// setThinkState; on failure only the base load has happened.
			if (Enum.TryParse(savedata.ThinkState, out tempState))
			{
				Em3000ThinkStateSet stateEm3000 = new Em3000ThinkStateSet();
				stateEm3000.ThinkState = tempState;
				setThinkState(stateEm3000);
			}
		}

		public override EnemyStatus.EnemySaveDataClass makeSaveInstance()
		{
			var thinkstate = this.MyThink._Mode; //セーブはできるけど使用しない

			return base.makeSaveInstance();
		}

		protected override void doAwake()
		{
			base.doAwake();

			// Every cached reference is fetched from this GameObject; a missing component leaves
			// its field null.
			MyThink = this.GameObject.getComponent<Em3000Think>();
			MyAction = this.GameObject.getComponent<Em3000.Em3000ActionController>();
			MyStatus = Util.getCharacterStatus<IEm3000Status>(this.GameObject);
			MyDamageController = this.GameObject.getComponent<Em3000.Em3000DamageController>();
			MyWwiseMonitoredValue = this.GameObject.getComponent<Em3000.Em3000WwiseMonitoredValue>();
			this.MyMovementController = this.GameObject.getComponent<MovementController>();
			this.MyRequestSetCollider = this.GameObject.getComponent<RequestSetCollider>();
			MyEquipManager = this.GameObject.getComponent<EquipManager>();
			MotionManager = this.GameObject.getComponent<MotionManager>();
			WwiseContainer = this.GameObject.getComponent<WwiseContainerApp>();
			MyEnemyRankManager = GameObject.getComponent<EnemyRankManager>();
		}

		MotionManager.TaskSetting Em3000OwnerTask = new MotionManager.TaskSetting();

		protected override void onAppear(AIThinkAppearSet appearSet)
		{
			// The appear type is forwarded to the action controller only when a character status
			// was found.
			if (this.MyStatus != null)
			{
				this.MyAction.onAppear(getAppearType<Appear.Type>(appearSet));
			}
		}

		protected override string getThinkStateName()
		{
			return this.MyThink.thinkState.getStateName<app.Em3000.ThinkState>();
		}

		void triggerSE(UInt32 hash)
		{
			// Without a sound container the trigger is skipped.
			if (WwiseContainer == null)
			{
				return;
			}

			WwiseContainer.trigger(hash);
			return;
		}

		void getWanderPointForDebugWalk()
		{
			string cmp = "Point";
			// Rebuilds DebugWalkList in name order Point1, Point2 and so on, trying each number
			// from 1 up to the count of EmAppear props and taking the first match. For example,
			// props Point2, Point1 and Gate give [Point1, Point2]; number 3 has no match and is
			// skipped.
			List<GameObject> found = SingletonBehavior<ObjectManager>.Instance.findObjectList(Group.Prop, new QueryInfo(ObjectLabel.Attribute.EmAppear));
			this.MyAction.DebugWalkList.Clear();
			for (int patrolNum = 1; patrolNum <= found.Count; patrolNum++) //num1から検索
			{
				foreach (GameObject point in found)
				{
					if (point.Name == cmp + patrolNum.ToString())
					{
						this.MyAction.DebugWalkList.Add(point);
						break;
					}
				}
			}
		}

		public void setFlagGetPlayerOut(bool isOn)
		{
			MyAction.IsEnemyGetPlayerOut = isOn;
		}

		public void setFlagPlayerInOutCar(bool isOn)
		{
			MyAction.IsPlayerGetInOutCar = isOn;

			// IsPlayerGetInCarWithKey is only ever set to true here; calling with isOn false does
			// not clear it.
			if (isOn && MyAction.hasKeyOfCar())
			{
				MyAction.IsPlayerGetInCarWithKey = true;
			}
		}

		public void setFlagPlayerGetInto(bool isOn)
		{
			MyAction.IsPlayerGetInCar = isOn;
		}

		public void setFlagEnemyGetIntoEnd()
		{
			// Ends the get-into-car step by clearing the flag and moving the drive status to End
			// in a single call.
			MyAction.IsGetIntoCar = false;
			MyAction.DriveStatus = Em3000.Goal.Chapter3Battle1Final.DriveCarStatus.End;
		}

		public void notifyFirstExplosionEnd()
		{
			MyAction.IsFirstExplosionEnd = true;
		}

		/// <summary>
		/// 車で移動中にプレイヤーの強制視点操作を行うか設定する。
		/// </summary>
		/// <param name="isOn"></param>
		public void setForceLookAtEnableOnDriving(bool isOn)
		{
			MyAction.IsForceLookAtEnableOnDriving = isOn;
		}
	}
}
