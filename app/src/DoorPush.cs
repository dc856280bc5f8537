/*
 * Drives a push-open door as a state machine: a FsmStateTracker runs the Enter, Run and Exit
 * delegates registered by the process* methods, and each delegate turns the door joint about the
 * object's Y axis through TransformController. Collision callbacks (pushing, passed, existNear)
 * and setInteract fill per-frame flags and lists that the Run delegates read; update and
 * lateUpdate clear them, so they only hold recent contacts. The play* helpers copy angle, speed
 * and easing into Current* fields and then switch state, and the public request* methods set the
 * lock state under a lock before doing the same. While a MotionManager external task is set, every
 * state jumps to External and onMotionLayerUpdated blends the animated joint with the scripted
 * rotation. getDoorPushSaveData and setDoorPushSaveData move state to and from
 * DoorPushSaveDataClass, turning a saved State back into an InitialState.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using app.AI;
using app.Collision;
using app.Command;
using via;
using via.attribute;
using via.motion;
using via.physics;
using static via.curve;

namespace app
{
	/// <summary>
	/// Builds on Door: isLocked, base.lockDoor, base.unlockDoor and base.callSE come from the base
	/// class.
	/// </summary>
	[UpdateOrder(10)]
	[MenuCategory("Behavior/Props/Door/")]
	public class DoorPush : Door
	{
		/// <summary>
		/// Tag hashes, one per state, added to each handler's Hashes so the tracker routes a state
		/// to its delegates; they must stay in step with the names passed to playImmediately.
		/// </summary>
		private static class StateTag
		{
			public static readonly uint Closed = MotionDelegate.makeHash("Closed");

			public static readonly uint Locked = MotionDelegate.makeHash("Locked");

			public static readonly uint LittleOpen = MotionDelegate.makeHash("LittleOpen");

			public static readonly uint Push = MotionDelegate.makeHash("Push");

			public static readonly uint AutoOpen = MotionDelegate.makeHash("AutoOpen");

			public static readonly uint Opened = MotionDelegate.makeHash("Opened");

			public static readonly uint AutoClose = MotionDelegate.makeHash("AutoClose");

			public static readonly uint External = MotionDelegate.makeHash("External");
		}

		/// <summary>
		/// The play* methods pass these same names as string literals to playImmediately, so
		/// renaming a state means changing the literals as well as these constants and the tag
		/// hashes.
		/// </summary>
		private static class StateName
		{
			public const string Closed = "Closed";

			public const string Locked = "Locked";

			public const string LittleOpen = "LittleOpen";

			public const string Push = "Push";

			public const string AutoOpen = "AutoOpen";

			public const string Opened = "Opened";

			public const string AutoClose = "AutoClose";

			public const string External = "External";
		}

		/// <summary>
		/// Null-safe wrapper around the door joint: with no joint the getters return identity or
		/// zero values and the setter drops the write, so the state machine still runs but nothing
		/// moves.
		/// </summary>
		private class TransformController
		{
			public bool isValid => targetJoint != null;

			public Joint targetJoint { get; set; }

			public vec3 axisZ
			{
				get
				{
					if (targetJoint != null)
					{
						return targetJoint.AxisZ;
					}
					return vec3.AxisZ;
				}
			}

			public Quaternion localRotation
			{
				get
				{
					if (targetJoint != null)
					{
						return targetJoint.LocalRotation;
					}
					return Quaternion.Identity;
				}
				set
				{
					if (targetJoint != null)
					{
						targetJoint.LocalRotation = value;
					}
				}
			}

			public vec3 localEulerAngle
			{
				get
				{
					if (targetJoint != null)
					{
						return targetJoint.LocalEulerAngle;
					}
					return vec3.Zero;
				}
			}

			/// <summary>
			/// The joint's Euler Y in degrees; the normalized form below is what callers compare by
			/// sign, positive meaning opened toward the front.
			/// </summary>
			public float localEularAngleYDeg => math.rad2deg(localEulerAngle.y);

			public float normalizedLocalEularAngleYDeg => MathEx.normalizeDeg(localEularAngleYDeg);

			/// <summary>
			/// Counts as closed within 0.0001 degrees of zero.
			/// </summary>
			public bool isClosed => MathEx.approximate(normalizedLocalEularAngleYDeg, 0f, 0.0001f);

			/// <summary>
			/// LittleOpen and Push compare this with which side was interacted to choose between
			/// opening fully and closing.
			/// </summary>
			public bool isOpenedFront => 0f < normalizedLocalEularAngleYDeg;

			/// <summary>
			/// Both side tests return false when no joint is set, so with no joint a position is
			/// neither front nor back.
			/// </summary>
			public bool isFrontDeg(vec3 position, float rangeY = 180f)
			{
				return targetJoint != null && MathEx.isFrontDeg(targetJoint, position, rangeY);
			}

			public bool isBackDeg(vec3 position, float rangeY = 180f)
			{
				return targetJoint != null && MathEx.isBackDeg(targetJoint, position, rangeY);
			}
		}

		/// <summary>
		/// Editor-chosen start state, read once by switchInitialState; setDoorPushSaveData rewrites
		/// it from a saved State before the door starts.
		/// </summary>
		private enum InitialState
		{
			Unlock,
			Lock,
			LittleOpenFront,
			LittleOpenBack,
			OpenFront,
			OpenBack
		}

		/// <summary>
		/// Front and Back force IsOpenFront in the play* methods; Auto has no case there, so the
		/// current IsOpenFront is kept.
		/// </summary>
		public enum OpenSide
		{
			Front,
			Back,
			Auto
		}

		/// <summary>
		/// Written by each state's Enter delegate; External has no value here, so doorState keeps
		/// the last one while a motion task drives the door.
		/// </summary>
		public enum State
		{
			Closed,
			Locked,
			LittleOpen,
			Push,
			AutoOpen,
			Opened,
			AutoClose
		}

		/// <summary>
		/// Logical sound events; callSE maps each to a front or back sound id, and Unknown maps to
		/// id 0, which callSE skips.
		/// </summary>
		private enum SETriggerID
		{
			Unknown,
			Locked,
			CreakSlow,
			CreakStop,
			OpenKnob,
			OpenLock,
			OpenSlow,
			AutoCloseCreakShort,
			AutoCloseCreakLong,
			AutoClose,
			AutoCloseSoft
		}

		/// <summary>
		/// Snapshot filled by getDoorPushSaveData and applied by setDoorPushSaveData.
		/// </summary>
		[Serializable]
		public class DoorPushSaveDataClass : ICloneable
		{
			public Guid SaveGUID;

			public string FolderName = "";

			public bool IsUpdate = true;

			public bool IsDraw = true;

			public bool IsFixedUntilPlayerApproach = true;

			public State DoorState;

			public bool IsFront;

			public bool IsLock;

			public float MaxOpenAngle = 90f;

			public bool IsLittleOpenRotationSpeedOverride;

			public float OverrideLittleOpenRotationSpeed = 50f;

			public bool IsPushRotationSpeedOverride;

			public float OverridePushRotationSpeed = 120f;

			public bool IsAutoOpenRotationSpeedOverride;

			public float OverrideAutoOpenRotationSpeed = 50f;

			public bool IsLockedDoorShakableOverride;

			public bool OverrideLockedDoorShakable = true;

			public float CurrentLittleOpenAngle = 20f;

			public float CurrentMaxOpenAngle = 90f;

			public bool HasDoorBug;

			public List<int> DoorBugUseIdList = new List<int>();

			public float DoorBugHealth;

			/// <summary>
			/// MemberwiseClone is a shallow copy, so the clone and the original share the same
			/// DoorBugUseIdList instance.
			/// </summary>
			public DoorPushSaveDataClass Clone()
			{
				return (DoorPushSaveDataClass)MemberwiseClone();
			}

			object ICloneable.Clone()
			{
				return Clone();
			}
		}

		private const float OpenedThresholdAngleDiff = 10f;

		private const float ClosedThresholdAngleDiff = 10f;

		/// <summary>
		/// The same 0.2 second value appears as a literal in updateMotionBlendRate.
		/// </summary>
		private const float MotionBlendRateInterpolationSec = 0.2f;

		private const float DevelopDrawDistance = 10f;

		/// <summary>
		/// Match the initial values of the editor rotation speed fields below.
		/// </summary>
		private const float DefaultLittleOpenRotationSpeed = 50f;

		private const float DefaultPushRotationSpeed = 120f;

		private const float DefaultAutoOpenRotationSpeed = 50f;

		/// <summary>
		/// Joint name hash looked up in gatherComponents, first on this object and then on a mesh
		/// child, and in doStart to get the joint's index in Motion.
		/// </summary>
		private static readonly uint DoorJointNameHash = str.makeHash("_00");

		/// <summary>
		/// InteractDoor children sorted in gatherComponents by which side of the door joint they
		/// stand on; pushing only scans the list for the pusher's side.
		/// </summary>
		private List<InteractDoor> FrontInteractDoorList = new List<InteractDoor>();

		private List<InteractDoor> BackInteractDoorList = new List<InteractDoor>();

		private TransformController DoorTransformController = new TransformController();

		private Motion Motion;

		private MotionManager MotionManager;

		private FsmStateTracker FsmStateTracker;

		private InteractDoor[] InteractDoors;

		private DoubleDoors DoubleDoors;

		/// <summary>
		/// User passed to setInteract; externalChangeStateCore clears it, and passed() returns at
		/// once while it is null.
		/// </summary>
		private GameObject InteractUser;

		/// <summary>
		/// Wraps the child colliders found in doStart, skipping objects tagged AIMapEffectorDoor;
		/// layer 0 is switched as the terrain collider.
		/// </summary>
		private CollidersAccessor CollidersAccessor = new CollidersAccessor();

		[DisplayName("ドアの初期状態")]
		[DataMember]
		private InitialState DoorInitialState;

		/// <summary>
		/// The door opens to +MaxOpenAngle toward the front and -MaxOpenAngle toward the back; the
		/// slider keeps it between 0 and 179 degrees.
		/// </summary>
		[DataMember]
		[DisplayName("最大開放角（度）")]
		[Slider(0.0, 179.0)]
		private float MaxOpenAngle = 90f;

		[DataMember]
		[DisplayName("チョイ開けの角度（度）")]
		[Slider(0.0, 179.0)]
		private float LittleOpenAngle = 20f;

		[DataMember]
		[DisplayName("チョイ開けの回転速度（度/秒）")]
		private float LittleOpenRotationSpeed = 50f;

		[DataMember]
		[DisplayName("チョイ開けの開き方")]
		private EaseType LittleOpenEaseType = EaseType.InOutQuad;

		[DataMember]
		[DisplayName("押し開けの回転速度（度/秒）")]
		private float PushRotationSpeed = 120f;

		[DataMember]
		[DisplayName("自動開けの回転速度（度/秒）")]
		private float AutoOpenRotationSpeed = 50f;

		[DataMember]
		[DisplayName("自動開けの開き方")]
		private EaseType AutoOpenEaseType = EaseType.Linear;

		/// <summary>
		/// Current* fields hold the values for the state being played, copied by the play* helpers
		/// from editor fields or request* arguments; Enter and Run delegates read these, not the
		/// editor fields.
		/// </summary>
		[IgnoreDataMember]
		[ReadOnly(true)]
		[Description("現在のチョイ開けの角度（度）")]
		private float CurrentLittleOpenAngle = 20f;

		[IgnoreDataMember]
		[ReadOnly(true)]
		[Description("現在のチョイ開けの回転速度（度/秒）")]
		private float CurrentLittleOpenRotationSpeed = 50f;

		[IgnoreDataMember]
		[ReadOnly(true)]
		[Description("現在のチョイ開けのイージングタイプ")]
		private EaseType CurrentLittleOpenEaseType = EaseType.InOutQuad;

		[IgnoreDataMember]
		[ReadOnly(true)]
		[Description("現在の最大開放角（度）")]
		private float CurrentMaxOpenAngle = 90f;

		[IgnoreDataMember]
		[ReadOnly(true)]
		[Description("現在の自動開けの回転速度（度/秒）")]
		private float CurrentAutoOpenRotationSpeed = 50f;

		[IgnoreDataMember]
		[ReadOnly(true)]
		[Description("現在の自動開けのイージングタイプ")]
		private EaseType CurrentAutoOpenEaseType = EaseType.Linear;

		[DataMember]
		[DisplayName("自動閉じの回転速度（度/秒）")]
		private float AutoCloseRotationSpeed = 50f;

		[DataMember]
		[DisplayName("自動閉じの閉じ方")]
		private EaseType AutoCloseEaseType = EaseType.InOutQuad;

		[ReadOnly(true)]
		[IgnoreDataMember]
		[Description("現在の自動閉じの回転速度（度/秒）")]
		private float CurrentAutoCloseRotationSpeed = 50f;

		[ReadOnly(true)]
		[IgnoreDataMember]
		[Description("現在の自動閉じの閉じ方")]
		private EaseType CurrentAutoCloseEaseType = EaseType.InOutQuad;

		/// <summary>
		/// When false, neither Push nor Opened closes on its own; a manual close can still happen
		/// if IsManualClosable.
		/// </summary>
		[DataMember]
		[DisplayName("自動的に閉じるか")]
		private bool IsAutoClosable = true;

		/// <summary>
		/// When set, any valid push while in Push goes straight to AutoOpen instead of turning the
		/// door by hand.
		/// </summary>
		[DataMember]
		[DisplayName("押した時に自動的に開けきるか")]
		private bool AutoOpenByPush;

		/// <summary>
		/// Gates the closes that LittleOpen, Push and Opened start from an interaction on the side
		/// opposite the swing.
		/// </summary>
		[DataMember]
		[DisplayName("手動で閉じられるか")]
		private bool IsManualClosable = true;

		/// <summary>
		/// Seconds with nobody nearby before Opened or Push may close by themselves; zero lets them
		/// close on the first frame the neighborhood is empty.
		/// </summary>
		[DataMember]
		[DisplayName("自動的に閉じるまでの待ち時間")]
		private float AutoCloseWaitSec;

		/// <summary>
		/// Counted up in update while NeighborhoodList is empty and reset to zero whenever someone
		/// is near; it stops growing once it reaches AutoCloseWaitSec, possibly overshooting by one
		/// frame.
		/// </summary>
		private float AutoCloseWaitTimer;

		/// <summary>
		/// existNear drops colliders whose filter mask lacks the Player bit when this is set.
		/// </summary>
		[DataMember]
		[DisplayName("自動閉じの検知対象をプレイヤーのみにするか")]
		private bool IsAutoCloseTargetPlayerOnly;

		/// <summary>
		/// Set by pushing and cleared in lateUpdate; in Push the door only turns when exactly one
		/// of the two is set.
		/// </summary>
		[VolatileDataMember]
		[ReadOnly(true)]
		[DisplayName("前方から押されたか")]
		private bool IsPushedFront;

		[ReadOnly(true)]
		[DisplayName("後方から押されたか")]
		[VolatileDataMember]
		private bool IsPushedBack;

		[DataMember]
		[DisplayName("ドアを揺らせるか")]
		private bool LockedDoorShakable = true;

		/// <summary>
		/// Locked shakes the door by Amplitude * sin(2π t / Period) for Frequency * Period seconds;
		/// with the defaults that is two 0.14 s cycles, 0.28 s at ±0.3 degrees.
		/// </summary>
		[DataMember]
		[DisplayName("ドアの振動周期（秒）")]
		private float LockedDoorPeriod = 0.14f;

		[DataMember]
		[DisplayName("ドアの振幅（度）")]
		private float LockedDoorAmplitude = 0.3f;

		[DataMember]
		[DisplayName("ドアの振動数")]
		private uint LockedDoorFrequency = 2u;

		[DataMember]
		[DisplayName("内鍵を外すSEを使用するか")]
		private bool UseUnlockSE;

		/// <summary>
		/// Override pairs are set by setOverride*, cleared by clearOverride*, and saved and
		/// restored with the save data; the override value only applies while its flag is true.
		/// </summary>
		[VolatileDataMember]
		[ReadOnly(true)]
		[DisplayName("チョイ開けの回転速度を上書きするか")]
		private bool IsLittleOpenRotationSpeedOverride;

		[ReadOnly(true)]
		[VolatileDataMember]
		[DisplayName("上書き後のチョイ開けの回転速度（度/秒）")]
		[DynamicBrowsable("IsLittleOpenRotationSpeedOverride", true)]
		private float OverrideLittleOpenRotationSpeed = 50f;

		[ReadOnly(true)]
		[VolatileDataMember]
		[DisplayName("押し開けの回転速度を上書きするか")]
		private bool IsPushRotationSpeedOverride;

		[VolatileDataMember]
		[ReadOnly(true)]
		[DisplayName("上書き後の押し開けの回転速度（度/秒）")]
		[DynamicBrowsable("IsPushRotationSpeedOverride", true)]
		private float OverridePushRotationSpeed = 120f;

		[ReadOnly(true)]
		[DisplayName("自動開けの回転速度を上書きするか")]
		[VolatileDataMember]
		private bool IsAutoOpenRotationSpeedOverride;

		[DynamicBrowsable("IsAutoOpenRotationSpeedOverride", true)]
		[ReadOnly(true)]
		[VolatileDataMember]
		[DisplayName("上書き後の自動開けの回転速度（度/秒）")]
		private float OverrideAutoOpenRotationSpeed = 50f;

		[VolatileDataMember]
		[ReadOnly(true)]
		[DisplayName("ドアを揺らせるかを上書きするか")]
		private bool IsLockedDoorShakableOverride;

		[DynamicBrowsable("IsLockedDoorShakableOverride", true)]
		[DisplayName("上書き後にドアを揺らせるか")]
		[ReadOnly(true)]
		[VolatileDataMember]
		private bool OverrideLockedDoorShakable = true;

		/// <summary>
		/// Set when the player's interaction starts a little open or a close; LittleOpen and
		/// AutoClose Enter read it for telemetry and achievement counts, and lateUpdate clears it.
		/// </summary>
		private bool IsControledByPlayer;

		/// <summary>
		/// Side the door swings toward: true means positive angles. Set from the user's position in
		/// setInteract and by Front or Back in the play* methods.
		/// </summary>
		private bool IsOpenFront;

		/// <summary>
		/// One-frame interaction flags set by setInteract and cleared at the start of update; both
		/// false or both true count as no interaction.
		/// </summary>
		private bool IsInteractedFront;

		private bool IsInteractedBack;

		/// <summary>
		/// One-shot mutes: the next AutoOpen or AutoClose Enter reads its flag and then resets it
		/// to false.
		/// </summary>
		private bool IsAutoOpenSEMute;

		private bool IsAutoCloseSEMute;

		/// <summary>
		/// Drives the 0 to 1 blend between the scripted and animated joint rotation; see
		/// updateMotionBlendRate.
		/// </summary>
		private float MotionBlendRateInterpolationTimer;

		private float MotionBlendRate;

		private int DoorMotionJointIndex;

		/// <summary>
		/// Set by passed() once the user reaches the other side; Push then opens fully. Entering
		/// Push or Opened clears it.
		/// </summary>
		private bool _IsPassDoor;

		/// <summary>
		/// Effector whose object is named AIMapEffectorDoor carries the Door attributes; any other
		/// effector found is treated as the door body and only switched on while Opened.
		/// </summary>
		private AIMapEffectorController AIMapEffectorForDoor;

		private AIMapEffectorController AIMapEffectorForDoorBody;

		/// <summary>
		/// Becomes true in switchInitialState; until then getDoorPushSaveData reports the state
		/// from DoorInitialState.
		/// </summary>
		private bool IsInitializedDoorState;

		/// <summary>
		/// While true, Push ignores pushes and auto close and Opened does not auto close. Cleared
		/// when the player pushes or passes and by Closed and AutoClose; every play* call
		/// overwrites it with its doFix argument.
		/// </summary>
		private bool IsFixedUntilPlayerApproach = true;

		/// <summary>
		/// Serializes the public request* methods against each other; the state delegates change
		/// state without taking it.
		/// </summary>
		private object RequestLockObject = new object();

		/// <summary>
		/// Filled under a lock by pushing and cleared in lateUpdate, so isPushing reflects only the
		/// contacts reported since the last lateUpdate.
		/// </summary>
		[VolatileDataMember]
		[ReadOnly(true)]
		[DisplayName("押している人のリスト")]
		private List<GameObject> PusherList = new List<GameObject>();

		[DisplayName("近くにいる人のリスト")]
		[ReadOnly(true)]
		[VolatileDataMember]
		private List<GameObject> NeighborhoodList = new List<GameObject>();

		/// <summary>
		/// Created in doAwake, its update and draw flags refreshed in lateUpdate, and the rest
		/// filled by getDoorPushSaveData.
		/// </summary>
		public DoorPushSaveDataClass DoorPushSaveData;

		[InstanceGuid]
		[Description("セーブGUID")]
		public Guid SaveGUID;

		public State doorState { get; private set; }

		public float lockedDoorPeriod
		{
			get
			{
				return LockedDoorPeriod;
			}
			set
			{
				LockedDoorPeriod = value;
			}
		}

		public float lockedDoorAmplitude
		{
			get
			{
				return LockedDoorAmplitude;
			}
			set
			{
				LockedDoorAmplitude = value;
			}
		}

		public uint lockedDoorFrequency
		{
			get
			{
				return LockedDoorFrequency;
			}
			set
			{
				LockedDoorFrequency = value;
			}
		}

		public bool isAutoCloseTargetPlayerOnly => IsAutoCloseTargetPlayerOnly;

		/// <summary>
		/// Absolute value, so the side is lost: -35 and 35 both read as 35.
		/// </summary>
		public float currentAngle => math.abs(DoorTransformController.localEularAngleYDeg);

		private bool isPushing => 0 < PusherList.Count;

		private bool isInNeighborhood => 0 < NeighborhoodList.Count;

		/// <summary>
		/// Copies the editor angles into the Current* fields before any state plays, gathers
		/// components, then creates the save data and registers with SaveDataManager and
		/// ObjectManager.
		/// </summary>
		protected override void doAwake()
		{
			base.doAwake();
			CurrentLittleOpenAngle = LittleOpenAngle;
			CurrentMaxOpenAngle = MaxOpenAngle;
			gatherComponents();
			DoorPushSaveData = new DoorPushSaveDataClass();
			if (GameObject.Folder != null)
			{
				DoorPushSaveData.FolderName = GameObject.Folder.Path;
			}
			SingletonBehavior<SaveDataManager>.Instance.setSaveDataDoorPush(this);
			DoorPushSaveData.IsUpdate = GameManager.getUpdateSelf(GameObject);
			DoorPushSaveData.IsDraw = GameObject.DrawSelf;
			SingletonBehavior<ObjectManager>.Instance.addBehaviorList(ObjectManager.ListType.DoorPush, this);
		}

		/// <summary>
		/// The joint index is read before subscribing to LayerUpdatedEvent so onMotionLayerUpdated
		/// uses the right joint; onFsmStarted runs last, once the tracker and effectors are known.
		/// </summary>
		protected override void doStart()
		{
			base.doStart();
			// Collects child objects with Colliders, excluding the one tagged AIMapEffectorDoor so
			// its colliders are not switched with the terrain layer.
			CollidersAccessor.initialize(Util.findChildRecursively(GameObject, (GameObject go) => go.Tag != "AIMapEffectorDoor" && go.getComponent<Colliders>() != null));
			if (Motion != null)
			{
				DoorMotionJointIndex = Motion.getJointIndexByNameHash(DoorJointNameHash);
				Motion.LayerUpdatedEvent += onMotionLayerUpdated;
			}
			if (MotionManager != null)
			{
				MotionManager.addOwnerTaskStarted(onOwnerTaskStarted);
				MotionManager.addOwnerNextTaskSetuped(onOwnerNextTaskSetuped);
			}
			onFsmStarted();
		}

		/// <summary>
		/// Flags set by setInteract stay visible until the next update clears them.
		/// </summary>
		public override void update()
		{
			base.update();
			IsInteractedFront = false;
			IsInteractedBack = false;
			// Example: with AutoCloseWaitSec 2, two seconds with nobody nearby let Opened or Push
			// auto close; anyone entering resets the wait.
			if (isInNeighborhood)
			{
				AutoCloseWaitTimer = 0f;
			}
			else if (AutoCloseWaitTimer < AutoCloseWaitSec)
			{
				AutoCloseWaitTimer += Application.ElapsedSecond;
			}
		}

		/// <summary>
		/// Clears the per-frame contacts, so collision callbacks must report pushes and neighbors
		/// every frame for them to keep effect.
		/// </summary>
		public override void lateUpdate()
		{
			base.lateUpdate();
			DoorPushSaveData.IsUpdate = GameManager.getUpdateSelf(GameObject);
			DoorPushSaveData.IsDraw = GameObject.DrawSelf;
			PusherList.Clear();
			IsPushedFront = false;
			IsPushedBack = false;
			NeighborhoodList.Clear();
			IsControledByPlayer = false;
		}

		public virtual void setActiveMessage()
		{
			DoorPushSaveData.IsUpdate = GameObject.UpdateSelf;
			DoorPushSaveData.IsDraw = GameObject.DrawSelf;
		}

		protected override void doEditUpdate()
		{
			base.doEditUpdate();
		}

		/// <summary>
		/// Undoes the subscriptions made in doStart before releaseComponents drops the references.
		/// </summary>
		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			if (SingletonBehavior<SaveDataManager>.Instance != null)
			{
				SingletonBehavior<SaveDataManager>.Instance.getSaveDataDoorPush(this);
			}
			if (Motion != null)
			{
				Motion.LayerUpdatedEvent -= onMotionLayerUpdated;
			}
			if (MotionManager != null)
			{
				MotionManager.removeOwnerTaskStarted(onOwnerTaskStarted);
				MotionManager.removeOwnerNextTaskSetuped(onOwnerNextTaskSetuped);
			}
			releaseComponents();
			if (SingletonBehavior<ObjectManager>.Instance != null)
			{
				SingletonBehavior<ObjectManager>.Instance.delBehaviorList(ObjectManager.ListType.DoorPush, this);
			}
		}

		/// <summary>
		/// Closed's Enter picks Locked for doorState because the lock is applied first; the shaking
		/// Locked state is not played here.
		/// </summary>
		public override void lockDoor()
		{
			lockDoorCore();
			closeDoorCore();
		}

		public override void unlockDoor()
		{
			unlockDoorCore();
			closeDoorCore();
		}

		/// <summary>
		/// doLock picks between locking and unlocking; either way the door snaps to Closed.
		/// </summary>
		public void requestClosed(bool doLock)
		{
			lock (RequestLockObject)
			{
				if (doLock)
				{
					lockDoor();
				}
				else
				{
					unlockDoor();
				}
			}
		}

		/// <summary>
		/// Each request unlocks first, then plays its state with the given values; doFix becomes
		/// IsFixedUntilPlayerApproach.
		/// </summary>
		public void requestLittleOpen(OpenSide side, float angle, float speed, EaseType type, bool doFix = false)
		{
			lock (RequestLockObject)
			{
				unlockDoorCore();
				playLittleOpen(side, angle, speed, type, doFix);
			}
		}

		public void requestPush(OpenSide side, float angle, bool doFix = false)
		{
			lock (RequestLockObject)
			{
				unlockDoorCore();
				playPush(side, angle, doFix);
			}
		}

		/// <summary>
		/// Uses the editor angle, speed and easing; the speed override is not consulted on this
		/// path.
		/// </summary>
		public void requestAutoOpen(OpenSide side)
		{
			requestAutoOpen(side, MaxOpenAngle, AutoOpenRotationSpeed, AutoOpenEaseType);
		}

		public void requestAutoOpen(OpenSide side, float angle, float speed, EaseType type, bool doFix = false, bool doMute = false)
		{
			lock (RequestLockObject)
			{
				unlockDoorCore();
				playAutoOpen(side, angle, speed, type, doFix, doMute);
			}
		}

		public void requestOpened(OpenSide side, float angle, bool doFix = false)
		{
			lock (RequestLockObject)
			{
				unlockDoorCore();
				playOpened(side, angle, doFix);
			}
		}

		/// <summary>
		/// Lock state is set before playing AutoClose so that Closed's Enter, reached at the end,
		/// picks Locked or Closed correctly.
		/// </summary>
		public void requestAutoClose(float speed, EaseType type, bool doLock, bool doMute)
		{
			lock (RequestLockObject)
			{
				if (doLock)
				{
					lockDoorCore();
				}
				else
				{
					unlockDoorCore();
				}
				playAutoClose(speed, type, doMute);
			}
		}

		/// <summary>
		/// Only the little open started by setInteract, through playLittleOpen(), uses this
		/// override.
		/// </summary>
		public void setOverrideLittleOpenRotationSpeed(float speed)
		{
			IsLittleOpenRotationSpeedOverride = true;
			OverrideLittleOpenRotationSpeed = speed;
		}

		public void clearOverrideLittleOpenRotationSpeed()
		{
			IsLittleOpenRotationSpeedOverride = false;
		}

		/// <summary>
		/// Read each frame by Push's Run, so a change takes effect while the door is being pushed.
		/// </summary>
		public void setOverridePushRotationSpeed(float speed)
		{
			IsPushRotationSpeedOverride = true;
			OverridePushRotationSpeed = speed;
		}

		public void clearOverridePushRotationSpeed()
		{
			IsPushRotationSpeedOverride = false;
		}

		public void setOverrideAutoOpenRotationSpeed(float speed)
		{
			IsAutoOpenRotationSpeedOverride = true;
			OverrideAutoOpenRotationSpeed = speed;
		}

		public void clearOverrideAutoOpenRotationSpeed()
		{
			IsAutoOpenRotationSpeedOverride = false;
		}

		/// <summary>
		/// Overrides LockedDoorShakable in setInteract while the override flag is set.
		/// </summary>
		public void setOverrideLockedDoorShakable(bool isShakable)
		{
			IsLockedDoorShakableOverride = true;
			OverrideLockedDoorShakable = isShakable;
		}

		public void clearOverrideLockedDoorShakable()
		{
			IsLockedDoorShakableOverride = false;
		}

		/// <summary>
		/// Entry point for a user interaction. Chooses the swing side from the user's position,
		/// sets a one-frame interaction flag, and from Closed or Locked either starts a little open
		/// or shakes a locked door.
		/// </summary>
		public virtual void setInteract(GameObject userObject, bool isShakable, bool isDoubleDoors = false)
		{
			InteractUser = userObject;
			// The swing side follows which side of the joint the user stands on.
			IsOpenFront = DoorTransformController.isFrontDeg(userObject.Transform.Position, 180f);
			bool isBackward = false;
			if (userObject != null)
			{
				CommandUpdater commandUpdater = userObject.getComponent<CommandUpdater>();
				if (commandUpdater != null && commandUpdater.isRequested(CommonID.Walk))
				{
					// A stick direction of 135 degrees or more either way counts as pulling
					// backward: -150 is backward, 100 is not.
					float stickDirectionLocal = commandUpdater.getStickDirectionLocal(CommonID.Walk);
					if (135f <= math.abs(stickDirectionLocal))
					{
						isBackward = true;
					}
				}
			}
			// For double doors only the closed case reacts and no interaction flag is set, so open
			// states ignore this call.
			if (isDoubleDoors)
			{
				switch (doorState)
				{
				case State.Closed:
				case State.Locked:
					if (isLocked)
					{
						FsmStateTracker.playImmediately("Locked");
					}
					else
					{
						playLittleOpen();
					}
					break;
				}
				return;
			}
			// Example: user in front (IsOpenFront true) walking forward (isBackward false) sets
			// IsInteractedFront; the same user pulling back sets IsInteractedBack, which
			// LittleOpen, Push and Opened treat as a request to close.
			if (IsOpenFront == isBackward)
			{
				IsInteractedBack = true;
			}
			else
			{
				IsInteractedFront = true;
			}
			switch (doorState)
			{
			case State.Closed:
			case State.Locked:
				if (!isLocked)
				{
					IsControledByPlayer = true;
					playLittleOpen();
					// With little-open sync the partner door is told of the same interaction.
					if (DoubleDoors != null && DoubleDoors.isLittleOpenSync)
					{
						DoubleDoors.notifyInteract(this, userObject);
					}
				}
				else if (IsLockedDoorShakableOverride ? OverrideLockedDoorShakable : LockedDoorShakable)
				{
					if (isShakable)
					{
						FsmStateTracker.playImmediately("Locked");
						if (DoubleDoors != null)
						{
							DoubleDoors.notifyInteract(this, userObject);
						}
					}
				}
				break;
			}
		}

		/// <summary>
		/// Collision callback for the pushing volume. Only objects with PlayerMovement and move
		/// input count; the push flags and list feed Push's Run, and while closed a push close to
		/// square on starts an interaction.
		/// </summary>
		public void pushing(CollisionInfo collisionInfo)
		{
			GameObject gameObject = collisionInfo.CollidableB.GameObject;
			PlayerMovement movement = gameObject.getComponent<PlayerMovement>();
			if (movement == null || !movement.isMoveInput)
			{
				return;
			}
			vec3 position = gameObject.Transform.Position;
			bool isFront = DoorTransformController.isFrontDeg(position, 180f);
			float inputMoveAngle = movement.inputMoveAngle;
			// From the front the push direction is -axisZ, from the back +axisZ; angleDiff is the
			// gap between the move input and that direction.
			float pushAngle = MathEx.xzAngleDeg(isFront ? (-DoorTransformController.axisZ) : DoorTransformController.axisZ);
			float angleDiff = math.abs(MathEx.diffAngleDeg(inputMoveAngle, pushAngle));
			// Input more than 80 degrees off the push direction is ignored; for example 60 degrees
			// sets the push flag but does not start an interaction, which needs 45 or less.
			if (80f < angleDiff)
			{
				return;
			}
			lock (PusherList)
			{
				PusherList.Add(gameObject);
			}
			if (isFront)
			{
				IsPushedFront = true;
			}
			else
			{
				IsPushedBack = true;
			}
			if (gameObject.Tag == "Player")
			{
				IsFixedUntilPlayerApproach = false;
			}
			if (doorState == State.Closed || doorState == State.Locked)
			{
				if (angleDiff <= 45f)
				{
					if (isFront)
					{
						// Hands the push to the first interactable InteractDoor on the pusher's
						// side and stops there.
						foreach (InteractDoor frontInteractDoor in FrontInteractDoorList)
						{
							if (isInteractable(frontInteractDoor))
							{
								frontInteractDoor.setInteractByPush(gameObject);
								break;
							}
						}
					}
					else
					{
						foreach (InteractDoor backInteractDoor in BackInteractDoorList)
						{
							if (isInteractable(backInteractDoor))
							{
								backInteractDoor.setInteractByPush(gameObject);
								break;
							}
						}
					}
				}
			}
			else if (doorState == State.Push && AutoOpenByPush)
			{
				playAutoOpen(OpenSide.Auto);
			}
		}

		/// <summary>
		/// Pass-through callback: when the stored user is now on the other side of the door object
		/// from the side the door swung toward, the door is marked as passed and released from its
		/// fixed hold.
		/// </summary>
		public void passed(CollisionInfo collisionInfo)
		{
			if (InteractUser == null || InteractUser.getComponent<PlayerMovement>() == null)
			{
				return;
			}
			bool isFront = MathEx.isFrontDeg(GameObject.Transform, InteractUser.Transform.Position, 180f);
			if (isFront != IsOpenFront)
			{
				_IsPassDoor = true;
				IsFixedUntilPlayerApproach = false;
			}
		}

		/// <summary>
		/// Neighborhood callback; every reported collider counts unless IsAutoCloseTargetPlayerOnly
		/// limits it to the Player mask bit.
		/// </summary>
		public void existNear(CollisionInfo collisionInfo)
		{
			Collidable collidableB = collisionInfo.CollidableB;
			if (IsAutoCloseTargetPlayerOnly && (collidableB.FilterInfo.MaskBits & CollisionSystem.MaskBits.Player) == 0)
			{
				return;
			}
			lock (NeighborhoodList)
			{
				NeighborhoodList.Add(collidableB.GameObject);
			}
		}

		/// <summary>
		/// True when the target is on the same side of the door object as the side the door is
		/// currently opened toward.
		/// </summary>
		public bool isOpenTargetDirection(vec3 targetPosition)
		{
			return MathEx.isFrontDeg(GameObject.Transform, targetPosition, 180f) == DoorTransformController.isOpenedFront;
		}

		/// <summary>
		/// Each process* method captures locals in its delegates, so they persist across Enter and
		/// Run for that state. Closed snaps the joint to 0, enables the terrain collider and
		/// interaction, and sets the DoorClosed attribute; Exit reverses these.
		/// </summary>
		private void processClosed(FsmStateTracker.TagHandler handler)
		{
			handler.Hashes.Add(StateTag.Closed);
			handler.Enter = delegate
			{
				doorState = (isLocked ? State.Locked : State.Closed);
				setActiveInteract(active: true);
				DoorTransformController.localRotation = makeRotationAxisYDeg(0f);
				setEnableTerrainCollider(flag: true);
				if (AIMapEffectorForDoor != null)
				{
					AIMapEffectorForDoor.setAttribute("DoorClosed", true, true);
				}
			};
			handler.Run = delegate
			{
				if (isMotionJack())
				{
					FsmStateTracker.playImmediately("External");
				}
			};
			handler.Exit = delegate
			{
				setActiveInteract(active: false);
				setEnableTerrainCollider(flag: false);
				if (AIMapEffectorForDoor != null)
				{
					AIMapEffectorForDoor.setAttribute("DoorClosed", false, true);
				}
			};
		}

		/// <summary>
		/// Locked shakes the door (routine 0), waits 0.5 s (routine 1), then returns to Closed; the
		/// terrain collider stays on throughout.
		/// </summary>
		private void processLocked(FsmStateTracker.TagHandler handler)
		{
			float shakeSpeed = 0f;
			TinyTimer elapsedTimer = new TinyTimer();
			int routineNo = 0;
			handler.Hashes.Add(StateTag.Locked);
			handler.Enter = delegate
			{
				callSE(SETriggerID.Locked);
				setEnableTerrainCollider(flag: true);
				// Angular speed of the shake: a 0.14 s period gives about 44.9 rad/s; a period of
				// zero or less gives 0, so the door does not move.
				shakeSpeed = ((0f < LockedDoorPeriod) ? ((float)Math.PI * 2f / LockedDoorPeriod) : 0f);
				elapsedTimer.set(LockedDoorFrequency * LockedDoorPeriod, false);
				routineNo = 0;
			};
			handler.Run = delegate
			{
				if (isMotionJack())
				{
					FsmStateTracker.playImmediately("External");
				}
				else
				{
					elapsedTimer.update();
					switch (routineNo)
					{
					case 0:
					{
						// The timer's timerSec is used as t in the sine, so the offset starts at
						// zero.
						float angle = LockedDoorAmplitude * math.sinf(elapsedTimer.timerSec * shakeSpeed);
						DoorTransformController.localRotation = makeRotationAxisYDeg(angle);
						if (elapsedTimer.isOver)
						{
							elapsedTimer.set(0.5f, false);
							routineNo++;
						}
						break;
					}
					case 1:
						if (elapsedTimer.isOver)
						{
							playClosed();
						}
						break;
					}
				}
			};
			handler.Exit = delegate
			{
				setEnableTerrainCollider(flag: false);
			};
		}

		/// <summary>
		/// LittleOpen eases from 0 to ±CurrentLittleOpenAngle, then hands over to Push, or opens or
		/// closes at once on a one-sided interaction.
		/// </summary>
		private void processLittleOpen(FsmStateTracker.TagHandler handler)
		{
			float startAngle = 0f;
			float endAngle = 0f;
			float interpolationSec = 0f;
			float elapsedTimer = 0f;
			handler.Hashes.Add(StateTag.LittleOpen);
			handler.Enter = delegate
			{
				doorState = State.LittleOpen;
				setActiveInteract(active: true);
				setEnableTerrainCollider(flag: false);
				callSE(SETriggerID.OpenKnob);
				callSE(SETriggerID.OpenSlow);
				if (IsControledByPlayer && SingletonBehavior<Telemetry>.Instance != null)
				{
					SingletonBehavior<Telemetry>.Instance.addCountOthers(Telemetry.OtherCountType.CountOfOpenDoors);
				}
				startAngle = 0f;
				endAngle = (IsOpenFront ? CurrentLittleOpenAngle : (0f - CurrentLittleOpenAngle));
				// Duration is angle over speed: 20 degrees at 50 degrees per second takes 0.4 s. A
				// speed of zero gives 0 s, so the first Run reaches ratio 1 and goes to Push.
				interpolationSec = ((0f < CurrentLittleOpenRotationSpeed) ? Math.Abs(MathEx.diffAngleDeg(startAngle, endAngle) / CurrentLittleOpenRotationSpeed) : 0f);
				elapsedTimer = 0f;
			};
			handler.Run = delegate
			{
				if (isMotionJack())
				{
					FsmStateTracker.playImmediately("External");
				}
				else
				{
					// Exactly one side interacted: the side matching the swing opens fully, the
					// other closes if manual closing is allowed.
					if (IsInteractedFront != IsInteractedBack)
					{
						if (IsInteractedFront == DoorTransformController.isOpenedFront)
						{
							playAutoOpen();
						}
						else if (IsManualClosable)
						{
							IsControledByPlayer = true;
							playAutoClose();
						}
					}
					else
					{
						elapsedTimer += Application.ElapsedSecond;
						float ratio = math.clamp((0f < interpolationSec) ? (elapsedTimer / interpolationSec) : 1f, 0f, 1f);
						float angle = ease(CurrentLittleOpenEaseType, startAngle, endAngle, ratio);
						DoorTransformController.localRotation = makeRotationAxisYDeg(angle);
						if (1f <= ratio)
						{
							// Push's Enter sets the same angle, so the hand-over does not jump.
							playPush();
						}
					}
				}
			};
			handler.Exit = delegate
			{
				setActiveInteract(active: false);
			};
		}

		/// <summary>
		/// Push lets pushers turn the door by hand. targetAngle integrates the push speed,
		/// nextAngle follows it smoothly, and reaching ±MaxOpenAngle opens fully while returning to
		/// 0 closes.
		/// </summary>
		private void processPush(FsmStateTracker.TagHandler handler)
		{
			bool _IsMoveSeEnable = false;
			float pushMoveSETimer = 0f;
			float targetAngle = 0f;
			PlayerUtil.FollowingValue nextAngle = new PlayerUtil.FollowingValue();
			handler.Hashes.Add(StateTag.Push);
			handler.Enter = delegate
			{
				doorState = State.Push;
				setActiveInteract(active: true);
				setEnableTerrainCollider(flag: false);
				float angle = (IsOpenFront ? CurrentLittleOpenAngle : (0f - CurrentLittleOpenAngle));
				DoorTransformController.localRotation = makeRotationAxisYDeg(angle);
				_IsMoveSeEnable = false;
				pushMoveSETimer = 0f;
				_IsPassDoor = false;
				targetAngle = angle;
				nextAngle.setup(angle, 0f, targetAngle);
			};
			handler.Run = delegate
			{
				if (isMotionJack())
				{
					FsmStateTracker.playImmediately("External");
				}
				else if (IsInteractedFront != IsInteractedBack)
				{
					if (IsInteractedFront == DoorTransformController.isOpenedFront)
					{
						playAutoOpen();
					}
					else if (IsManualClosable)
					{
						IsControledByPlayer = true;
						playAutoClose();
					}
				}
				else
				{
					// While fixed, the door holds its angle and ignores pushes, passes and auto
					// close.
					if (IsFixedUntilPlayerApproach)
					{
						return;
					}
					// Auto close is only considered when nobody has passed and nobody is pushing;
					// a pass opens fully at once.
					if (_IsPassDoor || isPushing || doorState == State.AutoOpen)
					{
						if (_IsPassDoor)
						{
							playAutoOpen();
							return;
						}
					}
					else if (IsAutoClosable && AutoCloseWaitSec <= AutoCloseWaitTimer && !isInNeighborhood)
					{
						playAutoClose();
						return;
					}
					if (IsPushedFront != IsPushedBack)
					{
						float speed = (IsPushRotationSpeedOverride ? OverridePushRotationSpeed : PushRotationSpeed);
						// At 120 degrees per second and 60 frames per second each frame adds 2
						// degrees; a front push adds, a back push subtracts.
						targetAngle += (IsPushedFront ? speed : (0f - speed)) * Application.ElapsedSecond;
					}
					nextAngle.update(targetAngle);
					// Once the smoothed angle reaches the direction of ±MaxOpenAngle, the door
					// opens fully toward that sign's side.
					if (MathEx.isSameDirDeg(nextAngle.value, (0f < nextAngle.value) ? MaxOpenAngle : (0f - MaxOpenAngle)))
					{
						playAutoOpen((0f < nextAngle.value) ? OpenSide.Front : OpenSide.Back);
						callSE(SETriggerID.CreakStop);
					}
					else if (MathEx.isSameDirDeg(nextAngle.value, 0f))
					{
						playAutoClose();
					}
					else
					{
						DoorTransformController.localRotation = makeRotationAxisYDeg(nextAngle.value);
					}
					// The creak starts when a push begins and the timer has run out, then lasts at
					// least 1 s; the stop sound plays once the timer has expired with no push.
					if (isPushing && pushMoveSETimer <= 0f)
					{
						if (!_IsMoveSeEnable)
						{
							pushMoveSETimer = 1f;
							_IsMoveSeEnable = true;
							callSE(SETriggerID.CreakSlow);
						}
					}
					else if (_IsMoveSeEnable && pushMoveSETimer <= 0f)
					{
						callSE(SETriggerID.CreakStop);
						_IsMoveSeEnable = false;
					}
					pushMoveSETimer -= Application.DeltaTime;
				}
			};
			handler.Exit = delegate
			{
				setActiveInteract(active: false);
			};
		}

		/// <summary>
		/// AutoOpen eases from the current angle to ±CurrentMaxOpenAngle and then enters Opened;
		/// interaction stays off while it moves.
		/// </summary>
		private void processAutoOpen(FsmStateTracker.TagHandler handler)
		{
			float startAngle = 0f;
			float endAngle = 0f;
			float interpolationSec = 0f;
			float elapsedTimer = 0f;
			SETriggerID startTriggerID = SETriggerID.Unknown;
			SETriggerID endTriggerID = SETriggerID.Unknown;
			handler.Hashes.Add(StateTag.AutoOpen);
			handler.Enter = delegate
			{
				doorState = State.AutoOpen;
				setActiveInteract(active: false);
				setEnableTerrainCollider(flag: false);
				startAngle = DoorTransformController.normalizedLocalEularAngleYDeg;
				endAngle = (IsOpenFront ? CurrentMaxOpenAngle : (0f - CurrentMaxOpenAngle));
				// Example: from 20 to 90 degrees at 50 degrees per second takes 1.4 s; a speed of
				// zero finishes on the first Run.
				interpolationSec = ((0f < CurrentAutoOpenRotationSpeed) ? Math.Abs(MathEx.diffAngleDeg(startAngle, endAngle) / CurrentAutoOpenRotationSpeed) : 0f);
				elapsedTimer = 0f;
				// The mute flag is consumed here, so it only affects this one opening.
				if (IsAutoOpenSEMute)
				{
					startTriggerID = SETriggerID.Unknown;
					endTriggerID = SETriggerID.Unknown;
				}
				else
				{
					startTriggerID = SETriggerID.CreakSlow;
					endTriggerID = SETriggerID.CreakStop;
				}
				IsAutoOpenSEMute = false;
				callSE(startTriggerID);
			};
			handler.Run = delegate
			{
				if (isMotionJack())
				{
					FsmStateTracker.playImmediately("External");
				}
				else
				{
					elapsedTimer += Application.ElapsedSecond;
					float ratio = math.clamp((0f < interpolationSec) ? (elapsedTimer / interpolationSec) : 1f, 0f, 1f);
					float angle = ease(CurrentAutoOpenEaseType, startAngle, endAngle, ratio);
					DoorTransformController.localRotation = makeRotationAxisYDeg(angle);
					if (1f <= ratio)
					{
						playOpened();
					}
				}
			};
			// The end sound also plays when leaving early, for example to External; Unknown plays
			// nothing.
			handler.Exit = delegate
			{
				callSE(endTriggerID);
			};
		}

		/// <summary>
		/// Opened holds the door at ±CurrentMaxOpenAngle, sets the DoorOpened attribute and enables
		/// the body effector until Exit.
		/// </summary>
		private void processOpened(FsmStateTracker.TagHandler handler)
		{
			handler.Hashes.Add(StateTag.Opened);
			handler.Enter = delegate
			{
				doorState = State.Opened;
				_IsPassDoor = false;
				setActiveInteract(active: true);
				setEnableTerrainCollider(flag: false);
				float deg = (IsOpenFront ? CurrentMaxOpenAngle : (0f - CurrentMaxOpenAngle));
				DoorTransformController.localRotation = makeRotationAxisYDeg(deg);
				if (AIMapEffectorForDoor != null)
				{
					AIMapEffectorForDoor.setAttribute("DoorOpened", true, true);
				}
				if (AIMapEffectorForDoorBody != null)
				{
					AIMapEffectorForDoorBody.setEnabled(true, true);
				}
			};
			handler.Run = delegate
			{
				if (isMotionJack())
				{
					FsmStateTracker.playImmediately("External");
				}
				else if ((IsInteractedFront || IsInteractedBack) && IsManualClosable)
				{
					IsControledByPlayer = true;
					playAutoClose();
				}
				else if (!IsFixedUntilPlayerApproach && IsAutoClosable && AutoCloseWaitSec <= AutoCloseWaitTimer && !isInNeighborhood)
				{
					playAutoClose();
				}
			};
			handler.Exit = delegate
			{
				setActiveInteract(active: false);
				if (AIMapEffectorForDoor != null)
				{
					AIMapEffectorForDoor.setAttribute("DoorOpened", false, true);
				}
				if (AIMapEffectorForDoorBody != null)
				{
					AIMapEffectorForDoorBody.setEnabled(false, true);
				}
			};
		}

		/// <summary>
		/// AutoClose eases from the current angle back to 0 and then enters Closed, choosing the
		/// sounds by how far open the door was.
		/// </summary>
		private void processAutoClose(FsmStateTracker.TagHandler handler)
		{
			float startAngle = 0f;
			float endAngle = 0f;
			TinyTimer elapsedTimer = new TinyTimer();
			SETriggerID startTriggerID = SETriggerID.Unknown;
			SETriggerID endTriggerID = SETriggerID.Unknown;
			bool isEndSECalled = false;
			handler.Hashes.Add(StateTag.AutoClose);
			handler.Enter = delegate
			{
				doorState = State.AutoClose;
				setActiveInteract(active: false);
				setEnableTerrainCollider(flag: false);
				if (IsControledByPlayer)
				{
					if (SingletonBehavior<Telemetry>.Instance != null)
					{
						SingletonBehavior<Telemetry>.Instance.addCountOthers(Telemetry.OtherCountType.CountOfCloseDoors);
					}
					if (SingletonBehavior<Achievement>.Instance != null)
					{
						SingletonBehavior<Achievement>.Instance.addCount(Achievement.VariablesTagID.CountOfCloseDoors);
					}
				}
				startAngle = DoorTransformController.normalizedLocalEularAngleYDeg;
				endAngle = 0f;
				// Example: from 90 degrees at 50 degrees per second takes 1.8 s.
				float seconds = ((0f < CurrentAutoCloseRotationSpeed) ? Math.Abs(MathEx.diffAngleDeg(startAngle, endAngle) / CurrentAutoCloseRotationSpeed) : 0f);
				elapsedTimer.set(seconds);
				float absStartAngle = math.abs(startAngle);
				// Under 1 degree no sound; under 31 degrees the short creak and soft close;
				// otherwise the long creak and full close.
				if (IsAutoCloseSEMute || absStartAngle < 1f)
				{
					startTriggerID = SETriggerID.Unknown;
					endTriggerID = SETriggerID.Unknown;
				}
				else if (math.abs(startAngle) < 31f)
				{
					startTriggerID = SETriggerID.AutoCloseCreakShort;
					endTriggerID = SETriggerID.AutoCloseSoft;
				}
				else
				{
					startTriggerID = SETriggerID.AutoCloseCreakLong;
					endTriggerID = SETriggerID.AutoClose;
				}
				// Closing always releases the fixed hold, so the next opening can close by itself
				// again.
				IsFixedUntilPlayerApproach = false;
				IsAutoCloseSEMute = false;
				callSE(startTriggerID);
				isEndSECalled = false;
			};
			handler.Run = delegate
			{
				if (isMotionJack())
				{
					FsmStateTracker.playImmediately("External");
				}
				else
				{
					elapsedTimer.update();
					float ratio = elapsedTimer.timerRatio;
					float angle = ease(CurrentAutoCloseEaseType, startAngle, endAngle, ratio);
					DoorTransformController.localRotation = makeRotationAxisYDeg(angle);
					// The end sound fires once, when timeSec - timerSec drops to 0.2 or less; Exit
					// plays it if the state ends first.
					if (!isEndSECalled && elapsedTimer.timeSec - elapsedTimer.timerSec <= 0.2f)
					{
						isEndSECalled = true;
						if (endTriggerID != SETriggerID.Unknown)
						{
							callSE(endTriggerID);
						}
					}
					if (elapsedTimer.isOver)
					{
						playClosed();
					}
				}
			};
			handler.Exit = delegate
			{
				if (!isEndSECalled)
				{
					callSE(endTriggerID);
				}
			};
		}

		/// <summary>
		/// Does nothing, leaving the joint to the motion blend; the door leaves this state through
		/// onOwnerTaskStarted or another play* or request* call.
		/// </summary>
		private void processExternal(FsmStateTracker.TagHandler handler)
		{
			handler.Hashes.Add(StateTag.External);
			handler.Enter = delegate
			{
			};
			handler.Run = delegate
			{
			};
			handler.Exit = delegate
			{
			};
		}

		/// <summary>
		/// Each play* helper does nothing without a FsmStateTracker, so requests before doAwake
		/// gathers it, or after doOnDestroy, are dropped.
		/// </summary>
		private void playClosed()
		{
			if (FsmStateTracker != null)
			{
				IsFixedUntilPlayerApproach = false;
				FsmStateTracker.playImmediately("Closed");
			}
		}

		/// <summary>
		/// Side Auto keeps the IsOpenFront chosen by setInteract; the angle and easing come from
		/// the editor fields, the speed from the override when set.
		/// </summary>
		private void playLittleOpen()
		{
			playLittleOpen(OpenSide.Auto, LittleOpenAngle, IsLittleOpenRotationSpeedOverride ? OverrideLittleOpenRotationSpeed : LittleOpenRotationSpeed, LittleOpenEaseType);
		}

		private void playLittleOpen(OpenSide side, float angle, float speed, EaseType type, bool doFix = false)
		{
			if (FsmStateTracker != null)
			{
				switch (side)
				{
				case OpenSide.Front:
					IsOpenFront = true;
					break;
				case OpenSide.Back:
					IsOpenFront = false;
					break;
				}
				IsFixedUntilPlayerApproach = doFix;
				CurrentLittleOpenAngle = angle;
				CurrentLittleOpenRotationSpeed = speed;
				CurrentLittleOpenEaseType = type;
				FsmStateTracker.playImmediately("LittleOpen");
			}
		}

		/// <summary>
		/// Keeps the current little-open angle and fixed hold when moving on from LittleOpen.
		/// </summary>
		private void playPush()
		{
			playPush(OpenSide.Auto, CurrentLittleOpenAngle, IsFixedUntilPlayerApproach);
		}

		private void playPush(OpenSide side, float angle, bool doFix = false)
		{
			if (FsmStateTracker != null)
			{
				switch (side)
				{
				case OpenSide.Front:
					IsOpenFront = true;
					break;
				case OpenSide.Back:
					IsOpenFront = false;
					break;
				}
				IsFixedUntilPlayerApproach = doFix;
				CurrentLittleOpenAngle = angle;
				FsmStateTracker.playImmediately("Push");
			}
		}

		/// <summary>
		/// Max angle, speed (override first) and easing come from the editor fields.
		/// </summary>
		private void playAutoOpen(OpenSide side = OpenSide.Auto)
		{
			playAutoOpen(side, MaxOpenAngle, IsAutoOpenRotationSpeedOverride ? OverrideAutoOpenRotationSpeed : AutoOpenRotationSpeed, AutoOpenEaseType);
		}

		private void playAutoOpen(OpenSide side, float angle, float speed, EaseType type, bool doFix = false, bool doMute = false)
		{
			if (FsmStateTracker != null)
			{
				switch (side)
				{
				case OpenSide.Front:
					IsOpenFront = true;
					break;
				case OpenSide.Back:
					IsOpenFront = false;
					break;
				}
				IsFixedUntilPlayerApproach = doFix;
				IsAutoOpenSEMute = doMute;
				CurrentMaxOpenAngle = angle;
				CurrentAutoOpenRotationSpeed = speed;
				CurrentAutoOpenEaseType = type;
				FsmStateTracker.playImmediately("AutoOpen");
			}
		}

		/// <summary>
		/// Keeps the angle and fixed hold from AutoOpen.
		/// </summary>
		private void playOpened()
		{
			playOpened(OpenSide.Auto, CurrentMaxOpenAngle, IsFixedUntilPlayerApproach);
		}

		private void playOpened(OpenSide side, float angle, bool doFix = false)
		{
			if (FsmStateTracker != null)
			{
				switch (side)
				{
				case OpenSide.Front:
					IsOpenFront = true;
					break;
				case OpenSide.Back:
					IsOpenFront = false;
					break;
				}
				IsFixedUntilPlayerApproach = doFix;
				CurrentMaxOpenAngle = angle;
				FsmStateTracker.playImmediately("Opened");
			}
		}

		/// <summary>
		/// Editor speed and easing, sound not muted.
		/// </summary>
		private void playAutoClose()
		{
			playAutoClose(AutoCloseRotationSpeed, AutoCloseEaseType);
		}

		private void playAutoClose(float speed, EaseType type, bool doMute = false)
		{
			if (FsmStateTracker != null)
			{
				IsAutoCloseSEMute = doMute;
				CurrentAutoCloseRotationSpeed = speed;
				CurrentAutoCloseEaseType = type;
				FsmStateTracker.playImmediately("AutoClose");
			}
		}

		/// <summary>
		/// Runs for motion layer 0 only: blends from the scripted joint rotation (rate 0) to the
		/// animated one (rate 1) and writes the result back into the layer.
		/// </summary>
		private void onMotionLayerUpdated(Motion motion, TreeLayer layer)
		{
			if (layer.LayerNo == 0)
			{
				updateMotionBlendRate();
				Quaternion localRotation = layer.getLocalRotation(DoorMotionJointIndex);
				layer.setLocalRotation(DoorMotionJointIndex, quaternion.lerp(DoorTransformController.localRotation, localRotation, MotionBlendRate));
			}
		}

		/// <summary>
		/// When a motion task starts, the door rejoins the state machine from its current pose: -35
		/// degrees becomes Back at 35 and resumes in Push, while a pose within 0.0001 of zero goes
		/// to Closed.
		/// </summary>
		private void onOwnerTaskStarted(MotionManager.TaskChangeArg arg)
		{
			OpenSide side = OpenSide.Front;
			float angle = DoorTransformController.normalizedLocalEularAngleYDeg;
			if (angle < 0f)
			{
				side = OpenSide.Back;
				angle = 0f - angle;
			}
			if (MathEx.approximate(angle, 0f, 0.0001f))
			{
				playClosed();
			}
			else
			{
				playPush(side, angle);
			}
		}

		/// <summary>
		/// A prepared external task hands the door to External at once.
		/// </summary>
		private void onOwnerNextTaskSetuped(MotionManager.TaskChangeArg arg)
		{
			if (FsmStateTracker != null)
			{
				FsmStateTracker.playImmediately("External");
			}
		}

		/// <summary>
		/// Delegates are registered before switchInitialState so the initial playImmediately has a
		/// state to run; the AI attributes are reset first and the initial state sets them again.
		/// </summary>
		protected virtual void onFsmStarted()
		{
			registerFsmProcesses();
			if (AIMapEffectorForDoor != null)
			{
				AIMapEffectorForDoor.setAttribute("Door", true, true);
				AIMapEffectorForDoor.setAttribute("DoorLocked", false, true);
				AIMapEffectorForDoor.setAttribute("DoorOpened", false, true);
				AIMapEffectorForDoor.setAttribute("DoorClosed", false, true);
			}
			if (AIMapEffectorForDoorBody != null)
			{
				AIMapEffectorForDoorBody.setEnabled(false, false);
			}
			switchInitialState();
		}

		/// <summary>
		/// Looks for the door joint on this object, then on the first child with a mesh; the rest
		/// is read from children and the parent, and an effector not named AIMapEffectorDoor
		/// becomes the body effector, the last such one found winning.
		/// </summary>
		private void gatherComponents()
		{
			Joint joint = GameObject.Transform.getJointByHash(DoorJointNameHash);
			if (joint != null)
			{
				DoorTransformController.targetJoint = joint;
			}
			else
			{
				GameObject meshObject = Util.findChildRecursively(GameObject, (GameObject go) => go.getComponent<via.render.Mesh>() != null);
				if (meshObject != null)
				{
					joint = meshObject.Transform.getJointByHash(DoorJointNameHash);
					if (joint != null)
					{
						DoorTransformController.targetJoint = joint;
					}
				}
			}
			Motion = Util.getComponentInChildren<Motion>(GameObject);
			MotionManager = Util.getComponentInChildren<MotionManager>(GameObject);
			FsmStateTracker = GameObject.getComponent<FsmStateTracker>();
			InteractDoors = Util.getComponentsInChildren<InteractDoor>(GameObject);
			FrontInteractDoorList.Clear();
			BackInteractDoorList.Clear();
			if (InteractDoors != null)
			{
				foreach (InteractDoor interactDoor in InteractDoors)
				{
					if (DoorTransformController.isFrontDeg(interactDoor.GameObject.Transform.Position))
					{
						FrontInteractDoorList.Add(interactDoor);
					}
					else
					{
						BackInteractDoorList.Add(interactDoor);
					}
				}
			}
			DoubleDoors = Util.getComponentInParent<DoubleDoors>(GameObject);
			AIMapEffectorController[] effectors = Util.getComponentsInChildren<AIMapEffectorController>(GameObject);
			foreach (AIMapEffectorController effector in effectors)
			{
				if (effector.GameObject.Name == "AIMapEffectorDoor")
				{
					AIMapEffectorForDoor = effector;
				}
				else
				{
					AIMapEffectorForDoorBody = effector;
				}
			}
		}

		/// <summary>
		/// Drops the references so later callbacks find null and skip their work.
		/// </summary>
		private void releaseComponents()
		{
			Motion = null;
			MotionManager = null;
			FsmStateTracker = null;
			InteractDoors = null;
			FrontInteractDoorList.Clear();
			BackInteractDoorList.Clear();
			DoubleDoors = null;
			AIMapEffectorForDoor = null;
			AIMapEffectorForDoorBody = null;
		}

		/// <summary>
		/// One delegate per state, each adding its own tag hash and Enter, Run and Exit handlers.
		/// </summary>
		private void registerFsmProcesses()
		{
			if (FsmStateTracker != null)
			{
				FsmStateTracker.addOwnerDelegate(new Action<FsmStateTracker.TagHandler>[] { processClosed, processLocked, processLittleOpen, processPush, processAutoOpen, processOpened, processAutoClose, processExternal });
			}
		}

		/// <summary>
		/// The timer climbs toward 0.2 s while an external task is set and falls back otherwise;
		/// 0.1 s gives a ratio of 0.5, which InOutQuad maps to a rate of 0.5.
		/// </summary>
		private void updateMotionBlendRate()
		{
			if (MotionManager != null && MotionManager.isSetExternalTask)
			{
				MotionBlendRateInterpolationTimer += Application.ElapsedSecond;
			}
			else
			{
				MotionBlendRateInterpolationTimer -= Application.ElapsedSecond;
			}
			MotionBlendRateInterpolationTimer = math.clamp(MotionBlendRateInterpolationTimer, 0f, 0.2f);
			MotionBlendRate = easeInOutQuad(0f, 1f, MotionBlendRateInterpolationTimer / 0.2f);
		}

		private bool isMotionJack()
		{
			if (MotionManager != null && MotionManager.isSetExternalTask)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Little-open starts go straight to Push and open starts straight to Opened, with no
		/// animation; they keep IsFixedUntilPlayerApproach, which starts true, so such doors wait
		/// for the player before closing.
		/// </summary>
		private void switchInitialState()
		{
			IsInitializedDoorState = true;
			switch (DoorInitialState)
			{
			case InitialState.Unlock:
				playClosed();
				break;
			case InitialState.Lock:
				lockDoorCore();
				playClosed();
				break;
			case InitialState.LittleOpenFront:
				playPush(OpenSide.Front, CurrentLittleOpenAngle, IsFixedUntilPlayerApproach);
				break;
			case InitialState.LittleOpenBack:
				playPush(OpenSide.Back, CurrentLittleOpenAngle, IsFixedUntilPlayerApproach);
				break;
			case InitialState.OpenFront:
				playOpened(OpenSide.Front, CurrentMaxOpenAngle, IsFixedUntilPlayerApproach);
				break;
			case InitialState.OpenBack:
				playOpened(OpenSide.Back, CurrentMaxOpenAngle, IsFixedUntilPlayerApproach);
				break;
			}
		}

		/// <summary>
		/// Forgets the interacting user, so passed() ignores passes after a lock, unlock or close
		/// started from outside.
		/// </summary>
		private void externalChangeStateCore()
		{
			InteractUser = null;
		}

		private void closeDoorCore()
		{
			externalChangeStateCore();
			playClosed();
		}

		/// <summary>
		/// Sets the DoorLocked attribute before the base class marks the door locked.
		/// </summary>
		private void lockDoorCore()
		{
			externalChangeStateCore();
			if (AIMapEffectorForDoor != null)
			{
				AIMapEffectorForDoor.setAttribute("DoorLocked", true, true);
			}
			base.lockDoor();
		}

		private void unlockDoorCore()
		{
			externalChangeStateCore();
			if (AIMapEffectorForDoor != null)
			{
				AIMapEffectorForDoor.setAttribute("DoorLocked", false, true);
			}
			// isLocked is read before base.unlockDoor clears it, so the unlock sound only plays
			// when the door really was locked.
			if (isLocked && UseUnlockSE)
			{
				callSE(SETriggerID.OpenLock);
			}
			base.unlockDoor();
		}

		/// <summary>
		/// Requires the interact object to be enabled, permitted by InteractManager and on an
		/// updating game object.
		/// </summary>
		private bool isInteractable(InteractObjectBase interactObject)
		{
			if (!interactObject.IsEnable)
			{
				return false;
			}
			if (!SingletonBehavior<InteractManager>.Instance.isPermitInteract(interactObject))
			{
				return false;
			}
			if (!interactObject.GameObject.Update)
			{
				return false;
			}
			return true;
		}

		private void setActiveInteract(bool active)
		{
			if (InteractDoors != null)
			{
				foreach (InteractDoor interactDoor in InteractDoors)
				{
					interactDoor.IsEnable = active;
				}
			}
		}

		/// <summary>
		/// Rotation about the object's Y axis by the given degrees, used as the joint's local
		/// rotation.
		/// </summary>
		private Quaternion makeRotationAxisYDeg(float deg)
		{
			return quaternion.makeRotationAxis(GameObject.Transform.AxisY, math.deg2rad(deg));
		}

		/// <summary>
		/// Adds speed times elapsed time, negated for the back side: 20 + 120 * 0.5 = 80.
		/// </summary>
		private float makeRotationAngle(float currenteAngle, float baseSpeed, bool isBack)
		{
			float speed = (isBack ? (0f - baseSpeed) : baseSpeed);
			return currenteAngle + speed * Application.ElapsedSecond;
		}

		/// <summary>
		/// True when degA is non-zero and degB is on the other side of zero or on it: (5, -1) and
		/// (-5, 0) give true; (5, 3) and (0, -1) give false.
		/// </summary>
		private bool checkAngleZero(float degA, float degB)
		{
			if (!(degA > 0f) || !(degB <= 0f))
			{
				if (degA < 0f)
				{
					return degB >= 0f;
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Layer 0 of the accessor is the terrain collider; it is on only while Closed or Locked.
		/// </summary>
		private void setEnableTerrainCollider(bool flag)
		{
			CollidersAccessor.setLayerEnable(0, flag);
		}

		/// <summary>
		/// Layer 2 of the accessor is the press collider.
		/// </summary>
		private void setEnablePressCollider(bool flag)
		{
			CollidersAccessor.setLayerEnable(2, flag);
		}

		/// <summary>
		/// Picks the front or back variant of each sound by which side of the door object the
		/// player is on; with no player the front variant is used.
		/// </summary>
		private void callSE(SETriggerID triggerID)
		{
			GameObject player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
			bool _IsFront = ((player != null) ? MathEx.isFrontDeg(GameObject.Transform, player.Transform.Position, 180f) : true);
			uint seId = 0u;
			switch (triggerID)
			{
			case SETriggerID.Locked:
				if (_IsFront)
				{
					seId = 1521819894u;
					break;
				}
				seId = 16373081u;
				break;
			case SETriggerID.CreakSlow:
				if (_IsFront)
				{
					seId = 2240940156u;
					break;
				}
				seId = 4137993481u;
				break;
			case SETriggerID.CreakStop:
				if (_IsFront)
				{
					seId = 2678639665u;
					break;
				}
				seId = 3809452773u;
				break;
			case SETriggerID.OpenKnob:
				if (_IsFront)
				{
					seId = 1196981469u;
					break;
				}
				seId = 3441709023u;
				break;
			case SETriggerID.OpenLock:
				if (_IsFront)
				{
					seId = 345409329u;
					break;
				}
				seId = 2559150546u;
				break;
			case SETriggerID.OpenSlow:
				if (_IsFront)
				{
					seId = 3671334172u;
					break;
				}
				seId = 61720731u;
				break;
			case SETriggerID.AutoCloseCreakShort:
				if (_IsFront)
				{
					seId = 32983411u;
					break;
				}
				seId = 146442958u;
				break;
			case SETriggerID.AutoCloseCreakLong:
				if (_IsFront)
				{
					seId = 3245499690u;
					break;
				}
				seId = 2270091926u;
				break;
			case SETriggerID.AutoClose:
				if (_IsFront)
				{
					seId = 746160406u;
					break;
				}
				seId = 49093945u;
				break;
			case SETriggerID.AutoCloseSoft:
				if (_IsFront)
				{
					seId = 1430540343u;
					break;
				}
				seId = 467229781u;
				break;
			}
			// Id 0 means no sound, which covers Unknown.
			if (seId != 0)
			{
				base.callSE(seId);
			}
		}

		/// <summary>
		/// Fills the save data from live fields. Before the initial state has played, the state and
		/// swing side come from DoorInitialState, so a door saved before starting keeps its editor
		/// setup.
		/// </summary>
		public DoorPushSaveDataClass getDoorPushSaveData()
		{
			if (DoorPushSaveData == null)
			{
				DoorPushSaveData = new DoorPushSaveDataClass();
			}
			DoorPushSaveData.SaveGUID = SaveGUID;
			if (GameObject.Folder != null)
			{
				DoorPushSaveData.FolderName = GameObject.Folder.Path;
			}
			State doorState = this.doorState;
			bool isOpenFront = IsOpenFront;
			if (!IsInitializedDoorState)
			{
				switch (DoorInitialState)
				{
				case InitialState.Lock:
					doorState = State.Locked;
					break;
				case InitialState.Unlock:
					doorState = State.Closed;
					break;
				case InitialState.OpenFront:
					doorState = State.Opened;
					isOpenFront = true;
					break;
				case InitialState.OpenBack:
					doorState = State.Opened;
					isOpenFront = false;
					break;
				case InitialState.LittleOpenFront:
					doorState = State.LittleOpen;
					isOpenFront = true;
					break;
				case InitialState.LittleOpenBack:
					doorState = State.LittleOpen;
					isOpenFront = false;
					break;
				}
			}
			DoorPushSaveData.DoorState = doorState;
			DoorPushSaveData.IsFront = isOpenFront;
			DoorPushSaveData.IsFixedUntilPlayerApproach = IsFixedUntilPlayerApproach;
			DoorPushSaveData.IsLock = isLocked;
			DoorPushSaveData.MaxOpenAngle = MaxOpenAngle;
			DoorPushSaveData.IsLittleOpenRotationSpeedOverride = IsLittleOpenRotationSpeedOverride;
			DoorPushSaveData.OverrideLittleOpenRotationSpeed = OverrideLittleOpenRotationSpeed;
			DoorPushSaveData.IsPushRotationSpeedOverride = IsPushRotationSpeedOverride;
			DoorPushSaveData.OverridePushRotationSpeed = OverridePushRotationSpeed;
			DoorPushSaveData.IsAutoOpenRotationSpeedOverride = IsAutoOpenRotationSpeedOverride;
			DoorPushSaveData.OverrideAutoOpenRotationSpeed = OverrideAutoOpenRotationSpeed;
			DoorPushSaveData.IsLockedDoorShakableOverride = IsLockedDoorShakableOverride;
			DoorPushSaveData.OverrideLockedDoorShakable = OverrideLockedDoorShakable;
			DoorPushSaveData.CurrentLittleOpenAngle = CurrentLittleOpenAngle;
			DoorPushSaveData.CurrentMaxOpenAngle = CurrentMaxOpenAngle;
			// Door bug data is only written when a door bug component is found among the children.
			Em5540Think doorBug = Util.getComponentInChildrenRecursively<Em5540Think>(GameObject);
			if (doorBug != null)
			{
				DoorPushSaveData.HasDoorBug = true;
				DoorPushSaveData.DoorBugUseIdList = doorBug.useEffectIdList;
				DoorPushSaveData.DoorBugHealth = doorBug.myDamageController.health;
			}
			return DoorPushSaveData;
		}

		/// <summary>
		/// Restores fields and the lock, then maps the saved State onto DoorInitialState; Closed
		/// and Locked also play their state at once, while the other cases only set
		/// DoorInitialState for switchInitialState to read.
		/// </summary>
		public void setDoorPushSaveData(DoorPushSaveDataClass savedata)
		{
			GameManager.setUpdateSelf(GameObject, savedata.IsUpdate);
			GameObject.DrawSelf = savedata.IsDraw;
			doorState = savedata.DoorState;
			IsOpenFront = savedata.IsFront;
			IsFixedUntilPlayerApproach = savedata.IsFixedUntilPlayerApproach;
			if (savedata.IsLock)
			{
				base.lockDoor();
			}
			else
			{
				base.unlockDoor();
			}
			MaxOpenAngle = savedata.MaxOpenAngle;
			IsLittleOpenRotationSpeedOverride = savedata.IsLittleOpenRotationSpeedOverride;
			OverrideLittleOpenRotationSpeed = savedata.OverrideLittleOpenRotationSpeed;
			IsPushRotationSpeedOverride = savedata.IsPushRotationSpeedOverride;
			OverridePushRotationSpeed = savedata.OverridePushRotationSpeed;
			IsAutoOpenRotationSpeedOverride = savedata.IsAutoOpenRotationSpeedOverride;
			OverrideAutoOpenRotationSpeed = savedata.OverrideAutoOpenRotationSpeed;
			IsLockedDoorShakableOverride = savedata.IsLockedDoorShakableOverride;
			OverrideLockedDoorShakable = savedata.OverrideLockedDoorShakable;
			CurrentLittleOpenAngle = savedata.CurrentLittleOpenAngle;
			CurrentMaxOpenAngle = savedata.CurrentMaxOpenAngle;
			// Without a tracker only the fields above are restored.
			if (FsmStateTracker == null)
			{
				return;
			}
			switch (doorState)
			{
			case State.Closed:
				closeDoorCore();
				DoorInitialState = InitialState.Unlock;
				break;
			case State.Locked:
				lockDoor();
				DoorInitialState = InitialState.Lock;
				break;
			case State.LittleOpen:
			case State.Push:
				unlockDoorCore();
				if (IsOpenFront)
				{
					DoorInitialState = InitialState.LittleOpenFront;
				}
				else
				{
					DoorInitialState = InitialState.LittleOpenBack;
				}
				break;
			// A door saved while opening comes back fully open, on the saved side.
			case State.AutoOpen:
			case State.Opened:
				unlockDoorCore();
				if (IsOpenFront)
				{
					DoorInitialState = InitialState.OpenFront;
				}
				else
				{
					DoorInitialState = InitialState.OpenBack;
				}
				break;
			// A door saved while closing comes back closed, locked or not as saved.
			case State.AutoClose:
				if (isLocked)
				{
					DoorInitialState = InitialState.Lock;
				}
				else
				{
					DoorInitialState = InitialState.Unlock;
				}
				break;
			}
			// The door bug only gets its saved health and effect list when such a component is
			// found now.
			if (savedata.HasDoorBug)
			{
				Em5540Think doorBug = Util.getComponentInChildrenRecursively<Em5540Think>(GameObject);
				if (doorBug != null)
				{
					doorBug.LoadFromDoor(savedata.DoorBugHealth, savedata.DoorBugUseIdList);
				}
			}
		}
	}
}
