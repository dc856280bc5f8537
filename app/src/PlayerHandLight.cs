/*
 * Decides each frame whether the player's hand light should be lit, and keeps the equipment flag,
 * the camera's power controller and the raising motion in step with that decision. Zone enter and
 * exit notifications and an explicit force request feed controlHandLightPower, which doUpdate
 * calls every frame. Switching on from off goes through a motion. The first attempt requests
 * "HandLightOn", whose tag handlers hide the right-hand weapon, show the light object and set
 * IsLightOnCompleted once frame 20 is reached; only then is the power allowed on. doAwake must run
 * before doUpdate because EquipManager is used without a null check, and save/load carry the
 * request, the completion flag and the lit state.
 */
using via;
using via.attribute;
using static via.collision;
using via.motion;
using System;

namespace app
{
	[Serializable]
	public class PlayerHandLightSaveData
	{
		/// <summary>
		/// save sets this; load skips any record where it is false, so a default-constructed record
		/// restores nothing.
		/// </summary>
		public bool IsValid;
		public PlayerHandLight.PowerActionRequest ActionRequest;
		public bool IsLightOnCompleted;
		public bool IsLightOn;
	}

	[MenuCategoryAttribute("Behavior/Player/")]
	public class PlayerHandLight : PlayerBase
	{
		private EquipManager EquipManager;
		private HandLightPowerController HandLightPowerController;
		private HandLightCausticsGenerator CausticsGenerator;
		private PowerActionRequest ActionRequest;
		/// <summary>
		/// Counts zone entries minus exits, so overlapping zones work: entering two zones and
		/// leaving one leaves 1, which still counts as inside. Enter and exit calls must be paired.
		/// </summary>
		private int EnterHandLightPowerOnZoneCount;

		[VolatileDataMemberAttribute]
		[DescriptionAttribute("ハンドライト用の形状を描画する(シーン編集時のみ有効)")]
		private bool IsDrawShapeOnConstruct;

		/// <summary>
		/// ハンドライトのShadowNearPlane制御用の形状
		/// </summary>
		[DescriptionAttribute("ハンドライトのShadowNearPlane制御用の形状")]
		[DataMemberAttribute]
		private Capsule ShapeForHandLight = default;

		/// <summary>
		/// 懐中電灯への参照
		/// </summary>
		[DescriptionAttribute("懐中電灯への参照")]
		[DataMemberAttribute]
		private GameObjectRef HandLightRef;

		private Joint Head;
		private GameObject HandLight;
		/// <summary>
		/// True between the LateEnter and LateExit of the HandLightOn motion tag, which stops the
		/// motion being requested again while it plays.
		/// </summary>
		public bool isHandLightOn { get; private set; }
		/// <summary>
		/// Set once the raise motion reaches frame 20 or exits; until then, a switch from off to on
		/// is held back.
		/// </summary>
		private bool IsLightOnCompleted;

		public enum ControlStatus
		{
			/// <summary>
			/// 自由
			/// </summary>
			Free,

			/// <summary>
			/// 外部でコントロール
			/// </summary>
			External
		}

		public enum PowerActionRequest
		{
			/// <summary>
			/// リクエスト無し
			/// </summary>
			None,

			/// <summary>
			/// 強制ON
			/// </summary>
			ForceOn,

			/// <summary>
			/// 強制OFF
			/// </summary>
			ForceOff
		}

		/// <summary>
		/// ハンドライトのShapeをワールド変換したもの
		/// </summary>
		public Capsule transformedShapeForHandLight
		{
			get
			{
				// With no Head joint, the default capsule is returned untransformed.
				var result = new Capsule();
				if(this.Head != null)
				{
					var mtx = this.Head.WorldMatrix;
					// Both endpoints are mapped by the head's world matrix, while the radius is
					// copied as is, so any scale in the matrix does not change it.
					result.p0 = MathEx.multiply(mtx, this.ShapeForHandLight.p0);
					result.p1 = MathEx.multiply(mtx, this.ShapeForHandLight.p1);
					result.r  = this.ShapeForHandLight.r;
				}
				return result;
			}
		}

		/// <summary>
		/// ハンドライトもちが有効なゾーンに入っているか
		/// </summary>
		private bool isInHandLightPowerOnZone
		{
			get { return 0 < this.EnterHandLightPowerOnZoneCount; }
		}

		/************************************************************/
		// コールバック
		/************************************************************/
		protected override void doAwake()
		{
			base.doAwake();

			this.gatherComponents();

			this.Head = this.GameObject.Transform.getJointByHash(HumanJoint.Hash.Head);
			this.HandLight = this.HandLightRef.Target;
		}

		protected override void doStart()
		{
			base.doStart();
			this.gatherComponentsOnStart();

			this.registerMotionDelegates(new Action<MotionDelegate.AddTagHandlerParam>[]
			{
				this.processHandLightOn,
			});
		}

		/// <summary>
		/// 更新時
		/// </summary>
		protected override void doUpdate()
		{
			base.doUpdate();
			this.controlHandLightPower();
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			this.releaseComponents();
		}

		/// <summary>
		/// セーブする
		/// </summary>
		public void save(ref PlayerHandLightSaveData data)
		{
			// Because data is passed by ref, a null caller variable receives a newly created
			// record.
			if(data == null)
			{
				data = new PlayerHandLightSaveData();
			}
			data.IsValid         = true;
			data.ActionRequest   = this.ActionRequest;
			data.IsLightOnCompleted = this.IsLightOnCompleted;
			data.IsLightOn = this.EquipManager.IsLightOn;
		}

		/// <summary>
		/// ロードする
		/// </summary>
		public void load(PlayerHandLightSaveData data)
		{
			if(data == null || !data.IsValid)
			{
				return;
			}
			this.ActionRequest = data.ActionRequest;
			this.IsLightOnCompleted = data.IsLightOnCompleted;
			// Writes the lit state straight to the equipment; the next controlHandLightPower
			// recomputes it from the zones and the request.
			this.EquipManager.IsLightOn = data.IsLightOn;
		}

		/************************************************************/
		// メソッド
		/************************************************************/
		/// <summary>
		/// ハンドライトのPower操作をリクエストする
		/// </summary>
		public void requestHandLightPowerAction(PowerActionRequest request)
		{
			// The request stays in force across frames until it is replaced or cleared. ForceOn
			// and ForceOff override the zone state, and None defers to it.
			this.ActionRequest = request;
		}

		/// <summary>
		/// ハンドライトもちが有効なゾーンに入ったことを通知する
		/// </summary>
		public void notifyEnterHandLightPowerOnZone()
		{
			this.EnterHandLightPowerOnZoneCount++;
		}

		/// <summary>
		/// ハンドライトもちが有効なゾーンから出たことを通知する
		/// </summary>
		public void notifyExitHandLightPowerOnZone()
		{
			this.EnterHandLightPowerOnZoneCount--;
		}

		/// <summary>
		/// ハンドライトのPower状態を初期化する
		/// </summary>
		public void clearHandLightPower()
		{
			this.ActionRequest = PowerActionRequest.None;
			// Only the equipment flag is cleared here; the camera controller's Power follows on
			// the next update.
			this.EquipManager.IsLightOn = false;
		}

		/// <summary>
		/// コースティクス地帯にはいったか通知する.
		/// </summary>
		public void notifyEnterCausticsArea(float heightWaterSurface)
		{
			this.CausticsGenerator.notifyEnterCausticsArea(heightWaterSurface);
		}

		/// <summary>
		/// コースティクス地帯を退出したか通知する.
		/// </summary>
		public void notifyExitCausticsArea()
		{
			this.CausticsGenerator.notifyExitCausticsArea();
		}

		/************************************************************/
		// プライベート
		/************************************************************/
		/// <summary>
		/// ハンドライトON
		/// </summary>
		private void processHandLightOn(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(PlayerDefine.MotionTag.HandLightOn);

			// LateEnter hides the right-hand weapon and shows the light object while the motion
			// plays; LateExit undoes both.
			param.LateEnter = (arg) =>
			{
				this.isHandLightOn = true;
				var weapon = this.EquipManager.equipWeaponRight;
				if(weapon != null)
				{
					weapon.disp(false);
				}

				if(this.HandLight != null)
				{
					this.HandLight.DrawSelf = true;
				}
			};

			param.Run = (arg) =>
			{
				const float FrameLightOn = 20.0f;
				// Frame 20 counts as the moment the light is on, so power can come on partway
				// through the motion rather than at its end.
				if(FrameLightOn <= this.getMotionFrame(arg.LayerIndex))
				{
					this.IsLightOnCompleted = true;
				}

				if(this.isMotionEnd(arg.LayerIndex))
				{
					// Once the motion finishes, the player returns to ReadyStart with a 10-frame
					// blend.
					this.requestMotion("ReadyStart", (uint)Settings.FsmLayer.Action, 0.0f, 10.0f, InterpolationMode.FrameMatch, InterpolationCurve.Smooth);
				}
			};

			param.LateExit = (arg) =>
			{
				this.isHandLightOn = false;
				var weapon = this.EquipManager.equipWeaponRight;
				if(weapon != null)
				{
					weapon.disp(true);
				}

				if(this.HandLight != null)
				{
					this.HandLight.DrawSelf = false;
				}

				// Marks completion even if the motion is cut off before frame 20, so the switch-on
				// gate cannot stay closed.
				this.IsLightOnCompleted = true;
			};
		}

		/// <summary>
		/// Startで必要なコンポーネントを集める
		/// </summary>
		private void gatherComponentsOnStart()
		{
			// The power controller and caustics generator are found under the camera object, so
			// they are looked up in doStart. With no camera both are null, and
			// controlHandLightPower then skips the power controller.
			var cameraObj = this.getCameraObject();
			if(cameraObj != null)
			{
				this.HandLightPowerController = Util.getComponentInChildren<HandLightPowerController>(cameraObj);
				this.CausticsGenerator = Util.getComponentInChildren<HandLightCausticsGenerator>(cameraObj);
			}
			else
			{
				this.HandLightPowerController = null;
				this.CausticsGenerator = null;
			}
		}

		private void gatherComponents()
		{
			this.EquipManager = this.GameObject.getComponent<EquipManager>();
		}

		private void releaseComponents()
		{
			this.EquipManager = null;
			this.HandLightPowerController = null;
			this.CausticsGenerator = null;
		}

		private GameObject getCameraObject()
		{
			var playerCamera = this.GameObject.getComponent<PlayerCamera>();
			if(playerCamera != null)
			{
				var camera = playerCamera.camera;
				if(camera != null)
				{
					return camera.GameObject;
				}
			}
			return null;
		}

		/// <summary>
		/// ハンドライトのPower制御
		/// </summary>
		private void controlHandLightPower()
		{
			var currentPower = this.EquipManager.IsLightOn;
			var nextPower = currentPower;

			// The baseline is lit exactly when inside at least one zone; the previous state is
			// discarded.
			nextPower = this.isInHandLightPowerOnZone;

			switch(this.ActionRequest)
			{
				case PowerActionRequest.ForceOn: { nextPower = true; } break;
				case PowerActionRequest.ForceOff: { nextPower = false; } break;
			}

			// 実際のゲームオブジェクトの状態を取得
			if(this.HandLight != null)
			{
				// Example: inside one zone, no request, light off and IsLightOnCompleted false.
				// The motion is requested and nextPower drops to false. Once the motion passes
				// frame 20 the flag is true, and the next update turns the light on. Without a
				// HandLight object, the light switches immediately.
				if(nextPower && !currentPower)
				{
					if(!this.isHandLightOn &&
					   !this.IsLightOnCompleted)
					{
						this.requestMotion("HandLightOn", (uint)Settings.FsmLayer.Action, 0.0f, 20.0f, InterpolationMode.FrameMatch, InterpolationCurve.Smooth);
					}
					nextPower = nextPower && this.IsLightOnCompleted;
				}
			}

			this.EquipManager.IsLightOn = nextPower;

			if(this.HandLightPowerController != null)
			{
				this.HandLightPowerController.Power = nextPower;
				// Sound plays only on a change, with one effect for on and another for off; with
				// no power controller, no sound plays.
				if(nextPower != currentPower)
				{
					if(nextPower) { this.callSE(1101413046u); }
					else          { this.callSE(3462984745u); }
				}
			}
		}

	}
}
