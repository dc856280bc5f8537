/*
 * Holds the editor settings for one actor's part in a game event: which object plays the motion,
 * which object its start pose is measured from, how position, rotation and camera are aligned,
 * display and damage options, and what to notify on cancel. A caller gets a Param from newParam,
 * fills it, and passes it to setupEventAction, which copies the runtime values and rearms the
 * cancel latch. Target and root objects are resolved lazily by their getters and cached in
 * TargetObjTemp and RootObjTemp; once non-null, they are not looked up again. calcStartPosRot
 * reads those caches directly, so rootObject, rootJoint or checkStartCoordValid must run first for
 * a configured root to take part.
 */
using System;
using via;
using via.attribute;

namespace app
{
	///<summary>ゲームイベント用動作</summary>
	[MenuCategory("Behavior/Ingame")]
	public class GameEventAction : DoomsBehavior
	{
		///<summary>親子づけ設定</summary>
		public enum ParentSettingOnEvent
		{
			///<summary>変更しない</summary>
			NoChange,
			///<summary>ルートオブジェクトに設定する</summary>
			RootObject,
			///<summary>クリア</summary>
			Clear,
		}

		///<summary>イベント後の親子づけ設定候補</summary>
		public enum ParentSettingAfterEvent
		{
			///<summary>変更しない</summary>
			NoChange,
			///<summary>イベント前に設定していた親に戻す</summary>
			RestoreBeforeEvent,
			///<summary>クリア</summary>
			Clear,
		}

		///<summary>位置合わせの遅延方法</summary>
		public enum InterpStartTypeEnum
		{
			/// <summary>
			/// Only matters when InterpStartSec is 0 or more; choosing DelayPosOnly is what makes
			/// isInterpDelayPosOnly true and so shows InterpRotationSec in the inspector.
			/// </summary>
			DelayPosAndRot,
			DelayPosOnly,
		}

		///<summary>開始位置指定方法</summary>
		public enum StartPosTypeEnum
		{
			///<summary>開始位置を点から指定する</summary>
			Point,
			///<summary>開始位置を線分から指定する(最近傍点が使われる)</summary>
			Line,
			///<summary>開始位置を向きのみから設定する(開始位置は現在位置基準になる)</summary>
			StartAngleOnly,
		}

		///<summary>押しアタリ優先モード</summary>
		public enum PressPriorityType
		{
			Default,
			SpecialFix,
		}

		///<summary>キャンセル動作のステート名情報</summary>
		public class CancelSetting
		{
			///<summary>キャンセル時に飛ばすステート名</summary>
			[Description("キャンセル時に飛ばすステート名")]
			public string StateNameOnCancel = "";
			///<summary>キャンセル時にトリガーする変数名</summary>
			[Description("キャンセル時にトリガーする変数名")]
			public string TriggerVariableNameOnCancel = "";
			///<summary>キャンセル時に通知するFSMがあるオブジェクト</summary>
			[DataMember]
			[Description("キャンセル時に通知するFSMがあるオブジェクト")]
			private via.GameObjectRef FsmObj = new via.GameObjectRef();
			///<summary>キャンセル時に立てるグローバルフラグ</summary>
			[GlobalUserDataId]
			[Description("キャンセル時に立てるグローバルフラグ")]
			public Guid SetGlobalFlagID = Guid.Empty;

			/// <summary>
			/// Cache for fsmObj, filled on the first read that finds a target; a null result is not
			/// cached, so the next read tries the reference again.
			/// </summary>
			private via.GameObject FsmObjInstance;

			public via.GameObject fsmObj
			{
				get
				{
					// An empty reference yields null, and notifyCancelCore then skips the state
					// change and trigger but still sets the global flag.
					if (FsmObj.IsEmpty) return null;
					if (FsmObjInstance == null)
					{
						FsmObjInstance = FsmObj.Target;
					}
					return FsmObjInstance;
				}
			}
		}

		///<summary>VR回りの設定</summary>
		public class VrSetting
		{
			///<summary>VRモード中、モーションを無効にするか</summary>
			[Description("VRモード中、モーションを無効にするか")]
			public bool PlayerMotionDisable = false;
			///<summary>VRモード中、ルートをダミーのプレイヤーにするか</summary>
			[Description("VRモード中、ルートをダミーのプレイヤーにするか")]
			public bool UseRootDummyPlayer = false;
			///<summary>VRモード中、カメラの回転補間を有効にするか</summary>
			[Description("VRモード中、カメラの回転補間を有効にするか")]
			public bool CameraRotInterpEnable = false;
			///<summary>角度をリセットしないイベントか</summary>
			[Description("角度をリセットしないイベントか")]
			public bool RotationResetDisable = false;
		}

		///<summary>初期化用のパラメータ</summary>
		public class Param
		{
			public DoomsBehavior owner { get; set; } = null;
			public via.Transform root { get; set; } = null;
			public bool isThinkOff { get; set; } = false;
			public string stateName { get; set; }
			public MotionManager.MotionParam motionParam { get; } = new MotionManager.MotionParam();
			public GameEventAction eventAction { get; private set; }

			/// <summary>
			/// The private constructor forces every Param to be bound to an action, normally
			/// through newParam.
			/// </summary>
			Param() { }
			public Param(GameEventAction eventAction)
			{
				this.eventAction = eventAction;
			}
		}

		///<summary>ターゲット選定の結果</summary>
		public enum TargetCheckResult
		{
			///<summary>有効なターゲットだった</summary>
			Valid,
			///<summary>ターゲット未指定</summary>
			NoSetting,
			///<summary>オブジェクトコンテナが指定されたが、存在しない</summary>
			NoExistContainer,
			///<summary>オブジェクトコンテナには存在するが登録されていない</summary>
			NoRegistContainer,
			///<summary>オブジェクトコンテナが指定されていないが、コンテナ内に登録されている</summary>
			RegistContainer,
			///<summary>ターゲットの名前は設定されているが見つからない</summary>
			NoStringExistName,
		}

		///<summary>開始からの応答制御用ハンドル</summary>
		public class Handle
		{
			/// <summary>
			/// The Handle subscribes to the action's private StartHandler and EndHandler and
			/// re-invokes its own public events with the same arguments.
			/// </summary>
			private GameEventAction Action;
			/// <summary>
			/// Starting with an empty delegate lets these events be invoked with no null check,
			/// even with no subscriber.
			/// </summary>
			public event Action<via.GameObject, MotionManager.TaskChangeArg> StartHandler = delegate { };
			public event Action<via.GameObject, bool> EndHandler = delegate { };

			public Handle(GameEventAction action)
			{
				Action = action;
				Action.StartHandler += onActionStart;
				Action.EndHandler += onActionEnd;
			}

			private void clear()
			{
				StartHandler = delegate { };
				EndHandler = delegate { };
			}

			private void onActionStart(via.GameObject target, MotionManager.TaskChangeArg arg)
			{
				StartHandler(target, arg);
			}

			private void onActionEnd(via.GameObject target, bool result)
			{
				EndHandler(target, result);
			}
		}

		///<summary>モーションジャックシステム</summary>
		private via.motion.MotionJackFsm MotionJackFsm;

		///<summary>対象オブジェクト</summary>
		private via.GameObject TargetObjTemp;
		///<summary>setup時にセットされた対象オブジェクト</summary>
		private via.GameObject SetTargetObj;

		/// <summary>
		/// Filled by updateRootObject; RootJoint stays null when RootJointName is empty.
		/// </summary>
		private via.GameObject RootObjTemp;
		private via.Joint RootJoint;

		///<summary>再生対象オブジェクト</summary>
		[Description("再生対象オブジェクト")]
		public via.GameObjectRef Target = new via.GameObjectRef();
		///<summary>再生対象オブジェクト</summary>
		[Description("再生対象オブジェクト")]
		public ObjectID TargetID = new ObjectID();
		///<summary>再生対象オブジェクトをOBJコンテナから指定</summary>
		[Description("再生対象オブジェクトをOBJコンテナから指定")]
		public ObjectManager.SelectableContainerObjectName TargetContainer = new ObjectManager.SelectableContainerObjectName();

		///<summary>再生時の基準となるオブジェクト(Warpによる移動や関節による移動を行うオブジェクト)</summary>
		[Description("再生時の基準とするオブジェクト")]
		public via.GameObjectRef RootObject = new via.GameObjectRef();
		///<summary>再生時の基準となるオブジェクト(Warpによる移動や関節による移動を行うオブジェクト)</summary>
		[Description("再生時の基準とするオブジェクト")]
		public ObjectID RootID = new ObjectID();
		///<summary>再生時の基準となるオブジェクト(Warpによる移動や関節による移動を行うオブジェクト)をOBJコンテナから指定</summary>
		[Description("再生時の基準とするオブジェクトをOBJコンテナから指定")]
		public ObjectManager.SelectableContainerObjectName RootContainer = new ObjectManager.SelectableContainerObjectName();

		///<summary>ルートオブジェクトの関節名</summary>
		[Description("ルートオブジェクトの関節指定")]
		[TextEnumSelector("JointNames")]
		public string RootJointName = "";

		/// <summary>
		/// When true, isSetRootObjectToParent and isClearParentOnEvent are both false whatever
		/// ParentOnEvent holds, and ParentOnEvent is hidden in the inspector.
		/// </summary>
		[Description("ルートオブジェクトへのコンスト")]
		public bool IsRootConst = false;

		/// <summary>
		/// Private but marked DataMember so it is still serialized and editable.
		/// </summary>
		[DataMember]
		[Description("イベント中の親子づけ設定")]
		[DynamicBrowsable("IsRootConst", false)]
		private ParentSettingOnEvent ParentOnEvent = ParentSettingOnEvent.NoChange;

		[Description("イベント後の親")]
		[EnumSelector("parentSettingCandidates")]
		public ParentSettingAfterEvent ParentAfterEvent = ParentSettingAfterEvent.NoChange;

		///<summary>位置合わせを行うまでの時間</summary>
		[Description("位置合わせを開始する時間(※0以上だと開始前の移動はしない。0未満で通常の位置合わせ)")]
		public float InterpStartSec = -1f;

		[Description("開始時にワープ(すぐセット)")]
		public bool IsStartWarp = false;

		[Description("開始時の位置合わせをしない(その場所から再生)")]
		public bool IsNoneStartPosSet = false;

		[Description("位置合わせの遅らせ方(位置と回転両方遅らせるか、位置だけ遅らせるか)")]
		[DynamicBrowsable("isInterpDelay", true)]
		public InterpStartTypeEnum InterpStartType = InterpStartTypeEnum.DelayPosAndRot;

		///<summary>位置合わせにかける時間(-1デフォルト)</summary>
		[Description("位置合わせにかける時間(0未満でデフォルト値)")]
		public float InterpolationSec = -1f;
		///<summary>回転合わせにかける時間(-1デフォルト)</summary>
		[DynamicBrowsable("isInterpDelayPosOnly", true)]
		[Description("回転合わせにかける時間(※InterpStartType=DelayPosOnlyの時のみ有効。0未満でデフォルト値)")]
		public float InterpRotationSec = -1f;

		///<summary>カメラを向き合わせる時間</summary>
		[Description("カメラの向き合わせにかける時間(0未満で自動調整)")]
		public float CameraInterpSec = -1f;
		///<summary>モーション再生開始から何秒後までにカメラの向き合わせを終わらせるか</summary>
		[Description("モーション再生開始何秒後までにカメラの向き合わせを終わらせるか(0未満で自動調整)")]
		public float CameraInterpEndSec = -1f;

		///<summary>開始座標指定方法</summary>
		[Description("開始位置の指定方法")]
		public StartPosTypeEnum StartPosType = StartPosTypeEnum.Point;
		///<summary>開始座標</summary>
		[Description("開始座標(RootObjからのオフセット)")]
		public via.vec3 StartPosition = via.vec3.Zero;
		///<summary>開始向き</summary>
		[Description("開始向き(RootObjからのオフセット)")]
		public via.vec3 StartAngle = via.vec3.Zero;
		///<summary>開始座標2</summary>
		[Description("開始座標2(RootObjからのオフセット)")]
		[DynamicBrowsable("isStartPosTypeLine", true)]
		public via.vec3 StartPosition2 = via.vec3.Zero;
		///<summary>開始時のステート名(変数の初期値や開始条件でなく)</summary>
		[Description("開始時のモーションステート")]
		public string StartMotionFsmState = "";

		///<summary>押しアタリモード</summary>
		[Description("押しアタリ優先")]
		public PressPriorityType PressPriority = PressPriorityType.SpecialFix;

		///<summary>地形アタリの補正を切るか？</summary>
		[Description("地形アタリの補正を切るか？")]
		public bool IsMovementAdjustOff = true;

		///<summary>表示するか？</summary>
		[Description("表示するか？")]
		public bool IsDisp = true;

		///<summary>表示する場合、表示を遅延するか？</summary>
		[Description("表示する場合、表示を遅延するか？")]
		[DynamicBrowsable("IsDisp", true)]
		public bool IsDelayDisp = false;

		///<summary>武器を表示するか？</summary>
		[Description("武器を表示するか？")]
		public bool IsDispWeapon = false;

		///<summary>ダメージが有効か？</summary>
		[Description("ダメージが有効か？")]
		public bool IsEnableDamage = false;

		///<summary>装備をイベント前の状態に戻すか？</summary>
		[Description("装備をイベント前の状態に戻すか？")]
		public bool IsEquipRestore = false;

		///<summary>LookAtを有効にするかどうか</summary>
		[Description("LookAtを有効にするかどうか")]
		public bool IsLookAtEnable = false;

		///<summary>終了時に表示を消すか？</summary>
		[Description("終了時に表示を消すか？")]
		public bool IsEndDispOff = false;

		///<summary>ユーザーキャンセル時の動作設定</summary>
		[Description("ユーザーキャンセル時の動作に関する設定")]
		public CancelSetting UserCancelSetting = new CancelSetting();

		///<summary>ダメージキャンセル時の動作設定</summary>
		[Description("ダメージキャンセル時の動作に関する設定")]
		public CancelSetting DamageCancelSetting = new CancelSetting();

		[Description("モーションが終わっても内部的にイベント状態を継続するか(汎用行動に戻さない)")]
		public bool IsContinueEventAction = false;

		///<summary>モーションの補間時間</summary>
		[Description("モーションの補間フレーム(-1:デフォルト20F)")]
		public float MotionInterpFrame = -1f;

		///<summary>VR設定用</summary>
		[Description("VRモード用設定")]
		public VrSetting VrSettingParam = new VrSetting();

		/// <summary>
		/// Supplies the choices for RootJointName's text selector; not serialized.
		/// </summary>
		[IgnoreDataMember]
		[Browsable(false)]
		public string[] JointNames = HumanJoint.Name.All;

		//親子づけ設定の候補
		[Browsable(false)]
		[IgnoreDataMember]
		public System.Collections.Generic.List<ParentSettingAfterEvent> parentSettingCandidates
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Private delegates that Handle instances attach to; starting empty so invoking them never
		/// needs a null check.
		/// </summary>
		private Action<via.GameObject, MotionManager.TaskChangeArg> StartHandler = delegate { };
		private Action<via.GameObject, bool> EndHandler = delegate { };

		/// <summary>
		/// One instance owned by this action; setupEventAction overwrites its fields and
		/// motionParam hands out this same object.
		/// </summary>
		private MotionManager.MotionParam MotionParam = new MotionManager.MotionParam();
		private via.Transform EventRoot;
		private GameEventSetting Setting;
		private string StateName;
		private GameEventActionController EventActionController;
		private DoomsBehavior Owner;
		/// <summary>
		/// Prefers the object given to setupEventAction; if that was null, every read falls back to
		/// resolving through setupTargetObj.
		/// </summary>
		public via.GameObject actionTargetObj
		{
			get
			{
				if (SetTargetObj != null)
				{
					return SetTargetObj;
				}
				return setupTargetObj;
			}
		}
		public bool isThinkOff { get; private set; } = false;

		/// <summary>
		/// In stereo VR with PlayerMotionDisable set, a target tagged Player is swapped for the HMD
		/// dummy player before being returned.
		/// </summary>
		public via.GameObject setupTargetObj
		{
			get
			{
				updateTarget();

				if (app.vr.VrManager.IsStereoModeWithInstanceCheck && VrSettingParam.PlayerMotionDisable)
				{
					updateVrModeTarget();
				}

				return TargetObjTemp;
			}
		}

		public via.GameObject rootObject
		{
			get
			{
				updateRootObject();
				return RootObjTemp;
			}
		}

		public via.Joint rootJoint
		{
			get
			{
				updateRootObject();
				return RootJoint;
			}
		}

		public via.motion.MotionJackFsm motionJackFsm { get { return MotionJackFsm; } }
		public MotionManager.MotionParam motionParam { get { return MotionParam; } }
		/// <summary>
		/// An empty StartMotionFsmState falls back to the state name passed in Param, so the
		/// configured value only overrides the caller's.
		/// </summary>
		public string motionFsmStartState { get { return (string.IsNullOrEmpty(StartMotionFsmState) ? StateName : StartMotionFsmState); } }
		public bool isMovementAdjustOff { get { return IsMovementAdjustOff; } }

		private bool IsHumanoidEnabled = false;

		[Browsable(false)]
		[IgnoreDataMember]
		public bool isStartPosTypeLine
		{
			get
			{
				return StartPosType == StartPosTypeEnum.Line;
			}
		}
		[Browsable(false)]
		[IgnoreDataMember]
		public bool isStartPosTypeStartAngleOnly
		{
			get
			{
				return StartPosType == StartPosTypeEnum.StartAngleOnly;
			}
		}

		[Browsable(false)]
		[IgnoreDataMember]
		public bool isInterpDelay { get { return InterpStartSec >= 0f; } }
		[Browsable(false)]
		[IgnoreDataMember]
		public bool isInterpDelayPosOnly { get { return isInterpDelay && InterpStartType == InterpStartTypeEnum.DelayPosOnly; } }

		public bool isHumanoidEnabled { get { return IsHumanoidEnabled; } }
		public bool isSetRootObjectToParent { get { return !IsRootConst && ParentOnEvent == ParentSettingOnEvent.RootObject; } }
		public bool isClearParentOnEvent { get { return !IsRootConst && ParentOnEvent == ParentSettingOnEvent.Clear; } }

		protected override void doAwake()
		{
			base.doAwake();
			// Searched up the parent chain and may be null; requestEvent and calcStartPosRot both
			// handle that case.
			Setting = Util.getComponentInParent<GameEventSetting>(GameObject);
			MotionJackFsm = GameObject.getComponent<via.motion.MotionJackFsm>();
		}

		public Param newParam()
		{
			return new Param(this);
		}

		public void setupEventAction(Param param)
		{
			// Resolves the configured target first, so SetTargetObj may be null if nothing could
			// be found.
			setupEventAction(setupTargetObj, param);
		}

		public void setupEventAction(via.GameObject targetObj, Param param)
		{
			Owner = param.owner;
			SetTargetObj = targetObj;
			EventRoot = param.root;
			isThinkOff = param.isThinkOff;
			StateName = param.stateName;
			MotionParam.StartFrame = param.motionParam.StartFrame;
			// A negative MotionInterpFrame defers to the caller; for example 10 overrides whatever
			// frame count Param carries.
			if (MotionInterpFrame < 0f)
			{
				MotionParam.InterpFrame = param.motionParam.InterpFrame;
			}
			else
			{
				MotionParam.InterpFrame = MotionInterpFrame;
			}
			MotionParam.InterpMode = param.motionParam.InterpMode;
			MotionParam.InterpCurve = param.motionParam.InterpCurve;

			if (targetObj != null)
			{
				targetObj.UpdateSelf = true;
			}

			// Rearms the cancel latch so each setup allows exactly one cancel notification.
			IsCanceled = false;
		}

		/// <summary>
		/// Returns null when there is no GameEventSetting or no GameEventManager above it; the
		/// current event name is passed along as the requester.
		/// </summary>
		public GameEventManager.Handle requestEvent(string name, via.Transform root)
		{
			if (Setting == null)
			{
				return null;
			}

			var manager = Util.getComponentInParent<GameEventManager>(Setting.GameObject);
			if (manager != null)
			{
				return manager.requestEventFromOtherEvent(name, root, Setting.eventName);
			}

			return null;
		}

		/// <summary>
		/// Tries the object reference, then the ObjectManager container lookup by TargetID, then
		/// GameManager.getCharacter with TargetID and TargetContainer. A candidate without
		/// EnemySpawnInfo is dropped unless it has a Motion, a MotionManager and at least one
		/// joint; a dropped candidate leaves the cache null so the next read retries. Enemy
		/// candidates skip these checks and get no controller or humanoid state.
		/// </summary>
		private void updateTarget()
		{
			if (TargetObjTemp != null) return;
			if (!Target.IsEmpty)
			{
				TargetObjTemp = Target.Target;
			}

			// Cleared on every uncached resolve so a controller from an earlier, rejected
			// candidate is not kept.
			EventActionController = null;

			if (TargetObjTemp == null)
			{
				TargetObjTemp = SingletonBehavior<ObjectManager>.Instance.findObjectWithContainer(TargetID);
			}
			if (TargetObjTemp == null)
			{
				GameManager.getCharacter(TargetID, TargetContainer, ref TargetObjTemp);
			}

			if (TargetObjTemp != null)
			{
				var enemy = TargetObjTemp.getComponent<EnemySpawnInfo>();

				if (enemy == null)
				{
					if (TargetObjTemp.getComponent<via.motion.Motion>() == null)
					{
						TargetObjTemp = null;
						return;
					}

					if (TargetObjTemp.getComponent<MotionManager>() == null)
					{
						TargetObjTemp = null;
						return;
					}

					if (TargetObjTemp.Transform.Joints.Length == 0)
					{
						TargetObjTemp = null;
						return;
					}

					// Getting or creating the controller and reading the humanoid state happen
					// under a lock on the target object.
					lock (TargetObjTemp)
					{
						EventActionController = TargetObjTemp.getSameComponent<GameEventActionController>();
						if (EventActionController == null)
						{
							EventActionController = TargetObjTemp.createComponent<GameEventActionController>();
						}

						var humanoid = TargetObjTemp.getComponent<Humanoid>();
						if (humanoid != null)
						{
							// Captured once when the target resolves and not refreshed later; with
							// no Humanoid the previous value is kept.
							IsHumanoidEnabled = humanoid.Enabled;
						}
					}
				}
			}
		}

		/// <summary>
		/// A set RootObject reference that resolves returns early, so the container lookups and the
		/// VR dummy swap are skipped on that path. Otherwise RootID is looked up in ObjectManager,
		/// then through GameManager.getCharacter with RootContainer. The joint is looked up after
		/// any VR swap, so it comes from the object actually used.
		/// </summary>
		private void updateRootObject()
		{
			if (RootObjTemp != null) return;

			if (!RootObject.IsEmpty)
			{
				RootObjTemp = RootObject.Target;
				if (RootObjTemp != null)
				{
					if (!string.IsNullOrEmpty(RootJointName))
					{
						RootJoint = RootObjTemp.Transform.getJointByName(RootJointName);
					}

					return;
				}
			}

			RootObjTemp = null;
			RootJoint = null;

			RootObjTemp = SingletonBehavior<ObjectManager>.Instance.findObjectWithContainer(RootID, true);
			if (RootObjTemp == null)
			{
				GameManager.getCharacter(RootID, RootContainer, ref RootObjTemp);
			}

			if (app.vr.VrManager.IsEnableVRWithInstanceCheck)
			{
				updateVrModeRoot();
			}

			if (RootObjTemp != null)
			{
				if (!string.IsNullOrEmpty(RootJointName))
				{
					RootJoint = RootObjTemp.Transform.getJointByName(RootJointName);
				}
			}
		}

		/// <summary>
		/// The parent transform is chosen by later checks overriding earlier ones: EventRoot only
		/// when the setting allows UseRootTransform, then the setting's root object, then the
		/// cached RootObjTemp.
		/// </summary>
		public void calcStartPosRot(vec3 currentPos, out vec3 startPos, out Quaternion startRot)
		{
			via.Transform parentTransform = null;
			if (EventRoot != null && Setting != null && Setting.UseRootTransform)
			{
				parentTransform = EventRoot;
			}
			if (Setting != null && Setting.rootObject != null)
			{
				parentTransform = Setting.rootObject.Transform;
			}
			if (RootObjTemp != null)
			{
				parentTransform = RootObjTemp.Transform;
			}

			vec3 rootPos = vec3.Zero;
			vec3 rootAngle = vec3.Zero;
			// The setting's base pose survives only when no parent transform was found; each
			// parent branch below overwrites it.
			if (Setting != null)
			{
				rootPos = Setting.BasePosition;
				rootAngle = Setting.BaseAngle;
			}
			if (parentTransform != null)
			{
				// When the root becomes the actor's parent, the start offsets are already local,
				// so the root frame is the identity.
				if (isSetRootObjectToParent)
				{
					rootPos = vec3.Zero;
					rootAngle = vec3.Zero;
				}
				else if (RootJoint == null)
				{
					rootPos = parentTransform.Position;
					rootAngle = MathEx.rad2deg(matrix.eulerAngleZXY(matrix.makeRotateQuaternion(parentTransform.Rotation)));
					// A PlayerCamera on the root replaces only the yaw, so the start direction
					// follows the camera heading while pitch and roll come from the body.
					var cameraController = parentTransform.GameObject.getComponent<PlayerCamera>();
					if (cameraController != null)
					{
						vec3 cameraAngle = MathEx.rad2deg(matrix.eulerAngleZXY(matrix.makeRotateQuaternion(cameraController.getCameraTransformRotation())));
						rootAngle.y = cameraAngle.y;
					}
				}
				else
				{
					rootPos = RootJoint.Position;
					rootAngle = MathEx.rad2deg(matrix.eulerAngleZXY(matrix.makeRotateQuaternion(RootJoint.Rotation)));
				}
			}
			// The parent pose goes through Euler degrees and back to a quaternion, and the frame
			// is built with unit scale.
			var parentMat = MathEx.makeMatrixTRS(rootPos, quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(rootAngle)), vec3.One);

			var targetStartPos = StartPosition;
			// Projects currentPos onto the world segment between the two start points and clamps
			// to the ends. For example, start1 (0,0,0), start2 (4,0,0), current (1,0,3): dot 1,
			// length 4, l 0.25, a quarter of the way along. A zero-length segment keeps
			// StartPosition.
			if (isStartPosTypeLine)
			{
				var start1 = MathEx.transform(StartPosition, parentMat);
				var start2 = MathEx.transform(StartPosition2, parentMat);
				var vector = start2 - start1;
				if (MathEx.lengthSq(vector) > 0f)
				{
					vector = MathEx.normalize(vector);
					var l = via.vector.dot(vector, currentPos - start1) / (float)Math.Sqrt(MathEx.lengthSq(start2 - start1));
					l = MathEx.clamp01(l);
					// Lerping the local offsets gives the same point as lerping the transformed
					// ones, because the parent transform is affine.
					targetStartPos = via.vector.lerp(StartPosition, StartPosition2, l);
				}
			}
			// The local start pose is combined with the parent frame below to give the world pose.
			var startAngleMat = MathEx.makeMatrixTRS(targetStartPos, quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(StartAngle)), vec3.One);

			// Angle-only mode keeps the actor where it is, and only the rotation comes from
			// StartAngle.
			if (isStartPosTypeStartAngleOnly)
			{
				startPos = currentPos;
			}
			else
			{
				startPos = MathEx.getPosition(startAngleMat * parentMat);
			}

			// Rotation always comes from the combined matrix, so angle-only mode still turns the
			// actor to StartAngle relative to the root.
			startRot = MathEx.getRotation(startAngleMat * parentMat);
		}

		/// <summary>
		/// Fails only when a root was configured by ID or container but could not be found; with no
		/// root configured the event's base pose is used, so it passes. Calling it also fills the
		/// root cache that calcStartPosRot reads.
		/// </summary>
		public bool checkStartCoordValid()
		{
			updateRootObject();

			if (RootObjTemp == null)
			{
				if (RootID.isValid || RootContainer.isValid)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Checks run in order and the first hit wins. A valid TargetID counts as Valid without
		/// confirming the object exists, and a registered container entry returns RegistContainer
		/// rather than Valid.
		/// </summary>
		public TargetCheckResult checkTargetValid()
		{
			if (!Target.IsEmpty && Target.Target != null)
			{
				return TargetCheckResult.Valid;
			}

			if (TargetID.isValid)
			{
				return TargetCheckResult.Valid;
			}

			if (TargetContainer.isValid)
			{
				if (SingletonBehavior<ObjectManager>.Instance.isExistContainer(TargetContainer.ContainerName))
				{
					if (SingletonBehavior<ObjectManager>.Instance.isRegistObjectInContainer(TargetContainer.ContainerName, TargetContainer.ObjectName))
					{
						return TargetCheckResult.RegistContainer;
					}
					return TargetCheckResult.NoRegistContainer;
				}
				else
				{
					return TargetCheckResult.NoExistContainer;
				}
			}

			return TargetCheckResult.NoSetting;
		}

		/// <summary>
		/// One latch shared by both cancel kinds: after a user cancel, a later damage cancel is
		/// ignored until setupEventAction rearms it.
		/// </summary>
		private bool IsCanceled = false;

		public void notifyUserCancel()
		{
			if (IsCanceled) return;
			IsCanceled = true;
			notifyCancelCore(UserCancelSetting);
		}

		public void notifyDamageCancel()
		{
			if (IsCanceled) return;
			IsCanceled = true;
			notifyCancelCore(DamageCancelSetting);
		}

		/// <summary>
		/// Three independent effects: a forced, non-immediate state change when a name is set,
		/// firing the named variable only if it exists and is a trigger, and raising the global
		/// flag for any non-empty Guid. The flag is raised even when no FSM object is set.
		/// </summary>
		private void notifyCancelCore(CancelSetting setting)
		{
			if (setting != null)
			{
				if (setting.fsmObj != null)
				{
					var cancelFsm = setting.fsmObj.getSameComponent<via.fsm.Fsm>();
					if (cancelFsm != null)
					{
						if (!string.IsNullOrWhiteSpace(setting.StateNameOnCancel))
						{
							via.fsm.SetStateInfo info = new via.fsm.SetStateInfo()
							{
								Name = setting.StateNameOnCancel
								,
								Immediate = false
								,
								ForceExecute = true
							};

							cancelFsm.setCurrentStateFullName(info);
						}

						var valueHub = cancelFsm.findUserVariable();
						if (valueHub != null)
						{
							var logVariable = valueHub.findVariable(setting.TriggerVariableNameOnCancel);
							if (logVariable != null)
							{
								if (logVariable.TypeKind == via.userdata.TypeKind.UvarTypeKind_Trigger)
								{
									logVariable.setTrigger();
								}
							}
						}
					}
				}

				if (setting.SetGlobalFlagID != Guid.Empty)
				{
					GameManager.setFsmGlobalBoolValueId(setting.SetGlobalFlagID, true);
				}
			}
		}


		/// <summary>
		/// Replaces a Player-tagged target with the HMD dummy player and gets or creates the
		/// controller on the dummy.
		/// </summary>
		private void updateVrModeTarget()
		{
			if (TargetObjTemp == null) return;

			if (TargetObjTemp.Tag == "Player")
			{
				lock (TargetObjTemp)
				{
					TargetObjTemp = app.vr.VrManager.Instance.HmdTrackingController.DummyPlayer;
					EventActionController = TargetObjTemp.getSameComponent<GameEventActionController>();
					if (EventActionController == null)
					{
						EventActionController = TargetObjTemp.createComponent<GameEventActionController>();
					}
				}
			}
		}

		/// <summary>
		/// Swaps the root for the HMD dummy player only when UseRootDummyPlayer is set and the
		/// found root is tagged Player.
		/// </summary>
		private void updateVrModeRoot()
		{
			if (!VrSettingParam.UseRootDummyPlayer) return;
			if (RootObjTemp == null) return;
			if (RootObjTemp.Tag != "Player") return;

			RootObjTemp = app.vr.VrManager.Instance.HmdTrackingController.DummyPlayer;
		}
	}
}
