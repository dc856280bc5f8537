/*
 * Em2000 enemy order component that tracks whether the character is driven as an enemy or as an
 * NPC. It reacts to activation, think-order, think-state and save-data events. Think orders and
 * state sets change IsNpc under LockObj and raise IsSwitchNpc, and doUpdateNextStart consumes that
 * flag once and switches the face mode to match. doAwake caches the sibling components the other
 * methods use. loadData turns a saved think-state name back into a think state plus an appear
 * type.
 */
using System;
using via;
using via.attribute;

namespace app
{
	[UpdateOrder(-80)]
	[MenuCategoryAttribute("Behavior/Enemy/Em2000/")]
	public class Em2000Order : EnemyOrder, IEm2000Order
	{
		//==================================================================
		// フィールド
		//==================================================================
		[DataMember]		
		bool IsNpc = false;
		/// <summary>
		/// Set when IsNpc changes. doUpdateNextStart clears it after switching the face, and
		/// doStartNext also clears it.
		/// </summary>
		bool IsSwitchNpc = false;
		MotionManager MotionManager;
		Em2000Think Em2000Think;
		app.Em2000.Em2000ActionController Em2000Action;
		app.Em2000.Em2000OverrideActionController Em2000OverrideAction;
		app.Em2000.Em2000LookAtController Em2000LookAtController;
		Em2000Grapple Em2000Grapple;
		IEm2000Status Em2000Status;
		app.Em2000.Em2000FaceModeController Em2000FaceMode;
		WwiseContainerApp WwiseContainer;
		EnemyBreathController EmBreath;
		MotionManager.TaskSetting Em2000OwnerTask = new MotionManager.TaskSetting();
		
		[Description("敵とNpcの切り替わりデバッグ"), Browsable(true)]
		DebugInput DebugSwitchNpc = new DebugInput();
		
		
		
		//==================================================================
		// プロパティ
		//==================================================================
		// MEMO : IEm2000Order

		public bool isNpc { get { return IsNpc; } }

		
		//==================================================================
		// パブリックメソッド
		//==================================================================

		
		public override void onActivate(bool isUpdate, bool isDraw)
		{
			base.onActivate(isUpdate, isDraw);

			if(isUpdate == false)
			{
				// With isUpdate false an equipped chainsaw is faded out; with isUpdate true it is
				// equipped again.
				if(EquipManager.equipWeaponIdRight == WeaponID.ChainSaw)
				{
					var chainsaw = EquipManager.equipWeaponRight as WpChainSaw;
					chainsaw.fadeoutChainSaw();
				}
				
				
				if(Em2000Think.thinkState.isState(Em2000.ThinkState.Chapter1Battle2) == true)
				{
					// In Chapter1Battle2 the hand axe is dropped, the think state is cleared and
					// the ragdoll is restarted. The return skips the Chapter4_3Illusion check
					// below.
					dropHandAxe();
					clearThinkState();

					var ra = GameObject.getComponent<app.Havok.RagdollCharacter>();
					ra.reStart();
					return;
				}
				
				if(Em2000Think.thinkState.isState(Em2000.ThinkState.Chapter4_3Illusion) == true)
				{
					// In Chapter4_3Illusion the right hand is set to WeaponID.Hand.
					EquipManager.equipWeapon(WeaponID.Hand, CharacterDefine.Hand.Right);
				}
			}
			else
			{
				if(EquipManager.equipWeaponIdRight == WeaponID.ChainSaw)
				{
					var chainsaw = EquipManager.equipWeaponRight as WpChainSaw;
					chainsaw.equipChainSaw();
				}
			}
		}
		
		
		
		public override void requestThinkOff(object owner)
		{
			if(Em2000Think != null)
			{
				Em2000Think.offThinkReq(owner);
			}
		}

		

		public override void requestThinkOn(object owner)
		{
			if(Em2000Think != null)
			{
				Em2000Think.onThinkReq(owner);
			}
		}


		public void setWallBreakSetInfo(app.AI.Em2000WallBreakMansionAISetInfo setInfo)
		{
			Em2000Think.memory.wallBreakSetInfo = setInfo;
		}
		
		
		
		public override void restartThink()
		{
			base.restartThink();
			
			Em2000Think.restart();
			Em2000Action.recoveryAll();
		}
		
		
		
		public override AI.AIThinkOrderSetBase.Handle requestThinkOrder(AI.AIThinkOrderSet orderSet)
		{
			lock(LockObj)
			{
				// Only two think order set types change IsNpc: Em2100ThinkOrderSet sets it true,
				// Em2000ThinkOrderSet sets it false, and any other type keeps the previous value.
				// A change raises IsSwitchNpc so the face is swapped at the next
				// doUpdateNextStart.
				var oldIsNpc = IsNpc;
				
				if(orderSet is app.Em2100.Em2100ThinkOrderSet)
				{
					IsNpc = true;
				}

				if(orderSet is app.Em2000.Em2000ThinkOrderSet)
				{
					IsNpc = false;
				}
				
				if(oldIsNpc != IsNpc)
				{
					IsSwitchNpc = true;
				}
				
				return base.requestThinkOrder(orderSet);
			}
		}
		
		
		
		public override void setThinkState(AI.AIThinkStateSet stateSet)
		{
			lock(LockObj)
			{
				var oldIsNpc = IsNpc;
				
				// Only an Em2000ThinkStateSet changes the mode here, and it forces enemy mode. No
				// state set switches to NPC.
				if(stateSet is app.Em2000.Em2000ThinkStateSet)
				{
					IsNpc = false;
				}
				
				if(oldIsNpc != IsNpc)
				{
					IsSwitchNpc = true;
				}
				
				
				base.setThinkState(stateSet);
				// The state set goes to the action controller only in enemy mode, after the base
				// class has applied it.
				if(IsNpc == false)
				{
					var action = GameObject.getComponent<app.Em2000.Em2000ActionController>();
					if(action != null)
					{
						action.onSetThinkStateSet(stateSet);
					}
				}
			}
		}
		
		
		
		public override void saveData(EnemyStatus.EnemySaveDataClass savedata)
		{
			// 基底
			base.saveData(savedata);
		}
		
		
		
		public override void loadData(EnemyStatus.EnemySaveDataClass savedata)
		{
			base.loadData(savedata);

			// 復帰状態をセット
			app.Em2000.ThinkState state = app.Em2000.ThinkState.None;
			// Enum.TryParse matches the saved enum name, and a numeric string also parses. If it
			// fails, nothing is restored beyond the base load. For example, a saved
			// "Chapter1Battle4" gives that think state with appear type Chp1_Battle4_Before, and
			// any other state gives Idle.
			if(Enum.TryParse(savedata.ThinkState, out state) == true)
			{
				var thinkOrder = new app.AI.AIThinkStateSet<app.Em2000.ThinkState>();
				thinkOrder.ThinkState = state;
				
				var appearOrder = new app.AI.AIThinkAppearSet<Em2000Order.Appear.Type>();

				// 後だし登場
				if(thinkOrder.ThinkState == app.Em2000.ThinkState.Chapter1Battle4)
				{
					appearOrder.AppearType = Em2000Order.Appear.Type.Chp1_Battle4_Before;
				}
				// 通常待機
				else
				{
					appearOrder.AppearType = Em2000Order.Appear.Type.Idle;
				}
				

				// 登録
				this.setThinkAppear(appearOrder, thinkOrder);
			}
		}
		
		
		
		public override bool isReadyToSave
		{
			get
			{
				// False until doAwake has found the status component and that component reports
				// itself ready.
				return Em2000Status != null && Em2000Status.isReadyToSave;				
			}
		}



		public override EnemyStatus.EnemySaveDataClass makeSaveInstance()
		{
			return new EnemyStatus.EnemySaveDataClass();
		}
		
		
		
		//==================================================================
		// 内部メソッド
		//==================================================================
	
		protected override void doAwake()
		{
			base.doAwake();

			// These references are resolved once here, and the other methods use the cached
			// values.
			Em2000Think = GameObject.getComponent<Em2000Think>();
			Em2000Action = GameObject.getComponent<app.Em2000.Em2000ActionController>();
			Em2000OverrideAction = GameObject.getComponent<app.Em2000.Em2000OverrideActionController>();
			Em2000LookAtController = GameObject.getComponent<app.Em2000.Em2000LookAtController>();
			Em2000Grapple = GameObject.getComponent<Em2000Grapple>();
			Em2000Status = Util.getCharacterStatus<IEm2000Status>(GameObject);
			Em2000FaceMode = GameObject.getComponent<app.Em2000.Em2000FaceModeController>();
			MotionManager = GameObject.getComponent<MotionManager>();
			WwiseContainer = GameObject.getComponent<WwiseContainerApp>();
			EmBreath = GameObject.getSameComponent<EnemyBreathController>();
		}
		
		
		
		protected override void doStartNext()
		{
			base.doStartNext();

			// Discards any face switch that was pending before this point.
			IsSwitchNpc = false;
		}
		
		
		
		protected override void doUpdateNextStart()
		{
			base.doUpdateNextStart();
			
			// The debug input toggles the mode directly and raises the same switch flag that a
			// think order does.
			if(DebugSwitchNpc.isSatisfy == true)
			{
				IsNpc = !IsNpc;
				IsSwitchNpc = true;
			}
			
			if(IsSwitchNpc == true)
			{
				// The flag is cleared before switching, so each change switches the face once.
				IsSwitchNpc = false;
				switchFace();
			}
		}

		
		
		void switchFace()
		{
			if(Em2000FaceMode != null)
			{
				Em2000FaceMode.switchMode(IsNpc);
			}
		}

		
		
		MotionManager.TaskSetting makeOwnerTask()
		{
			var taskSetting = new MotionManager.TaskSetting();
			taskSetting.Owner = GameObject;
			taskSetting.Delegate = new MotionDelegate();
			return taskSetting;
		}
		
		
		
		protected override void onAppear(app.AI.AIThinkAppearSet appearSet)
		{
			// Appear actions run only while the status reports enemy mode. The appear set is read
			// as an Em2000Order.Appear.Type.
			if(Em2000Status != null && Em2000Status.isEnemyMode)
			{
				Em2000Action.onAppear(getAppearType<Em2000Order.Appear.Type>(appearSet));	
			}
		}
		
		
		
		protected override string getThinkStateName()
		{
			return Em2000Think.thinkState.getStateName<app.Em2000.ThinkState>();
		}

		
		void triggerSE(uint hash)
		{
			// Without a Wwise container, the sound trigger is skipped.
			if(WwiseContainer == null)
			{
				return;
			}
			
			WwiseContainer.trigger(hash);
		}
		
		
		
		void switchEnabled(via.Behavior enableBhv, via.Behavior disableBhv)
		{
			// Either behavior may be null; each non-null one is enabled or disabled on its own.
			if(enableBhv != null)
			{
				enableBhv.Enabled = true;
			}
			
			if(disableBhv != null)
			{
				disableBhv.Enabled = false;
			}
		}

		

		void dropHandAxe()
		{
			// The axe is looked up by its weapon ID. If it is not found, nothing changes.
			var handAxeGet = ObjectManager.Instance.findObject(new ObjectID(WeaponID.HandAxe));
			
			if(handAxeGet != null)
			{
				// 親子関係を切る
				Util.disconnectParent(handAxeGet);
				
				var hitResult = new app.Collision.CollisionSystem.HitResult();
				var checkRadius = 0.01f;

				// 地面に接地補正する関数
				var stackHeight = new Func<vec3, vec3>(checkPos => {
					// Sphere cast of radius 0.01, from 0.5 above the sample point to 0.5 below it.
					var start = checkPos + new vec3(0.0f,  0.5f, 0.0f);
					var end   = checkPos + new vec3(0.0f, -0.5f, 0.0f);
					var ret = app.Collision.CollisionSystem.Instance.castSphere(checkRadius, start, end, ref hitResult, app.Collision.CollisionSystem.Filter.EffectCheckDefault, false);
					if(ret == true)
					{
						var fixPos = hitResult.Position;
						// The hit point is raised by 0.08 minus the cast radius, so a hit at y
						// 1.00 gives 1.07.
						fixPos.y = fixPos.y - checkRadius + 0.08f;
						return fixPos;
					}

					// On a miss the axe's current position is returned. All three samples run
					// before any position is written, so this is the original position.
					return handAxeGet.Transform.Position;
				});
				
				// 斧の3点を調べて、最も高い補正位置に合わせる
				var basePos = handAxeGet.Transform.Position;
				// The samples are taken at the axe origin and at 0.125 and 0.25 back along its
				// local Z axis.
				var upPos = handAxeGet.Transform.Position + handAxeGet.Transform.AxisZ * -0.125f;
				var centerPos = handAxeGet.Transform.Position + handAxeGet.Transform.AxisZ * -0.25f;
				var basePosFix = stackHeight(basePos);
				var upPosFix = stackHeight(upPos);
				var centerPosFix = stackHeight(centerPos);
				handAxeGet.Transform.Position = basePosFix;
				// The whole fixed position of the highest sample is used, so x and z also come
				// from that sample's hit point.
				if(upPosFix.y > handAxeGet.Transform.Position.y)
				{
					handAxeGet.Transform.Position = upPosFix;
				}
				if(centerPosFix.y > handAxeGet.Transform.Position.y)
				{
					handAxeGet.Transform.Position = centerPosFix;
				}
				
				
				// Rotation is rebuilt from ZXY Euler angles, with the x angle set to 30 degrees, z
				// cleared and y kept.
				var quat = quaternion.eulerAngle(handAxeGet.Transform.Rotation, math.RotationOrder.ZXY);
				quat.x = math.deg2rad(30);
				quat.z = 0;
				handAxeGet.Transform.Rotation = quaternion.makeEuler(quat, math.RotationOrder.ZXY);
			}
		}


		
		//==================================================================
		// クラス内クラス
		//==================================================================

		[System.Serializable]
		public class Appear
		{
			/// <summary>
			/// Name list for the EnumSelector on _AppearType; it is not saved.
			/// </summary>
			[Browsable(false), IgnoreDataMember]
			public string[] AppearTypeNames = null;
			public string AppearType { get { return _AppearType; } set { _AppearType = value; } }
			/// <summary>
			/// Stored as the enum name string, with Idle as the default.
			/// </summary>
			[EnumSelector("AppearTypeNames"), DataMember]
			string _AppearType = Em2000Order.Appear.Type.Idle.ToString();

			/// <summary>
			/// Appear types passed to Em2000Action.onAppear. loadData picks Chp1_Battle4_Before or
			/// Idle.
			/// </summary>
			public enum Type
			{
				Idle = 0,

				Chp1_Battle1_Before = 1,
				Chp1_Battle2_Before = 2,
				Chp1_Battle3_Before = 3,
				Chp1_Battle4_Before = 4,
			}
		}

	}
}
