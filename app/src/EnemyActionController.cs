using DamageInfo = app.Collision.HitController.DamageInfo;
using app;
using app.AI;
using app.Collision;
using app.Command;
using app.Havok;
using app.SequenceTrackObject;
using System;
using System.Collections.Generic;
using System.Threading;
using via;
using via.attribute;
using via.render;

namespace app
{
	/// <summary>
	/// Base enemy controller. Most reaction behaviour is left to subclasses through empty or
	/// trivial virtual hooks.
	/// </summary>
	[UpdateOrder(0)]
	public class EnemyActionController : DoomsUpdater
	{
		/// <summary>
		/// Rank-indexed holder. resistParameter falls back to it only when no alias holder answers
		/// and the Extra holder is not in play.
		/// </summary>
		[Description("ランク別のResistParameter")]
		[DataMember]
		private EnemyResistParameterHolder ResistParameterHolder;

		/// <summary>
		/// Preferred over ResistParameterHolder only while BirthdayGameMaster.PlayBirthday is set.
		/// </summary>
		[Description("おまけのResistParameter")]
		[DataMember]
		private EnemyResistParameterHolder ExtraResistParameterHolder;

		/// <summary>
		/// Rank-indexed slip holder, the last fallback of slipParameter.
		/// </summary>
		[DataMember]
		[Description("ランク別のSlipParameter")]
		private EnemySlipParameterHolder SlipParameterHolder;

		/// <summary>
		/// Preferred over SlipParameterHolder only while BirthdayGameMaster.PlayBirthday is set.
		/// </summary>
		[DataMember]
		[Description("おまけのSlipParameter")]
		private EnemySlipParameterHolder ExtraSlipParameterHolder;

		/// <summary>
		/// Instantiated by finishDeadImplement at the enemy's position and rotation when Valid and
		/// the caller asks for a body swap.
		/// </summary>
		[Description("死体切り替え対象")]
		[DataMember]
		private Prefab DeadBodyPrefab;

		/// <summary>
		/// Settings read in doLateUpdate once the enemy is finished dead.
		/// </summary>
		[DataMember]
		private DeadendCheck DeadEndCheck = new DeadendCheck();

		/// <summary>
		/// doAwake gives it a random Guid. setSpawnInfo replaces it with the spawner's guid.
		/// </summary>
		[DataMember]
		private Guid SpawnerGUID;

		/// <summary>
		/// Searched by Alias against specifiedResistParameterName. List.Find returns the first
		/// holder with a matching alias, so a duplicate alias is never reached.
		/// </summary>
		[Description("外部から指定したい場合のレジストパラメータ")]
		[DataMember]
		public List<EnemyResistParameterHolder> OtherResistParameterHolder = new List<EnemyResistParameterHolder>();

		/// <summary>
		/// An empty or null alias skips the OtherResistParameterHolder lookup.
		/// </summary>
		[DataMember]
		[Description("外部から ResistParameterHolder を指定する場合のエイリアス")]
		private string SpecifiedResistParameterName = "";

		/// <summary>
		/// Searched by Alias against specifiedSlipParameterName, first match only.
		/// </summary>
		[Description("外部から指定したい場合のスリップパラメータ")]
		[DataMember]
		public List<EnemySlipParameterHolder> OtherSlipParameterHolder = new List<EnemySlipParameterHolder>();

		[DataMember]
		[Description("外部から SlipParameterHolder を指定する場合のエイリアス")]
		private string SpecifiedSlipParameterName = "";

		/// <summary>
		/// enemyAimAssistController is initialized only when this marker is set.
		/// </summary>
		[Description("エイムアシスト情報")]
		[DataMember]
		public EnemyAimAssistMarker enemyAimAssistMarker;

		/// <summary>
		/// Its TimeScore prefab is spawned at hit positions by the stats methods.
		/// </summary>
		public EnemyExtraUnit ExtraUnit = new EnemyExtraUnit();

		/// <summary>
		/// Copied from the spawn info in setSpawnInfo.
		/// </summary>
		protected AttackPermitGroup AttackPermitGroupID;

		/// <summary>
		/// Makes the ragdoll restart in doUpdateNextStart run once. recoveryAll repeats that
		/// restart only after this is set.
		/// </summary>
		private bool isDelayDoStarted;

		/// <summary>
		/// Cleared by startStrikeMarker and set by the first endStrikeMarker, so the miss and guard
		/// stats count once per strike window.
		/// </summary>
		private bool isMarkedCounter;

		/// <summary>
		/// Guards onDeadForStats. Only recoveryAll clears it.
		/// </summary>
		private bool isMarkedDeadStats;

		/// <summary>
		/// One SlipWork per slip type, filled in doAwake and never removed.
		/// </summary>
		private Dictionary<EnemySlipParameter.Type, SlipWork> slipWorks = new Dictionary<EnemySlipParameter.Type, SlipWork>();

		/// <summary>
		/// Passed to the sequence controller in doLateUpdate as the track object whose flags are
		/// read.
		/// </summary>
		protected SequenceTrackObject.EnemyCommonTrack EnemyTrack = new SequenceTrackObject.EnemyCommonTrack();

		/// <summary>
		/// Filled in doStart from this object and its children. isOccluded reads it.
		/// </summary>
		protected List<VolumeOccludee> volumeOccludees = new List<VolumeOccludee>();

		/// <summary>
		/// Registered with the command action controller in doStart. findCommandAction searches it.
		/// </summary>
		protected CommandActionContainer<int, EnemyCommandActionBase> MyCommandActionContainer = new CommandActionContainer<int, EnemyCommandActionBase>();

		protected EnemyAimAssistController enemyAimAssistController = new EnemyAimAssistController();

		protected EnemyResistController enemyResistController = new EnemyResistController();

		/// <summary>
		/// The speed type seen on the previous late update, used to detect when a blend should
		/// restart.
		/// </summary>
		private EnemyRankParameter.SpeedRateType LatestActiveAnimationSpeedForRank;

		/// <summary>
		/// Seconds since the current speed blend began.
		/// </summary>
		private float AnimationSpeedForRankTimer;

		/// <summary>
		/// Blend length: 1/12 s, about 0.083 s.
		/// </summary>
		private static readonly float AnimationSpeedInterpolateTime = 1f / 12f;

		/// <summary>
		/// Rate the blend moves toward.
		/// </summary>
		private float TargetAnimationSpeedRateForRank = 1f;

		/// <summary>
		/// Rate the blend starts from.
		/// </summary>
		private float DefaultAnimationSpeedRateForRank = 1f;

		/// <summary>
		/// Current blended rate, exposed through latestAnimationSpeedRateForRank.
		/// </summary>
		private float LatestAnimationSpeedRateForRank = 1f;

		/// <summary>
		/// Fetched in doStart, not doAwake. Null checks guard every use.
		/// </summary>
		private EPVExpertPartsDamage EPVPartsDamage;

		private StampController Stamp;

		/// <summary>
		/// Pending generator operation. None means nothing is queued. Written under LockObject and
		/// applied in doLateUpdate.
		/// </summary>
		private EnemyGenerator.Operation RequestOperationFromGenerator = EnemyGenerator.Operation.None;

		/// <summary>
		/// Set by sendBattleEnded when the progressive handle was 0, so onSetThinkStateSet sends
		/// again.
		/// </summary>
		private bool isReserveSendBattleEnded;

		/// <summary>
		/// Set by spawn from the spawn info. doLateUpdate turns DrawSelf on and clears this flag
		/// once isPossibleEnableDrawSelf allows it.
		/// </summary>
		private bool isRequestEnableDrawSelf;

		/// <summary>
		/// Backing field of hasAttackRight. Assigning through the property also resets the timer.
		/// </summary>
		private bool HasAttackRight;

		/// <summary>
		/// Monitor lock for the spawn, suspend, recovery, attack-right and generator request paths.
		/// </summary>
		private object LockObject = new object();

		/// <summary>
		/// Set by giveDamage once a hit passes the reaction checks. Cleared by forgetDamage.
		/// </summary>
		public bool hasDamage { get; private set; }

		/// <summary>
		/// Set by giveDie and selfDie. Cleared by forgetDie.
		/// </summary>
		public bool hasDie { get; private set; }

		/// <summary>
		/// Slip type whose tick brought health to zero, or Invalid. forgetDie resets it.
		/// </summary>
		public EnemySlipParameter.Type deadByReasonOfSlip { get; private set; } = EnemySlipParameter.Type.Invalid;

		/// <summary>
		/// Set by finishDeadImplement. Cleared by recoveryAll.
		/// </summary>
		public bool isFinishedDead { get; private set; }

		public bool calledFinishedDead { get; private set; }

		/// <summary>
		/// Updated only after death, from the DeadEndCheck settings.
		/// </summary>
		public bool isInCamera { get; private set; }

		/// <summary>
		/// Updated each late update while alive, with a 1 by 1 view range.
		/// </summary>
		public bool isInCameraLive { get; private set; }

		/// <summary>
		/// Copied from the finishDead caller's needOccludedCheck. recoveryAll sets it back to true.
		/// </summary>
		public bool isNeedOccludedCheck { get; private set; }

		public bool isOccluded
		{
			get
			{
				// With no occludee volumes, the result depends only on whether the body is inside
				// the live camera view. Otherwise it is occluded unless some updating volume is
				// being drawn.
				if (volumeOccludees.Count == 0)
				{
					return !isInCameraLive;
				}
				// flags collects DrawSelf from the volumes that still update. For example, with
				// two volumes, one updating but hidden and one updating and drawn, flags becomes
				// true and the body is not occluded.
				bool flags = false;
				volumeOccludees.ForEach(delegate(VolumeOccludee o)
				{
					if (o.GameObject.UpdateSelf)
					{
						flags |= o.GameObject.DrawSelf;
					}
				});
				return !flags;
			}
		}

		/// <summary>
		/// Set by onGivePullAhead. forgetPullAhead clears it and resets the Grapple resistance.
		/// </summary>
		public bool hasPullAhead { get; private set; }

		/// <summary>
		/// The setter discards its value. The getter reflects forbidDamageReaction, which
		/// doLateUpdate rebuilds from the tracks each frame.
		/// </summary>
		public virtual bool isForbidDamageReaction
		{
			get
			{
				return forbidDamageReaction != 0;
			}
			set
			{
			}
		}

		/// <summary>
		/// The base ignores damageInfo and forbids on any nonzero bit. A subclass may look at the
		/// hit.
		/// </summary>
		public virtual bool isForbidDamageReactionByInfo(DamageInfo damageInfo)
		{
			return forbidDamageReaction != 0;
		}

		public virtual EnemyResistParameter resistParameter
		{
			get
			{
				// Rank comes from the game unless there is a rank manager. An alias is used before
				// the Extra holder and the base holder. A missing alias only logs a warning and
				// falls back.
				int currentRank = SingletonBehavior<GameManager>.Instance.getGameRank();
				if (enemyRankManager != null)
				{
					currentRank = enemyRankManager.currentRank;
				}
				if (!string.IsNullOrEmpty(specifiedResistParameterName))
				{
                    List<EnemyResistParameterHolder> otherResistParameterHolder = OtherResistParameterHolder;
                    if ((otherResistParameterHolder != null))
                    {
                        // Matches on exact Alias equality. A missing holder or a holder with no
                        // asset for this rank only logs a warning, and the lookup falls through.
                        EnemyResistParameterHolder enemyResistParameterHolder = otherResistParameterHolder.Find((EnemyResistParameterHolder holder) => holder.Alias == specifiedResistParameterName);
                        if ((enemyResistParameterHolder != null))
                        {
                            EnemyResistParameter enemyResistParameter = enemyResistParameterHolder.currentResistParameter(currentRank);
                            if ((enemyResistParameter != null))
                            {
                                return enemyResistParameter;
                            }
                            debug.warningLine("EnemyActionController : " + specifiedResistParameterName + "の ResistParameterHolder にて ResistParameter アセットが存在しませんでした[" + GameObject.Name + "]");
                        }
                        else
                        {
                            debug.warningLine("EnemyActionController : " + specifiedResistParameterName + "の ResistParameterHolder が存在しませんでした[" + GameObject.Name + "]");
                        }
                    }
				}
				// When the Extra holder is used, its result is returned as is, even null, without
				// trying the base holder.
				if (BirthdayGameMaster.PlayBirthday && ExtraResistParameterHolder != null)
				{
					return ExtraResistParameterHolder.currentResistParameter(currentRank);
				}
                if (ResistParameterHolder == null)
                {
                    return null;
                }
				return ResistParameterHolder.currentResistParameter(currentRank);
			}
		}

		/// <summary>
		/// Resolves like resistParameter: rank from the rank manager or the game, then an alias
		/// holder, then the Extra holder under PlayBirthday, then the base holder, else null. It is
		/// read fresh on each access, so doUpdate and giveDamage see rank changes at once.
		/// </summary>
		public virtual EnemySlipParameter slipParameter
		{
			get
			{
				int currentRank = SingletonBehavior<GameManager>.Instance.getGameRank();
				if (enemyRankManager != null)
				{
					currentRank = enemyRankManager.currentRank;
				}
				if (!string.IsNullOrEmpty(specifiedSlipParameterName))
				{
                    List<EnemySlipParameterHolder> otherSlipParameterHolder = OtherSlipParameterHolder;
                    if ((otherSlipParameterHolder != null))
                    {
                        EnemySlipParameterHolder enemySlipParameterHolder = otherSlipParameterHolder.Find((EnemySlipParameterHolder holder) => holder.Alias == specifiedSlipParameterName);
                        if ((enemySlipParameterHolder != null))
                        {
                            EnemySlipParameter enemySlipParameter = enemySlipParameterHolder.currentSlipParameter(currentRank);
                            if ((enemySlipParameter != null))
                            {
                                return enemySlipParameter;
                            }
                            debug.warningLine("EnemyActionController : " + specifiedSlipParameterName + "の SlipParameterHolder にて SlipParameter アセットが存在しませんでした[" + GameObject.Name + "]");
                        }
                        else
                        {
                            debug.warningLine("EnemyActionController : " + specifiedSlipParameterName + "の SlipParameterHolder が存在しませんでした[" + GameObject.Name + "]");
                        }
                    }
				}
				if (BirthdayGameMaster.PlayBirthday && ExtraSlipParameterHolder != null)
				{
					return ExtraSlipParameterHolder.currentSlipParameter(currentRank);
				}
                if (SlipParameterHolder == null)
                {
                    return null;
                }
				return SlipParameterHolder.currentSlipParameter(currentRank);
			}
		}

		/// <summary>
		/// Locks this instance, not LockObject, so it does not wait on the spawn or attack-right
		/// methods.
		/// </summary>
		public virtual void setupBomb()
		{
			bool lockTaken = false;
			object lockedObject = this;
			try
			{
				Monitor.Enter(lockedObject, ref lockTaken);
				withBomb = true;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lockedObject);
				}
			}
		}

		/// <summary>
		/// Uses the same lock as setupBomb. finishDeadImplement and recoveryAll call it.
		/// </summary>
		public virtual void releaseBomb()
		{
			bool lockTaken = false;
			EnemyActionController enemyActionController = default(EnemyActionController);
			try
			{
				Monitor.Enter(enemyActionController = this, ref lockTaken);
				withBomb = false;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(enemyActionController);
				}
			}
		}

		/// <summary>
		/// onDeadForStats reads it to credit a kill by an attached bomb.
		/// </summary>
		public bool withBomb
		{
			get;
			protected set;
		}

		/// <summary>
		/// ForDead after finishDead, ForSuspend after finishDeadForSuspend, Invalid after
		/// recoveryAll.
		/// </summary>
		public HiddenType hiddenType { get; protected set; }

		/// <summary>
		/// Seconds an attack right may be held. doUpdate compares attackRightTimer against it.
		/// </summary>
		public virtual float returnAttackRightTimeLimit { get; } = 5f;

		/// <summary>
		/// Angle in degrees of the navigation vector in local space. It is 0 when there is no valid
		/// navigation.
		/// </summary>
		public float navigationVectorToAngleY { get; private set; }

		public bool isTargetLeftSide { get; private set; }

		/// <summary>
		/// Reads isActive, which onSlip*Start sets and onSlip*End clears. isSlipFire reads
		/// slipTimer instead.
		/// </summary>
		public bool isSlippingFire
		{
			get
			{
				return slipWorks[EnemySlipParameter.Type.Fire].isActive;
			}
		}

		public bool isSlippingAcid
		{
			get
			{
				return slipWorks[EnemySlipParameter.Type.Acid].isActive;
			}
		}

		/// <summary>
		/// The five damage fields are filled by collectInfo for each hit, or set to fixed values by
		/// selfDie. applyDamage*Variables writes them to the motion manager.
		/// </summary>
		public DamageDirection damageDirection { get; private set; }

		public DamageParts damageParts { get; private set; }

		public DamageScale damageScale { get; private set; }

		public DamageType damageType { get; private set; }

		public DamageAttribute damageAttribute { get; private set; }

		/// <summary>
		/// Multiplier passed to every enemyResistController.apply call. It is 1 after Awake and
		/// after recoveryAll.
		/// </summary>
		protected float stunRate { get; set; }

		/// <summary>
		/// This flag and the ones up to isNavigationCorrectable are cleared each late update and
		/// then rebuilt from the sequence track objects.
		/// </summary>
		public bool isPermitLookAt { get; private set; }

		public bool isUpdatableVision { get; private set; }

		public bool isForbidLoverBand { get; private set; }

		public bool isIgnoreTerrain { get; private set; }

		public bool isSuspendable { get; private set; }

		public GroundType groundType { get; private set; }

		/// <summary>
		/// Bitwise OR of every track object's ForbidDamageReaction value for the current frame.
		/// </summary>
		public uint forbidDamageReaction { get; private set; }

		public bool isSeqEnd { get; private set; }

		public bool isNavigationCorrectable { get; private set; }

		/// <summary>
		/// These component references are looked up once in doAwake on the same GameObject and stay
		/// null when the component is missing.
		/// </summary>
		public EnemyThinkBase enemyThink { get; private set; }

		public EnemyStrikeController enemyStrikeController { get; private set; }

		public EnemyDamageController enemyDamageController { get; private set; }

		public EnemyOverrideActionController enemyOverrideActionController { get; private set; }

		public SequenceTrackObject.EnemyCommonTrack myEnemyTrack
		{
			get
			{
				return EnemyTrack;
			}
		}

		public SequenceController mySequenceController { get; private set; }

		public CommandActionController myCommandActionController { get; private set; }

		public BasicAnimationController myBasicAnimController { get; private set; }

		public CommandRequester myCommandRequester { get; private set; }

		public SmoothAnimator mySmoothAnim { get; private set; }

		public MotionManager myMotionManager { get; private set; }

		public WwiseContainerApp wwiseContainerApp { get; private set; }

		public LookAtController lookAtController { get; private set; }

		public MovementController movementController { get; private set; }

		public Mesh myMesh { get; private set; }

		public ObjectEffectManager objectEffectManager { get; private set; }

		public app.Collision.HitController hitController { get; private set; }

		public EnemyStatus enemyStatus { get; private set; }

		public EnemyOrder enemyOrder { get; private set; }

		public EnemyGrappleBase enemyGrapple { get; private set; }

		/// <summary>
		/// When present, its currentRank replaces the game rank in resistParameter and
		/// slipParameter.
		/// </summary>
		public EnemyRankManager enemyRankManager { get; private set; }

		public via.motion.Motion myMotion { get; private set; }

		/// <summary>
		/// Alias used to pick from OtherResistParameterHolder. setSpawnInfo clears it and may set
		/// it again.
		/// </summary>
		public string specifiedResistParameterName
		{
			get
			{
				return SpecifiedResistParameterName;
			}
			set
			{
				SpecifiedResistParameterName = value;
			}
		}

		public string specifiedSlipParameterName
		{
			get
			{
				return SpecifiedSlipParameterName;
			}
			set
			{
				SpecifiedSlipParameterName = value;
			}
		}

		/// <summary>
		/// The setter is private, so only doAwake and setSpawnInfo change it.
		/// </summary>
		public Guid spawnerGUID
        {
			get
			{
				return SpawnerGUID;
			}
			private set
			{
				SpawnerGUID = value;
			}
        }

		/// <summary>
		/// Assigned only when ObjectManager returns a value. Otherwise it keeps its default.
		/// </summary>
		public EnemyID enemyID { get; private set; }

		/// <summary>
		/// Position at Awake, later replaced by the spawner object's position in setSpawnInfo.
		/// </summary>
		public vec3 spawnedPosition { get; private set; }

		public List<EnemyAimAssistController.Unit> aimAssistTargetMarkers
        {
			get
			{
				if (enemyAimAssistController == null)
				{
					return null;
				}
				return enemyAimAssistController.units;
			}
        }

		public AttackPermitGroup attackPermitGroupID
        {
			get
			{
				return AttackPermitGroupID;
			}
        }

		public float latestAnimationSpeedRateForRank
        {
			get
			{
				return LatestAnimationSpeedRateForRank;
			}
        }

		/// <summary>
		/// The setter is used only under LockObject by acquireAttackRight and returnAttackRight.
		/// </summary>
		public bool hasAttackRight
		{
			get
			{
				return HasAttackRight;
			}
			private set
			{
				// Acquiring the right resets the timer, so holding it again gives a full time
				// limit.
				HasAttackRight = value;
				if (HasAttackRight)
				{
					attackRightTimer = 0f;
				}
			}
		}

		/// <summary>
		/// Seconds since the right was acquired. doUpdate advances it.
		/// </summary>
		public float attackRightTimer { get; private set; }

		protected override void doAwake()
		{
			base.doAwake();
			// Every lookup below may return null. Later code null-checks most of these references
			// but uses enemyStatus, enemyThink and myCommandActionController directly in places.
			myCommandActionController = base.GameObject.getComponent<CommandActionController>();
			myBasicAnimController = base.GameObject.getComponent<BasicAnimationController>();
			mySmoothAnim = base.GameObject.getComponent<SmoothAnimator>();
			mySequenceController = base.GameObject.getComponent<SequenceController>();
			myMotionManager = base.GameObject.getComponent<MotionManager>();
			myCommandRequester = base.GameObject.getComponent<CommandRequester>();
			enemyStrikeController = base.GameObject.getComponent<EnemyStrikeController>();
			enemyDamageController = base.GameObject.getComponent<EnemyDamageController>();
			enemyOverrideActionController = base.GameObject.getComponent<EnemyOverrideActionController>();
			enemyStatus = base.GameObject.getComponent<EnemyStatus>();
			enemyOrder = base.GameObject.getComponent<EnemyOrder>();
			enemyThink = base.GameObject.getComponent<EnemyThinkBase>();
			wwiseContainerApp = base.GameObject.getComponent<WwiseContainerApp>();
			lookAtController = base.GameObject.getComponent<LookAtController>();
			movementController = base.GameObject.getComponent<MovementController>();
			objectEffectManager = base.GameObject.getComponent<ObjectEffectManager>();
			hitController = base.GameObject.getComponent<app.Collision.HitController>();
			enemyGrapple = base.GameObject.getComponent<EnemyGrappleBase>();
			enemyRankManager = base.GameObject.getComponent<EnemyRankManager>();
			myMesh = base.GameObject.getComponent<Mesh>();
			myMotion = base.GameObject.getComponent<via.motion.Motion>();
			Stamp = base.GameObject.getComponent<StampController>();
			// Makes one work entry for each slip type except Invalid. Code that reads slipWorks by
			// key depends on these entries existing.
			foreach (object value in Enum.GetValues(typeof(EnemySlipParameter.Type)))
			{
				if (EnemySlipParameter.Type.Invalid != (EnemySlipParameter.Type)value)
				{
					slipWorks.Add((EnemySlipParameter.Type)value, new SlipWork());
				}
			}
			// Runtime flags start cleared, and stunRate starts at the neutral multiplier 1.
			isForbidLoverBand = false;
			isIgnoreTerrain = false;
			isSuspendable = false;
			isFinishedDead = false;
			calledFinishedDead = false;
			isNeedOccludedCheck = true;
			isReserveSendBattleEnded = false;
			isNavigationCorrectable = false;
			isInCamera = false;
			isInCameraLive = false;
			HasAttackRight = false;
			isMarkedDeadStats = false;
			isDelayDoStarted = false;
			stunRate = 1f;
			// A random guid is used until setSpawnInfo supplies the spawner's.
			spawnerGUID = Guid.NewGuid();
			spawnedPosition = base.GameObject.Transform.Position;
			// The resistance is set up with the rank known at Awake. setSpawnInfo and
			// onSetThinkStateSet set it up again when the aliases or the think change.
			enemyResistController.initialize(base.GameObject, resistParameter);
            // getEnemyID returns a nullable value, so enemyID is left unset when this object has
            // no ID.
            var _nid = ObjectManager.getEnemyID(GameObject);
            if (_nid.HasValue)
            {
                enemyID = _nid.Value;
            }
			// Without a marker the controller stays uninitialized, and only its update and reset
			// run.
			if (enemyAimAssistMarker != null)
			{
				enemyAimAssistController.initialize(base.GameObject, enemyAimAssistMarker);
			}
		}

		/// <summary>
		/// Registers the command actions so the command action controller can run and find them.
		/// </summary>
		protected override void doStart()
		{
			base.doStart();
			myCommandActionController.regist(MyCommandActionContainer);
			EPVPartsDamage = base.GameObject.getComponent<EPVExpertPartsDamage>();
			// Volumes that are not updating at start are dropped for good. isOccluded checks
			// UpdateSelf again each time it is read.
			volumeOccludees = new List<VolumeOccludee>(Util.getComponentsInGameObjectOrChildren<VolumeOccludee>(base.GameObject));
			volumeOccludees.RemoveAll((VolumeOccludee o) => !o.GameObject.UpdateSelf);
		}

		/// <summary>
		/// Runs on the first next-start pass after doStart. The ragdoll is restarted here once, and
		/// the flag stops it from running again.
		/// </summary>
		protected override void doUpdateNextStart()
		{
			base.doUpdateNextStart();
			if (!isDelayDoStarted)
			{
				RagdollCharacter ragdollCharacter = base.GameObject.getComponent<RagdollCharacter>();
				if ((bool)ragdollCharacter)
				{
					ragdollCharacter.reStart();
				}
				isDelayDoStarted = true;
			}
		}

		protected override void doUpdate()
		{
			base.doUpdate();
			if ((bool)myMotionManager)
			{
				if ((bool)enemyThink && enemyThink.Target != null)
				{
					// The side test uses a 180-degree range, so every target counts as either left
					// or right of the enemy.
					isTargetLeftSide = MathEx.isLeftDeg(base.GameObject.Transform, enemyThink.Target.Transform.Position, 180f);
					myMotionManager.setBoolToMotionVariable(EnemyMotionHash.Variables.IsTargetToLeft, isTargetLeftSide);
				}
				float navigationAngleY = 0f;
				if (enemyThink != null && enemyThink.navigation != null && enemyThink.navigation.valid)
				{
					// The world-space navigation vector goes through the inverse world matrix into
					// local space, and then its angle on the XZ plane is taken in degrees.
					navigationAngleY = MathEx.xzAngleDeg(MathEx.multiplyNormal(MathEx.inverse(base.GameObject.Transform.WorldMatrix), enemyThink.navigation.navigationVector));
				}
				navigationVectorToAngleY = navigationAngleY;
				// This is written every update, so the motion sees 0 when navigation is missing or
				// invalid.
				myMotionManager.setFloatToMotionVariable(EnemyMotionHash.Variables.NavigationVectorToAngleY, navigationAngleY);
			}
			// The attack right goes back when there is no target, or after
			// returnAttackRightTimeLimit seconds (5 by default) counted from the moment it was
			// acquired.
			if (hasAttackRight)
			{
				if (enemyThink.Target == null)
				{
					returnAttackRight();
				}
				// Time is counted from the frame the right was acquired, because the
				// hasAttackRight setter reset the timer to 0.
				attackRightTimer += Application.ElapsedSecond;
				if (attackRightTimer >= returnAttackRightTimeLimit)
				{
					returnAttackRight();
				}
			}
            // slipParameter is read again for every slip type each frame. Every type in slipWorks
            // needs a unit from findUnit, or baseParameter is used without a check.
            if ((slipParameter != null))
            {
                foreach (KeyValuePair<EnemySlipParameter.Type, SlipWork> slipWork in slipWorks)
                {
                    SlipWork value = slipWork.Value;
                    EnemySlipParameter.BaseUnit baseParameter = slipParameter.findUnit(slipWork.Key);
                    // The decline timer is never reset while counting down, so once it reaches 0
                    // the built-up damage keeps falling every frame until a new slip starts and
                    // resets it.
                    value.declineIntervalTimer -= Application.ElapsedSecond;
                    if (value.declineIntervalTimer <= 0f)
                    {
                        // For example, DeclineTotalDamagePerSec 10 with a 0.5 s frame lowers
                        // totalDamage by 5. The next line clamps it at 0.
                        value.totalDamage -= baseParameter.DeclineTotalDamagePerSec * Application.ElapsedSecond;
                    }
                    if (value.totalDamage <= 0f)
                    {
                        value.totalDamage = 0f;
                    }
                    // slipTimer greater than 0 means the slip is running. onSlipEnd sets it to 0
                    // on the frame it runs out, but the damage for that last frame is still
                    // applied below.
                    if (!(value.slipTimer <= 0f))
                    {
                        value.slipTimer -= Application.ElapsedSecond;
                        if (value.slipTimer <= 0f)
                        {
                            onSlipEnd(slipWork.Key);
                        }
                        // For example, DamagePerSec 30 at 1/60 s takes 0.5 health this frame.
                        float slipDamage = baseParameter.DamagePerSec * Application.ElapsedSecond;
                        // Only the final tick, the one that would bring health to 0 or below, is
                        // checked. deadByReasonOfSlip is set before setHealth, so whoever reads
                        // the death can see the cause.
                        if (enemyDamageController.health <= slipDamage && !enemyStatus.IsDead)
                        {
                            if (canDeadBySlip(slipWork.Key))
                            {
                                deadByReasonOfSlip = slipWork.Key;
                            }
                            else
                            {
                                // When this slip type may not kill, the tick is cut so that
                                // exactly 1 health is left. At health 1 the tick is 0, so the
                                // enemy stays at 1 until the slip ends.
                                slipDamage = enemyDamageController.health - 1f;
                            }
                        }
                        enemyDamageController.setHealth(enemyDamageController.health - slipDamage);
                        // When the reaction timer runs out it restarts at ReactionIntervalTime and
                        // a slip reaction is requested. For example, an interval of 2 s gives a
                        // request every 2 s while the slip lasts.
                        value.reactionIntervalTimer -= Application.ElapsedSecond;
                        if (value.reactionIntervalTimer <= 0f)
                        {
                            value.reactionIntervalTimer = baseParameter.ReactionIntervalTime;
                            requestSlipAction(slipWork.Key);
                        }
                    }
                }
            }
		}

		protected override void doLateUpdate()
		{
			base.doLateUpdate();
			// The pending draw request is applied once, when the object updates but is not drawn
			// yet.
			if (isPossibleEnableDrawSelf())
			{
				base.GameObject.DrawSelf = true;
				isRequestEnableDrawSelf = false;
			}
			bool isEnableSubAdjustPress = false;
			// The track flags are reset before the callback ORs them back together. groundType and
			// the speed type keep the value from the last track object the callback visits.
			if (myEnemyTrack != null && mySequenceController != null)
			{
				isPermitLookAt = false;
				isUpdatableVision = false;
				isForbidLoverBand = false;
				isIgnoreTerrain = false;
				isSuspendable = false;
				groundType = GroundType.Ground;
				forbidDamageReaction = 0u;
				isSeqEnd = false;
				isNavigationCorrectable = false;
				EnemyRankParameter.SpeedRateType ActiveAnimationSpeedForRankTmp = EnemyRankParameter.SpeedRateType.None;
				mySequenceController.doSomethingFromHighestWeightTrackObj(0, myEnemyTrack, delegate(SequenceTrackObject.EnemyCommonTrack obj)
				{
					isPermitLookAt = (isPermitLookAt || obj.IsLookAt);
					isUpdatableVision = (isUpdatableVision || obj.IsUpdatableVision);
					isForbidLoverBand = (isForbidLoverBand || obj.IsForbidLoverBand);
					isIgnoreTerrain = (isIgnoreTerrain || obj.IsIgnoreTerrain);
					isSuspendable = (isSuspendable || obj.IsSuspendable);
					isSeqEnd = (isSeqEnd || obj.IsSeqEnd);
					groundType = obj.GroundType;
					forbidDamageReaction |= obj.ForbidDamageReaction;
					isEnableSubAdjustPress = (isEnableSubAdjustPress || obj.IsEnableSubAdjustPress);
					isNavigationCorrectable = (isNavigationCorrectable || obj.IsNavigationCorrectable);
					ActiveAnimationSpeedForRankTmp = obj.ActiveAnimationSpeedForRank;
				});
				// Sent every late update, so the movement controller follows the current track.
				setSubAdjustPress(isEnableSubAdjustPress);
				// The blend restarts only when the track moves between "no speed type" and "some
				// speed type". A switch from one speed type straight to another keeps the old
				// target until the type falls back to None.
				if ((ActiveAnimationSpeedForRankTmp == EnemyRankParameter.SpeedRateType.None && LatestActiveAnimationSpeedForRank != 0) || (ActiveAnimationSpeedForRankTmp != 0 && LatestActiveAnimationSpeedForRank == EnemyRankParameter.SpeedRateType.None))
				{
					AnimationSpeedForRankTimer = 0f;
					if (ActiveAnimationSpeedForRankTmp == EnemyRankParameter.SpeedRateType.None)
					{
						// Blending back to 1 starts from the rate currently in use, not from the
						// old target, so a blend that is cut off part way does not jump.
						DefaultAnimationSpeedRateForRank = LatestAnimationSpeedRateForRank;
						TargetAnimationSpeedRateForRank = 1f;
					}
					else
					{
						DefaultAnimationSpeedRateForRank = 1f;
						// A speed type not listed here leaves the previous target in place.
						switch (ActiveAnimationSpeedForRankTmp)
						{
						case EnemyRankParameter.SpeedRateType.Attack:
							TargetAnimationSpeedRateForRank = SingletonBehavior<BattleRankManager>.Instance.rankParameter.AnimationSpeedRateForAttack;
							break;
						case EnemyRankParameter.SpeedRateType.Move:
							TargetAnimationSpeedRateForRank = SingletonBehavior<BattleRankManager>.Instance.rankParameter.AnimationSpeedRateForMove;
							break;
						case EnemyRankParameter.SpeedRateType.Damage:
							TargetAnimationSpeedRateForRank = SingletonBehavior<BattleRankManager>.Instance.rankParameter.AnimationSpeedRateForDamage;
							break;
						}
					}
				}
				AnimationSpeedForRankTimer += Application.ElapsedSecond;
				// rateRange is signed, so blends toward rates below 1 also work.
				float rateRange = TargetAnimationSpeedRateForRank - DefaultAnimationSpeedRateForRank;
				// The blend takes AnimationSpeedInterpolateTime (1/12 s). For example, going from
				// 1 to 1.5 gives 1.25 after 1/24 s and stays at 1.5 from 1/12 s on.
				float blendRate = math.clamp(AnimationSpeedForRankTimer / AnimationSpeedInterpolateTime, 0f, 1f);
				LatestAnimationSpeedRateForRank = DefaultAnimationSpeedRateForRank + rateRange * blendRate;
				// Recorded after the blend so the next frame can compare speed types.
				LatestActiveAnimationSpeedForRank = ActiveAnimationSpeedForRankTmp;
			}
			// After the body is finished dead, only isInCamera is updated, and only when the
			// dead-end check is turned on. isInCameraLive keeps its last value from life.
			if (isFinishedDead)
			{
				if (DeadEndCheck.isUseCameraInCheck)
				{
					isInCamera = SingletonBehavior<CameraManager>.Instance.isInCameraView(base.GameObject.Transform.Position, DeadEndCheck.checkRangeRate.x, DeadEndCheck.checkRangeRate.y);
					if (SingletonBehavior<CameraManager>.Instance.playerCamera != null && DeadEndCheck.distance > 0f && MathEx.sq(DeadEndCheck.distance) >= MathEx.distanceSq(SingletonBehavior<CameraManager>.Instance.playerCamera.GameObject.Transform.Position, base.GameObject.Transform.Position))
					{
						isInCamera = isInCamera;
					}
				}
				else
				{
					isInCamera = false;
				}
			}
			else
			{
				// While alive, the camera test uses the full range rate 1 by 1.
				isInCameraLive = SingletonBehavior<CameraManager>.Instance.isInCameraView(base.GameObject.Transform.Position, 1f, 1f);
			}
			if (enemyResistController != null)
			{
				// The resistance controller is updated once per late update, after the camera
				// checks.
				enemyResistController.update();
			}
			// Generator requests are stored under the lock and applied here, once per late update,
			// on the update side.
			if (RequestOperationFromGenerator != 0)
			{
				setOperationFromGenerator(RequestOperationFromGenerator);
				RequestOperationFromGenerator = EnemyGenerator.Operation.None;
			}
			if (enemyAimAssistController != null)
			{
				// Aim assist is updated last.
				enemyAimAssistController.update();
			}
		}

		/// <summary>
		/// Unregisters from the ray cast holder only if that singleton still exists.
		/// </summary>
		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			if (SingletonBehavior<EnemyRayCastHolder>.Instance != null)
			{
				SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequestOwner(base.GameObject);
			}
		}

		/// <summary>
		/// Sends the battle-ended message again if it was held back. It then rebuilds the
		/// resistance, so a rank or alias change since Awake takes effect.
		/// </summary>
		public virtual void onSetThinkStateSet(AIThinkStateSet thinkStateSet)
		{
			if (isReserveSendBattleEnded)
			{
				sendBattleEnded();
			}
			enemyResistController.initialize(base.GameObject, resistParameter);
		}

		public virtual void onAppear(int appearType)
		{
		}

		/// <summary>
		/// The send happens even when the handle is 0. The flag only marks it to be sent again.
		/// </summary>
		public virtual void sendBattleEnded()
		{
			// The send is marked to be tried again on the next think-set change while the handle
			// is still 0.
			isReserveSendBattleEnded = enemyOrder.progressiveHandle == 0;
			SingletonBehavior<GameFlowFsmManager>.Instance.sendBattleEnded(enemyOrder.progressiveHandle);
		}

		public CommandAction findCommandAction(int actionNo)
		{
			// An action the container does not hold (the external event action, -2) answers null, as the callers check.
			return System.Linq.Enumerable.FirstOrDefault(MyCommandActionContainer.actions, action => action.ID == actionNo);
		}

		/// <summary>
		/// Writes the movement flag only when it differs, and does nothing without a movement
		/// controller. The other movement setters below follow the same rule.
		/// </summary>
		public void setVerticalToGround(bool flag)
		{
			if (movementController != null && movementController.IsVerticalToGround != flag)
			{
				movementController.IsVerticalToGround = flag;
			}
		}

		public void setPushBackNormal(bool flag)
		{
			if (movementController != null && movementController.IsPushbackNormal != flag)
			{
				movementController.IsPushbackNormal = flag;
			}
		}

		/// <summary>
		/// With no movement controller the enemy counts as grounded. Otherwise both IsGround and
		/// IsFoundGround must hold.
		/// </summary>
		public bool isFoundGround()
		{
			if (movementController == null)
			{
				return true;
			}
			return movementController.IsGround && movementController.IsFoundGround;
		}

		public void setAdjustPress(bool flag)
		{
			if (movementController != null && movementController.IsAdjust != flag)
			{
				movementController.IsAdjust = flag;
			}
		}

		public void setFallMovement(bool flag)
		{
			if (movementController != null && movementController.IsFall != flag)
			{
				movementController.IsFall = flag;
			}
		}

		/// <summary>
		/// The base keeps the direction. setSubAdjustPress reads this each time it runs.
		/// </summary>
		public virtual bool isNeedKeepDirection()
		{
			return true;
		}

		public void setSubAdjustPress(bool flag)
		{
			if (movementController != null)
			{
				if (movementController.IsSubAdjust != flag)
				{
					movementController.IsSubAdjust = flag;
				}
				// Assigned every call, even when IsSubAdjust did not change.
				movementController.IsSubAdjustKeepDirection = isNeedKeepDirection();
			}
		}

		/// <summary>
		/// Clearing isMarkedCounter lets the next endStrikeMarker record this strike's stats.
		/// </summary>
		public void startStrikeMarker()
		{
			if (enemyStrikeController != null)
			{
				enemyStrikeController.startHitMarker();
			}
			isMarkedCounter = false;
		}

		/// <summary>
		/// Runs the onEndStrike hook, closes the hit marker and gives back the attack right before
		/// the stats. The stats run only once until startStrikeMarker is called again.
		/// </summary>
		public void endStrikeMarker()
		{
			onEndStrike();
			if (enemyStrikeController != null)
			{
				enemyStrikeController.endHitMarker();
			}
			returnAttackRight();
			if (!isMarkedCounter)
			{
				isMarkedCounter = true;
				// A strike that hit nothing adds an EmAttackFailed rank point.
				if (!enemyStatus.isStrikeHitted)
				{
					SingletonBehavior<GameManager>.Instance.addRankPointOther(GameManager.RankPointType.EmAttackFailed);
					// Distances are compared as squares. For example, an avoid distance of 2
					// allows a planar squared distance up to 4.
					if (enemyThink != null && enemyThink.targetStatus != null && SingletonBehavior<Achievement>.Instance != null && enemyThink.targetStatus.isCrouch && (MathEx.distanceXZSq(base.GameObject.Transform.Position, enemyThink.Target.Transform.Position) <= MathEx.sq(SingletonBehavior<Achievement>.Instance.avoidInTheSquatDistance)) && SingletonBehavior<Telemetry>.Instance != null)
					{
						SingletonBehavior<Telemetry>.Instance.addCountOthers(Telemetry.OtherCountType.CountOfAvoidInTheSquat);
					}
				}
				// A guarded strike is counted separately, whether or not it hit.
				if (enemyStatus.isTargetGuarded)
				{
					if (SingletonBehavior<Achievement>.Instance != null)
					{
						SingletonBehavior<Achievement>.Instance.addCount(Achievement.VariablesTagID.CountOfSucceededGuards);
					}
					if (SingletonBehavior<Telemetry>.Instance != null)
						SingletonBehavior<Telemetry>.Instance.addCountOthers(Telemetry.OtherCountType.CountOfSucceededGuards);
				}
			}
		}

		public bool isStrikeMarked()
		{
			return enemyStatus.isStrikeHitted;
		}

		public bool isStrikedTargetGuarded()
		{
			return enemyStatus.isTargetGuarded;
		}

		public bool isTransitionToGrapple()
		{
			if (enemyStrikeController == null)
			{
				return false;
			}
			return enemyStrikeController.strikeResult.isTransitionToGrapple;
		}

		/// <summary>
		/// Clears the strike result under LockObject. onGiveDamage and onGiveResist call it, so a
		/// hit taken mid-strike drops that strike's result.
		/// </summary>
		public void clearStrikeMarked()
		{
			bool lockTaken = false;
			object lockedObject = default(object);
			try
			{
				Monitor.Enter(lockedObject = LockObject, ref lockTaken);
				if (enemyStrikeController != null)
				{
					enemyStrikeController.strikeResult.clear();
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lockedObject);
				}
			}
		}

		public void setPermitAimAssistTarget(string jointName, bool flag)
		{
			// Passed straight through to the aim assist controller by joint name.
			enemyAimAssistController.setPermit(jointName, flag);
		}

		protected virtual void onEndStrike()
		{
		}

		/// <summary>
		/// Setting the property also resets attackRightTimer to 0.
		/// </summary>
		public void acquireAttackRight()
		{
			bool lockTaken = false;
			object lockedObject = default(object);
			try
			{
				Monitor.Enter(lockedObject = LockObject, ref lockTaken);
				hasAttackRight = true;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lockedObject);
				}
			}
		}

		/// <summary>
		/// The blackboard is told with reason Hitted even when no right is held. Monitor is
		/// re-entrant, so callers that already hold LockObject do not block here.
		/// </summary>
		public void returnAttackRight()
		{
			bool lockTaken = false;
			object lockedObject = default(object);
			try
			{
				Monitor.Enter(lockedObject = LockObject, ref lockTaken);
				// This reads enemyThink.Target directly, so enemyThink must exist.
				SingletonBehavior<AIWorldBlackBoard>.Instance.returnAttackPermit(base.GameObject, enemyThink.Target, AttackPermitReturnReason.Hitted);
				hasAttackRight = false;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lockedObject);
				}
			}
		}

		protected virtual bool canSelfSuspend()
		{
			// The base enemy never suspends itself.
			return false;
		}

		/// <summary>
		/// hiddenType is set even when finishDeadImplement returns false because the enemy was
		/// already finished.
		/// </summary>
		public virtual bool finishDeadForSuspend(bool needChangeDeadbody, bool needOccludedCheck)
		{
			bool result = finishDeadImplement(needChangeDeadbody, needOccludedCheck);
			hiddenType = HiddenType.ForSuspend;
			return result;
		}

		/// <summary>
		/// The sealed unlock and hiddenType run whether or not finishDeadImplement did the work on
		/// this call.
		/// </summary>
		public virtual bool finishDead(bool needChangeDeadbody = true, bool needOccludedCheck = true)
		{
			bool result = finishDeadImplement(needChangeDeadbody, needOccludedCheck);
			if (BirthdayGameMaster.PlayBirthday && BirthdayGameMaster.ReferenceService != null)
			{
				BirthdaySealedSetting birthdaySealedSetting = BirthdayGameMaster.ReferenceService.getSealedSetting();
				if (birthdaySealedSetting != null)
				{
					birthdaySealedSetting.unlockSealed(base.GameObject);
				}
			}
			hiddenType = HiddenType.ForDead;
			return result;
		}

		protected virtual bool finishDeadImplement(bool needChangeDeadbody, bool needOccludedCheck)
		{
			// A second call returns false and does nothing. The flag is cleared only by
			// recoveryAll.
			if (isFinishedDead)
			{
				return false;
			}
			// Both slips end first, so their timers stop and their motion flags clear before the
			// body is retired.
			onSlipEnd(EnemySlipParameter.Type.Fire);
			onSlipEnd(EnemySlipParameter.Type.Acid);
			returnAttackRight();
			isFinishedDead = true;
			// isInCamera starts as true on death, so the body counts as seen until the first late
			// update checks it.
			isInCamera = true;
			// A pending draw request from spawn is dropped.
			isRequestEnableDrawSelf = false;
			calledFinishedDead = true;
			if (EPVPartsDamage != null)
			{
				EPVPartsDamage.finish(AttackUserData.Attribute.AttrFire);
				EPVPartsDamage.finish(AttackUserData.Attribute.AttrAcid);
				EPVPartsDamage.killAll();
			}
			EPVExpertAuto ePVExpertAuto = base.GameObject.getComponent<EPVExpertAuto>();
			if (ePVExpertAuto != null)
			{
				ePVExpertAuto.finishAll();
			}
			if (myMotionManager != null)
			{
				myMotionManager.setBoolToMotionVariable(EnemyMotionHash.Variables.IsSlippingFire, false);
				myMotionManager.setBoolToMotionVariable(EnemyMotionHash.Variables.IsSlippingAcid, false);
			}
			if (hitController != null)
			{
				// Hit requests stay off until recoveryAll turns them back on.
				hitController.RequestEnabled = false;
			}
			// A swap body is made only when a Prefab is set and the caller asks for one. The new
			// body gets a link to this living object.
			if (DeadBodyPrefab.Valid && needChangeDeadbody)
			{
				GameObject gameObject = DeadBodyPrefab.instantiate(base.GameObject.Transform.Position, base.GameObject.Transform.Rotation);
				if (gameObject != null)
				{
					EnemyDeadbodyController component = gameObject.getComponent<EnemyDeadbodyController>();
					if (component != null)
					{
						// The dead body is linked to this living object.
						component.setLivingBody(base.GameObject);
					}
				}
			}
			isNeedOccludedCheck = needOccludedCheck;
			if (enemyThink != null)
			{
				// The think is put to sleep and loses its target, so no new actions are chosen
				// after death.
				enemyThink.sleep();
				enemyThink.setTarget(null, EnemyThinkBase.ReasonType.Outer);
			}
			// The blackboard counts the kill and drops any attack permit held by this enemy.
			SingletonBehavior<AIWorldBlackBoard>.Instance.killedEnemy();
			SingletonBehavior<AIWorldBlackBoard>.Instance.clearAttackPermit(base.GameObject);
			SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequestOwner(base.GameObject);
			releaseBomb();
			return true;
		}

		public virtual void recoveryAll()
		{
			bool lockTaken = false;
			object lockedObject = default(object);
			try
			{
				Monitor.Enter(lockedObject = LockObject, ref lockTaken);
				if (enemyRankManager != null)
				{
					// The rank is refreshed before anything else.
					enemyRankManager.upToDate();
				}
				returnAttackRight();
				releaseBomb();
				// Clears the death and slip state so a pooled enemy can be used again. Motion
				// variables are reset before the think and command action restart so the restart
				// sees a clean state.
				isFinishedDead = false;
				calledFinishedDead = false;
				isReserveSendBattleEnded = false;
				isNeedOccludedCheck = true;
				stunRate = 1f;
				navigationVectorToAngleY = 0f;
				isTargetLeftSide = false;
				isMarkedDeadStats = false;
				hiddenType = HiddenType.Invalid;
				// The enemy must appear again before it counts as appeared.
				enemyStatus.isAppeared = false;
				// Every slip timer and total goes back to 0 without calling onSlip*End. Any active
				// flag that is still set stays as it was.
				foreach (SlipWork value in slipWorks.Values)
				{
					value.totalDamage = 0f;
					value.declineIntervalTimer = 0f;
					value.slipTimer = 0f;
					value.reactionIntervalTimer = 0f;
				}
				if (myMotionManager != null)
				{
					// For every hash in EnemyMotionHash.Hashes, the FSM variables are reset first
					// and then the plain motion variables.
					EnemyMotionHash.Hashes.ForEach(delegate(uint hash)
					{
						myMotionManager.resetMotionFsmVariable(hash);
					});
					EnemyMotionHash.Hashes.ForEach(delegate(uint hash)
					{
						myMotionManager.resetMotionVariable(hash);
					});
				}
				// forgetPullAhead also resets the Grapple resistance, and resetAll resets the
				// rest.
				forgetDamage();
				forgetDie();
				forgetPullAhead();
				enemyResistController.resetAll();
				if (hitController != null)
				{
					// This undoes the hit disabling in finishDeadImplement and clears skip IDs
					// kept from the old life.
					hitController.RequestEnabled = true;
					hitController.clrRequestSkipId();
				}
				if (Stamp != null)
				{
					Stamp.clearStamp();
				}
				// EPVExpertAuto restarts only while the status still reports dead.
				// finishDeadImplement had called finishAll on it.
				if (enemyStatus != null && enemyStatus.IsDead)
				{
					EPVExpertAuto component = base.GameObject.getComponent<EPVExpertAuto>();
					if (component != null)
					{
						component.restart();
					}
				}
				if (enemyThink != null)
				{
					enemyThink.restart();
				}
				if (myCommandActionController != null)
				{
					myCommandActionController.restart();
				}
				// Restarts the ragdoll only when the delayed start has already run. Before that,
				// doUpdateNextStart does the same thing once.
				if (isDelayDoStarted)
				{
					RagdollCharacter ragdollCharacter = base.GameObject.getComponent<RagdollCharacter>();
					if ((bool)ragdollCharacter)
					{
						ragdollCharacter.reStart();
					}
				}
				if (enemyAimAssistController != null)
				{
					enemyAimAssistController.reset();
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lockedObject);
				}
			}
		}

		public virtual void completeForceSpawn(EnemySpawnInfo info)
		{
		}

		/// <summary>
		/// The base records only whether a draw request should wait. doLateUpdate carries it out.
		/// </summary>
		public virtual void spawn(EnemySpawnInfo info, EnemySpawnInfoOptionBase option)
		{
			bool lockTaken = false;
			object lockedObject = default(object);
			try
			{
				Monitor.Enter(lockedObject = LockObject, ref lockTaken);
				isRequestEnableDrawSelf = info.IsWaitRequestCommandAction;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lockedObject);
				}
			}
		}

		/// <summary>
		/// Base suspend hooks finish at once and report success.
		/// </summary>
		public virtual bool beginSuspend(EnemySpawnInfoOptionBase option, GameObject targetPoint)
		{
			return true;
		}

		public virtual bool isCompletedSuspend(EnemySpawnInfoOptionBase option)
		{
			return true;
		}

		/// <summary>
		/// Always returns true, even when the enemy was already finished dead and nothing changed.
		/// </summary>
		public virtual bool suspend(EnemySpawnInfoOptionBase option)
		{
			bool lockTaken = false;
			object lockedObject = default(object);
			try
			{
				Monitor.Enter(lockedObject = LockObject, ref lockTaken);
				// A suspend ends like a death but without a swap body or an occlusion check, and
				// it sets HiddenType.ForSuspend instead of ForDead.
				finishDeadForSuspend(needChangeDeadbody: false, needOccludedCheck: false);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lockedObject);
				}
			}
			return true;
		}

		public virtual bool resume(EnemySpawnInfoOptionBase option, EnemyResumePoint resumePoint)
		{
			return true;
		}

		/// <summary>
		/// Without a resistance controller the rate is 1, so damage stays unscaled.
		/// </summary>
		public virtual float calcDamageRate(DamageInfo damageInfo)
		{
			if (enemyResistController == null)
			{
				return 1f;
			}
			return enemyResistController.calcDamageRate(damageInfo);
		}

		public virtual void giveDamage(DamageInfo damageInfo, Dictionary<PartsType, float> stunPartsByDamage)
		{
			// If damage reactions are disabled in the status, the hit is dropped before
			// retargeting, so it is not recorded, builds no slip and gives no stats.
			if (!enemyStatus.isEnableDamageReaction)
			{
				return;
			}
			// The player becomes the target before the forbid check, so even a forbidden hit turns
			// the enemy.
			if (enemyThink != null)
			{
				enemyThink.setTarget(GameManager.getPlayer(), EnemyThinkBase.ReasonType.Damaged);
			}
			// When the reaction is forbidden, the enemy still turns on the player, but nothing
			// else about the hit is recorded.
			if (isForbidDamageReactionByInfo(damageInfo))
			{
				debug.traceLine("ダメージリアクション禁止中の攻撃だった");
				return;
			}
			hasDamage = true;
			// The damage fields are filled before slip and resistance, so every hook below reads
			// this hit's values.
			collectInfo(damageInfo);
			if (slipParameter != null)
			{
				EnemySlipParameter.Type type = EnemySlipParameter.Type.Invalid;
				// Fire is checked before Acid, so a hit with both attributes builds up only Fire.
				if (damageInfo.AttackUserData.isAttribute(AttackUserData.Attribute.AttrFire) && slipParameter.isEnable(EnemySlipParameter.Type.Fire))
				{
					type = EnemySlipParameter.Type.Fire;
				}
				else if (damageInfo.AttackUserData.isAttribute(AttackUserData.Attribute.AttrAcid) && slipParameter.isEnable(EnemySlipParameter.Type.Acid))
				{
					type = EnemySlipParameter.Type.Acid;
				}
				if (type != EnemySlipParameter.Type.Invalid)
				{
					SlipWork slipWork = slipWorks[type];
					// Damage builds up across hits. For example, with TotalDamage 100, hits of 60
					// and 50 bring the total to 110, the slip starts, and onSlip*Start sets the
					// total back to 0.
					slipWork.totalDamage += damageInfo.Damage;
					EnemySlipParameter.BaseUnit baseUnit = slipParameter.findUnit(type);
					float requiredDamage = baseUnit.TotalDamage;
					// Built-up damage must reach the unit's TotalDamage to start a slip, and
					// starting one clears the total. A hit below that amount during a running slip
					// only refreshes its ValidTime.
					if (slipWork.totalDamage >= requiredDamage)
					{
						onSlipStart(type, damageInfo);
					}
					else if (slipWork.slipTimer > 0f)
					{
						slipWork.slipTimer = baseUnit.ValidTime;
					}
				}
			}
			else if (EPVPartsDamage != null)
			{
				EPVPartsDamage.setEnableDamageType(damageInfo.AttackUserData);
				EPVPartsDamage.requestAutoFinish();
			}
			// Resistance on other parts is applied before the main parts. If onMultiResist returns
			// false, no reaction branch runs, but stats are still recorded.
			EnemyResistController.MultiResistResultSet multiResistResultSet = applyResistOtherParts(damageInfo, stunPartsByDamage);
			bool allowReaction = true;
			if (multiResistResultSet != null)
			{
				allowReaction = onMultiResist(damageInfo, multiResistResultSet);
			}
			ResistResultSet resistResultSet = applyResistParts(damageInfo);
			// Only one reaction branch runs for each hit. Each branch also requires allowReaction, the
			// result of onMultiResist.
			if (resistResultSet.result == ResistResult.Succeeded && allowReaction)
			{
				onGiveResist(damageInfo, resistResultSet);
				requestResistAction(resistResultSet);
			}
			else if (resistResultSet.result == ResistResult.Damaged && allowReaction)
			{
				onGiveDamage(damageInfo, resistResultSet);
				requestDamageAction(resistResultSet);
			}
			else if (resistResultSet.result == ResistResult.BlownAway && allowReaction)
			{
				onGiveBlownAway(damageInfo, resistResultSet);
				requestBlownAwayAction(resistResultSet);
			}
			else if (resistResultSet.result == ResistResult.Lost && allowReaction)
			{
				onGiveLostParts(damageInfo, resistResultSet);
				requestLostPartsAction(resistResultSet);
			}
			else if (resistResultSet.result == ResistResult.PullAhead && allowReaction)
			{
				onGivePullAhead(damageInfo, resistResultSet);
			}
			// Stats come after the reaction. A hit that leaves health at zero records dead stats
			// instead of damage stats.
			if (enemyStatus != null)
			{
				if (!enemyStatus.isHealthZero)
				{
					onDamageForStats(damageInfo);
				}
				else
				{
					onDeadForStats(damageInfo);
				}
			}
		}

		public virtual void forgetDamage()
		{
			hasDamage = false;
		}

		/// <summary>
		/// Also resets the Grapple resistance, so the next grapple is checked from the start.
		/// </summary>
		public virtual void forgetPullAhead()
		{
			hasPullAhead = false;
			if (enemyResistController != null)
			{
				enemyResistController.reset(EnemyResistParameter.EnemyResistType.Grapple);
			}
		}

		/// <summary>
		/// Unlike giveDamage, this skips the isEnableDamageReaction check and does not retarget.
		/// Only the forbid check can stop it.
		/// </summary>
		public virtual void giveDie(DamageInfo damageInfo)
		{
			if (isForbidDamageReactionByInfo(damageInfo))
			{
				return;
			}
			hasDie = true;
			collectInfo(damageInfo);
			ResistResultSet resistResultSet = applyResistParts(damageInfo);
			onGiveDead(damageInfo, resistResultSet);
			requestDeadAction();
			onDeadForStats(damageInfo);
		}

		public virtual void forgetDie()
		{
			hasDie = false;
			deadByReasonOfSlip = EnemySlipParameter.Type.Invalid;
		}

		/// <summary>
		/// Skips the forbid and resistance checks and records no stats. The fixed damage fields
		/// give the death motion defined values.
		/// </summary>
		public virtual void selfDie(SelfDieReasonType reason)
		{
			hasDie = true;
			enemyDamageController.setHealth(0f);
			damageDirection = DamageDirection.Front;
			damageParts = DamageParts.Body;
			damageScale = DamageScale.S;
			damageType = DamageType.Strike;
			damageAttribute = DamageAttribute.None;
			requestDeadAction();
		}

		protected virtual void onDamageForStats(DamageInfo damageInfo)
		{
			float rankDamage = damageInfo.Damage;
			// For bombs and grenades, rank points use DamageMax rather than the damage actually
			// dealt.
			if (isDamageByBomb(damageInfo) || isDamageByGrenade(damageInfo))
			{
				rankDamage = damageInfo.DamageMax;
			}
			// For example, 30 damage with AddRankPointForDamage 0.1 adds 3 rank points.
			SingletonBehavior<GameManager>.Instance.addRankPointPlAttackHit(rankDamage * SingletonBehavior<BattleRankManager>.Instance.rankParameter.AddRankPointForDamage);
			if (BirthdayGameMaster.PlayBirthday && ExtraUnit != null && ExtraUnit.TimeScore.Valid)
			{
				IPlayerStatus playerStatus = Util.getCharacterStatus<IPlayerStatus>(GameManager.getPlayer());
				// Each hit position gets an equal share of 0.5. For example, 2 positions give 0.25
				// each before the player's bonus rate. An empty position list gives a divisor of
				// 0.
				float avg = 0.5f / damageInfo.DamagePositionList.Count;
				damageInfo.DamagePositionList.ForEach(delegate(vec3 u)
				{
					// One bonus prefab is spawned at each hit position.
					GameObject gameObject = ExtraUnit.TimeScore.instantiate(u);
					if (gameObject != null)
					{
						gameObject.getComponent<BirthdayBonusGUI>().setupParam(new BirthdayBonusGUI.SetupParamClass(avg * playerStatus.passiveHitTimeBonusRate));
					}
				});
			}
		}

		protected virtual void onDeadForStats(DamageInfo damageInfo)
		{
			// Dead stats are counted once per life. The flag is cleared only by recoveryAll, so
			// giveDamage and giveDie reaching zero health on the same kill count only once.
			if (isMarkedDeadStats)
			{
				return;
			}
			isMarkedDeadStats = true;
			float rankDamage = damageInfo.Damage;
			if (isDamageByBomb(damageInfo) || isDamageByGrenade(damageInfo))
			{
				rankDamage = damageInfo.DamageMax;
			}
			SingletonBehavior<GameManager>.Instance.addRankPointPlAttackHit(rankDamage * SingletonBehavior<BattleRankManager>.Instance.rankParameter.AddRankPointForDamage);
			if (BirthdayGameMaster.PlayBirthday && ExtraUnit != null && ExtraUnit.TimeScore.Valid && BirthdayGameMaster.TimerService != null)
			{
				IPlayerStatus playerStatus = Util.getCharacterStatus<IPlayerStatus>(GameManager.getPlayer());
				// On a kill the 4 is shared the same way. For example, 4 positions give 1 each
				// before calcBonusTime.
				float avg = 4f / damageInfo.DamagePositionList.Count;
				damageInfo.DamagePositionList.ForEach(delegate(vec3 u)
				{
					GameObject gameObject = ExtraUnit.TimeScore.instantiate(u);
					if (gameObject != null)
					{
						float bonusTime = BirthdayGameMaster.TimerService.calcBonusTime(avg, damageInfo);
						gameObject.getComponent<BirthdayBonusGUI>().setupParam(new BirthdayBonusGUI.SetupParamClass(bonusTime * playerStatus.passiveHitTimeBonusRate));
					}
				});
			}
			if (isDamageByKnife(damageInfo) && SingletonBehavior<Achievement>.Instance != null)
			{
				SingletonBehavior<Achievement>.Instance.addCount(Achievement.VariablesTagID.CountOfKilledByKnife);
			}
			// An attached-bomb kill needs bomb damage while withBomb is set.
			if (isDamageByBomb(damageInfo) && withBomb)
			{
				if (SingletonBehavior<Achievement>.Instance != null)
				{
					SingletonBehavior<Achievement>.Instance.addCount(Achievement.VariablesTagID.CountOfKilledByAttachBomb);
				}
				if (SingletonBehavior<Telemetry>.Instance != null)
				{
					SingletonBehavior<Telemetry>.Instance.addCountOthers(Telemetry.OtherCountType.CountOfKilledByAttachBomb);
				}
			}
			if (SingletonBehavior<Telemetry>.Instance != null)
			{
				// Dead enemies are counted per enemyID. An enemy without an ID reports its
				// default.
				SingletonBehavior<Telemetry>.Instance.addCountDeadEnemy(enemyID);
			}
		}

		/// <summary>
		/// True when any attacking object has a Weapon whose ID is Knife.
		/// </summary>
		protected bool isDamageByKnife(DamageInfo damageInfo)
		{
			foreach (GameObject attackGameObject in damageInfo.AttackGameObjectList)
			{
				Weapon component = attackGameObject.getComponent<Weapon>();
				if (!(component == null) && component.weaponID == WeaponID.Knife)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when any attacking object has a Bomb component.
		/// </summary>
		protected bool isDamageByBomb(DamageInfo damageInfo)
		{
			foreach (GameObject attackGameObject in damageInfo.AttackGameObjectList)
			{
				Bomb component = attackGameObject.getComponent<Bomb>();
				if (!(component == null))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when any attacking object is a BulletBase fired from a GrenadeLauncher. ownerWeapon
		/// is used without a check.
		/// </summary>
		protected bool isDamageByGrenade(DamageInfo damageInfo)
		{
			foreach (GameObject attackGameObject in damageInfo.AttackGameObjectList)
			{
				BulletBase component = attackGameObject.getComponent<BulletBase>();
				if (!(component == null) && component.ownerWeapon.weaponID == WeaponID.GrenadeLauncher)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Writes the enum values as integers, so changing an enum's order changes what the motion
		/// reads.
		/// </summary>
		private void applyDamageBaseVariables()
		{
			if (myMotionManager != null)
			{
				myMotionManager.setIntegerToMotionVariable(EnemyMotionHash.Variables.DamageDirection, (int)damageDirection);
				myMotionManager.setIntegerToMotionVariable(EnemyMotionHash.Variables.DamageParts, (int)damageParts);
				myMotionManager.setIntegerToMotionVariable(EnemyMotionHash.Variables.DamageScale, (int)damageScale);
				myMotionManager.setIntegerToMotionVariable(EnemyMotionHash.Variables.DamageType, (int)damageType);
				myMotionManager.setIntegerToMotionVariable(EnemyMotionHash.Variables.DamageAttribute, (int)damageAttribute);
			}
		}

		public virtual void applyDamageVariables()
		{
			applyDamageBaseVariables();
			// Packs the five damage variables into one animation ID: scale in ones, type times 3,
			// attribute times 50, direction times 200, parts times 1000, plus 1001. For example,
			// scale M (1), type Slash (1), attribute Fire (1), direction Left (2), parts Head (1)
			// gives 1001+1+3+50+400+1000 = 2455. The weights must keep their spacing, or two
			// combinations will map to the same ID.
			int value = 1001 + (int)damageScale + (int)damageType * 3 + (int)damageAttribute * 50 + (int)damageDirection * 200 + (int)damageParts * 1000;
			if ((bool)myMotionManager)
			{
				myMotionManager.setIntegerToMotionVariable(EnemyMotionHash.Variables.DamageAnimationID, value);
			}
		}

		public virtual void applyBlownAwayVariables()
		{
			applyDamageBaseVariables();
			if ((bool)myMotionManager)
			{
				// Blown-away IDs start at 7000, with direction in the tens and parts in the
				// hundreds. For example, direction Back (1) and parts LeftLeg (4) give 7000+10+400
				// = 7410. Scale, type and attribute do not affect this ID.
				int value = 7000 + (int)damageDirection * 10 + (int)damageParts * 100;
				// The largest damage ID is 1001+2+12+150+600+5000 = 6765, so the blown-away range,
				// 7000 to 7530, never overlaps it.
				myMotionManager.setIntegerToMotionVariable(EnemyMotionHash.Variables.DamageAnimationID, value);
			}
		}

		public virtual void applyDeadVariables()
		{
			// The death uses only the base variables and no packed animation ID.
			applyDamageBaseVariables();
		}

		public virtual void setSpawnInfo(EnemySpawnInfo info, EnemySpawnInfoOptionBase option)
		{
			bool lockTaken = false;
			object lockedObject = default(object);
			try
			{
				Monitor.Enter(lockedObject = LockObject, ref lockTaken);
				spawnerGUID = info.guid;
				AttackPermitGroupID = info.AttackPermitGroupID;
				// The aliases are cleared first so that spawn info without a rank parameter does
				// not keep the aliases from a previous use.
				specifiedResistParameterName = "";
				specifiedSlipParameterName = "";
				// The spawner object's position replaces the position taken at Awake.
				spawnedPosition = info.GameObject.Transform.Position;
				if (info.specifiedRankParameter != null)
				{
					specifiedResistParameterName = info.specifiedRankParameter.SpecifiedResistParameterName;
				}
				if (info.specifiedRankParameter != null)
				{
					specifiedSlipParameterName = info.specifiedRankParameter.SpecifiedSlipParameterName;
				}
				if (enemyResistController != null)
				{
					// The resistance is rebuilt after the aliases are set, so an alias holder
					// applies at once.
					enemyResistController.initialize(base.GameObject, resistParameter);
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lockedObject);
				}
			}
		}

		/// <summary>
		/// The base passes the set through unchanged. A subclass may swap it.
		/// </summary>
		public virtual AIThinkStateSet overrideThinkStateSet(AIThinkStateSet thinkStateSet)
		{
			return thinkStateSet;
		}

		public virtual AIThinkAppearSet overrideThinkAppearSet(AIThinkAppearSet thinkAppearSet)
		{
			return thinkAppearSet;
		}

		/// <summary>
		/// Called from doLateUpdate with a queued operation. The base ignores it.
		/// </summary>
		protected virtual void setOperationFromGenerator(EnemyGenerator.Operation operation)
		{
		}

		/// <summary>
		/// A later request replaces one that has not been applied yet. Only the last one reaches
		/// setOperationFromGenerator.
		/// </summary>
		public virtual void requestOperationFromGenerator(EnemyGenerator.Operation operation)
		{
			bool lockTaken = false;
			object lockedObject = default(object);
			try
			{
				Monitor.Enter(lockedObject = LockObject, ref lockTaken);
				RequestOperationFromGenerator = operation;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lockedObject);
				}
			}
		}

		public virtual void requestSafeZoneSituation(GameObject target)
		{
		}

		public virtual void requestSafeZoneSituation()
		{
		}

		public virtual void requestLeaveSafeZoneSituation()
		{
		}

		public virtual void requestActionRestrict(CharacterExistActionRestrictZoneGroup.ActionRestrictWork work)
		{
		}

		public virtual void requestCancelActionRestrict(CharacterExistActionRestrictZoneGroup.ActionRestrictWork work)
		{
		}

		/// <summary>
		/// True only while a request is pending, the object updates, and it is not drawn yet.
		/// </summary>
		protected virtual bool isPossibleEnableDrawSelf()
		{
			return isRequestEnableDrawSelf && base.GameObject.UpdateSelf && !base.GameObject.DrawSelf;
		}

		/// <summary>
		/// The result is always Counter. The resist type tells whether the ChanceCounter check
		/// held.
		/// </summary>
		protected virtual ResistResultSet applyResistPartsForCounter(DamageInfo damageInfo)
		{
			EnemyResistParameter.EnemyResistParts parts = EnemyResistParameter.EnemyResistParts.Chest;
			bool resisted = enemyResistController.apply(damageInfo, EnemyResistParameter.EnemyResistType.ChanceCounter, stunRate, out parts);
			return new ResistResultSet(ResistResult.Counter, (!resisted) ? EnemyResistParameter.EnemyResistType.ChanceCounterDamaged : EnemyResistParameter.EnemyResistType.ChanceCounterResisted, parts);
		}

		/// <summary>
		/// Hands the per-part stun amounts to the resistance controller together with stunRate.
		/// </summary>
		protected virtual EnemyResistController.MultiResistResultSet applyResistOtherParts(DamageInfo damageInfo, Dictionary<PartsType, float> stunPartsByDamage)
		{
			return enemyResistController.apply(damageInfo, stunPartsByDamage, stunRate);
		}

		protected virtual ResistResultSet applyResistParts(DamageInfo damageInfo)
		{
			EnemyResistParameter.EnemyResistParts parts = EnemyResistParameter.EnemyResistParts.Chest;
			// This starts as a plain Damaged result and is returned unchanged when there is no
			// resistance controller.
			ResistResultSet resistResultSet = new ResistResultSet(ResistResult.Damaged, EnemyResistParameter.EnemyResistType.None, parts);
			if (enemyResistController == null)
			{
				return resistResultSet;
			}
			// Each resist type present adds whether it held. The result is Succeeded only when
			// every check held. With no checks at all the result is a plain Damaged.
			List<bool> heldResults = new List<bool>();
			List<EnemyResistParameter.EnemyResistType> sizeTypes = new List<EnemyResistParameter.EnemyResistType>
			{
				EnemyResistParameter.EnemyResistType.Small,
				EnemyResistParameter.EnemyResistType.Middle,
				EnemyResistParameter.EnemyResistType.Large
			};
			using (List<EnemyResistParameter.EnemyResistType>.Enumerator enumerator = sizeTypes.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					EnemyResistParameter.EnemyResistType current = enumerator.Current;
					if (!enemyResistController.hasResistType(current))
					{
						continue;
					}
					// When several sizes fail, resistType ends up as the last failed one in the
					// order Small, Middle, Large.
					bool sizeHeld = enemyResistController.apply(damageInfo, current, stunRate, out parts);
					if (!sizeHeld)
					{
						resistResultSet.resistType = current;
					}
					heldResults.Add(sizeHeld);
				}
			}
			bool hasBlownaway = false;
			if (enemyResistController.hasResistType(EnemyResistParameter.EnemyResistType.BlownAway) && damageInfo.AttackUserData.isAttribute(AttackUserData.Attribute.Blow))
			{
				// A failed BlownAway check is not added to the list, so it cannot also produce
				// Damaged. It only sets the blown-away result.
				bool blownAwayHeld = enemyResistController.apply(damageInfo, EnemyResistParameter.EnemyResistType.BlownAway, stunRate, out parts);
				if (!blownAwayHeld)
				{
					hasBlownaway = true;
				}
				else
				{
					heldResults.Add(blownAwayHeld);
				}
			}
			// A Lost result wins over BlownAway, and a BlownAway result wins over the Grapple
			// check, because each one returns early in that order.
			if (enemyResistController.hasResistType(EnemyResistParameter.EnemyResistType.Lost))
			{
				bool lostHeld = enemyResistController.apply(damageInfo, EnemyResistParameter.EnemyResistType.Lost, stunRate, out parts);
				if (!lostHeld)
				{
					return new ResistResultSet(ResistResult.Lost, EnemyResistParameter.EnemyResistType.Lost, parts, hasBlownaway);
				}
				heldResults.Add(lostHeld);
			}
			if (hasBlownaway)
			{
				return new ResistResultSet(ResistResult.BlownAway, EnemyResistParameter.EnemyResistType.BlownAway, parts, hasBlownaway);
			}
			if (enemyStatus.IsGrapple && enemyResistController.hasResistType(EnemyResistParameter.EnemyResistType.Grapple))
			{
				bool grappleHeld = enemyResistController.apply(damageInfo, EnemyResistParameter.EnemyResistType.Grapple, stunRate, out parts);
				if (!grappleHeld)
				{
					return new ResistResultSet(ResistResult.PullAhead, EnemyResistParameter.EnemyResistType.Grapple, parts, hasBlownaway);
				}
				heldResults.Add(grappleHeld);
			}
			// This holds when no size, BlownAway, Lost or Grapple check ran, for example when the
			// enemy has none of those resist types.
			if (heldResults.Count == 0)
			{
				return new ResistResultSet(ResistResult.Damaged, EnemyResistParameter.EnemyResistType.None, parts);
			}
			// For example, Small held and Middle failed gives [true, false], so the hit is Damaged
			// with resistType Middle. Only [true, true] would give Succeeded.
			bool resisted = true;
			heldResults.ForEach(delegate(bool b)
			{
				if (!b)
				{
					resisted = false;
				}
			});
			// resistParts comes from the last apply call that ran.
			resistResultSet.resistParts = parts;
			if (resisted)
			{
				return new ResistResultSet(ResistResult.Succeeded, EnemyResistParameter.EnemyResistType.None, parts, hasBlownaway);
			}
			return resistResultSet;
		}

		/// <summary>
		/// Maps collision part and side to a motion part. Chest, stomach and any unlisted part
		/// count as Body.
		/// </summary>
		protected virtual DamageParts collectDamageParts(DamageInfo damageInfo)
		{
			switch (damageInfo.Parts)
			{
			case PartsType.Head:
				return DamageParts.Head;
			case PartsType.Chest:
			case PartsType.Stomach:
				return DamageParts.Body;
			case PartsType.ArmUpper:
			case PartsType.ArmLower:
				// Only the left-arm case also writes the damageParts property. collectInfo sets it
				// again from the return value right after.
				if (damageInfo.Side == SideType.Left)
				{
					damageParts = DamageParts.LeftArm;
					return DamageParts.LeftArm;
				}
				return DamageParts.RightArm;
			case PartsType.LegThigh:
			case PartsType.LegShin:
				return (damageInfo.Side == SideType.Left) ? DamageParts.LeftLeg : DamageParts.RightLeg;
			default:
				return DamageParts.Body;
			}
		}

		protected virtual DamageDirection collectDamageDirection(DamageInfo damageInfo)
		{
			DamageDirection result = DamageDirection.Front;
			// Front or back is decided first. A side within 45 degrees then replaces it, and Right
			// replaces Left when both match.
			if (!MathEx.isFrontDeg(base.GameObject.Transform, damageInfo.attackOwner.Transform.Position, 180f))
			{
				result = DamageDirection.Back;
			}
			if (MathEx.isLeftDeg(base.GameObject.Transform, damageInfo.attackOwner.Transform.Position, 45f))
			{
				result = DamageDirection.Left;
			}
			if (MathEx.isRightDeg(base.GameObject.Transform, damageInfo.attackOwner.Transform.Position, 45f))
			{
				result = DamageDirection.Right;
			}
			return result;
		}

		private void collectInfo(DamageInfo damageInfo)
		{
			damageDirection = collectDamageDirection(damageInfo);
			damageParts = collectDamageParts(damageInfo);
			// Priority is L, then M, then the default S.
			damageScale = DamageScale.S;
			if (damageInfo.AttackUserData.isAttribute(AttackUserData.Attribute.ScaleL))
			{
				damageScale = DamageScale.L;
			}
			else if (damageInfo.AttackUserData.isAttribute(AttackUserData.Attribute.ScaleM))
			{
				damageScale = DamageScale.M;
			}
			// myCommandActionController is used without a check here.
			CommandAction currentAction = myCommandActionController.currentAction;
			// Hits taken during an action of category 3 go up one scale step. L stays L.
			if (currentAction is EnemyCommandActionBase && ((EnemyCommandActionBase)currentAction).Category == 3)
			{
				switch (damageScale)
				{
				case DamageScale.S:
					damageScale = DamageScale.M;
					break;
				case DamageScale.M:
					damageScale = DamageScale.L;
					break;
				}
			}
			// When several type attributes are set, the first in the order Strike, Slash, Shoot,
			// Shapeless wins. Landscape is never chosen here.
			damageType = DamageType.Strike;
			if (damageInfo.AttackUserData.isAttribute(AttackUserData.Attribute.TypeStrike))
			{
				damageType = DamageType.Strike;
			}
			else if (damageInfo.AttackUserData.isAttribute(AttackUserData.Attribute.TypeSlash))
			{
				damageType = DamageType.Slash;
			}
			else if (damageInfo.AttackUserData.isAttribute(AttackUserData.Attribute.TypeShoot))
			{
				damageType = DamageType.Shoot;
			}
			else if (damageInfo.AttackUserData.isAttribute(AttackUserData.Attribute.TypeShapeless))
			{
				damageType = DamageType.Shapeless;
			}
			// Fire wins over Acid, as in the slip choice in giveDamage.
			damageAttribute = DamageAttribute.None;
			if (damageInfo.AttackUserData.isAttribute(AttackUserData.Attribute.AttrFire))
			{
				damageAttribute = DamageAttribute.Fire;
			}
			else if (damageInfo.AttackUserData.isAttribute(AttackUserData.Attribute.AttrAcid))
			{
				damageAttribute = DamageAttribute.Acid;
			}
		}

		protected virtual void requestDamageAction(ResistResultSet resultSet)
		{
			// Variant 0 of command action 1.
			requestDamageAction(resultSet, 0);
		}

		protected virtual void requestDamageAction(ResistResultSet resultSet, int type)
		{
			// Command action 1 is the damage action, with the variant in type.
			myCommandActionController.requestCommandAction(new ActionCode(1, type));
		}

		protected virtual void requestResistAction(ResistResultSet resultSet)
		{
		}

		protected virtual void requestSlipAction(EnemySlipParameter.Type slipType)
		{
		}

		protected virtual void requestDeadAction()
		{
			// Variant 0 of command action 2.
			requestDeadAction(0);
		}

		protected virtual void requestDeadAction(int type)
		{
			// Does nothing when action 2 is already running, so repeated death requests do not
			// restart it.
			if (myCommandActionController.currentActionNo != 2)
			{
				// The attack right is given back before the death action is requested.
				returnAttackRight();
				myCommandActionController.requestCommandAction(new ActionCode(2, type));
			}
		}

		protected virtual void requestLostPartsAction(ResistResultSet resultSet)
		{
		}

		protected virtual void requestBlownAwayAction(ResistResultSet resultSet)
		{
		}

		/// <summary>
		/// A damaged reaction drops the current strike result.
		/// </summary>
		protected virtual void onGiveDamage(DamageInfo damageInfo, ResistResultSet resultSet)
		{
			clearStrikeMarked();
		}

		protected virtual void onGiveDead(DamageInfo damageInfo, ResistResultSet resultSet)
		{
		}

		/// <summary>
		/// A resisted hit also drops the current strike result.
		/// </summary>
		protected virtual void onGiveResist(DamageInfo damageInfo, ResistResultSet resultSet)
		{
			clearStrikeMarked();
		}

		protected virtual void onGiveLostParts(DamageInfo damageInfo, ResistResultSet resultSet)
		{
		}

		protected virtual void onGiveBlownAway(DamageInfo damageInfo, ResistResultSet resultSet)
		{
		}

		/// <summary>
		/// Sets the flag that forgetPullAhead clears later.
		/// </summary>
		protected virtual void onGivePullAhead(DamageInfo damageInfo, ResistResultSet resultSet)
		{
			hasPullAhead = true;
		}

		/// <summary>
		/// The base always allows the main reaction.
		/// </summary>
		protected virtual bool onMultiResist(DamageInfo damageInfo, EnemyResistController.MultiResistResultSet multiResistResultSet)
		{
			return true;
		}

		/// <summary>
		/// Slip types other than Fire and Acid are ignored.
		/// </summary>
		protected void onSlipStart(EnemySlipParameter.Type type, DamageInfo damageInfo)
		{
			if (type == EnemySlipParameter.Type.Fire)
			{
				onSlipFireStart(damageInfo);
			}
			else if (type == EnemySlipParameter.Type.Acid)
			{
				onSlipAcidStart(damageInfo);
			}
		}

		protected void onSlipEnd(EnemySlipParameter.Type type)
		{
			if (type == EnemySlipParameter.Type.Fire)
			{
				onSlipFireEnd();
			}
			else if (type == EnemySlipParameter.Type.Acid)
			{
				onSlipAcidEnd();
			}
		}

		/// <summary>
		/// Reads slipTimer, so this is false on the last tick's frame once onSlipEnd has set it to
		/// 0.
		/// </summary>
		public bool isSlipFire()
		{
			SlipWork slipWork = slipWorks[EnemySlipParameter.Type.Fire];
			if (slipWork == null)
			{
				return false;
			}
			if (slipWork.slipTimer > 0f)
			{
				return true;
			}
			return false;
		}

		public bool isSlipAcid()
		{
			SlipWork slipWork = slipWorks[EnemySlipParameter.Type.Acid];
			if (slipWork == null)
			{
				return false;
			}
			if (slipWork.slipTimer > 0f)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Raises the motion flag, starts every timer from the unit, and clears the built-up total,
		/// so the next slip needs the full amount again. slipParameter must be non-null here.
		/// </summary>
		protected virtual void onSlipFireStart(DamageInfo damageInfo)
		{
			if ((bool)myMotionManager)
			{
				myMotionManager.setBoolToMotionVariable(EnemyMotionHash.Variables.IsSlippingFire, true);
			}
			SlipWork slipWork = slipWorks[EnemySlipParameter.Type.Fire];
            EnemySlipParameter.BaseUnit baseUnit = slipParameter.findUnit(EnemySlipParameter.Type.Fire);
            slipWork.isActive = true;
			slipWork.declineIntervalTimer = baseUnit.DeclineIntervalTime;
			slipWork.reactionIntervalTimer = baseUnit.ReactionIntervalTime;
			slipWork.totalDamage = 0f;
			slipWork.slipTimer = baseUnit.ValidTime;
			if (EPVPartsDamage != null)
			{
				EPVPartsDamage.setEnableDamageType(damageInfo.AttackUserData);
			}
		}

		/// <summary>
		/// Same as the fire start, but the slip length is read from slipParameter.Acid rather than
		/// from the found unit.
		/// </summary>
		protected virtual void onSlipAcidStart(DamageInfo damageInfo)
		{
			if ((bool)myMotionManager)
			{
				myMotionManager.setBoolToMotionVariable(EnemyMotionHash.Variables.IsSlippingAcid, true);
			}
			SlipWork slipWork = slipWorks[EnemySlipParameter.Type.Acid];
			EnemySlipParameter.BaseUnit baseUnit = slipParameter.findUnit(EnemySlipParameter.Type.Acid);
			slipWork.isActive = true;
			slipWork.declineIntervalTimer = baseUnit.DeclineIntervalTime;
			slipWork.reactionIntervalTimer = baseUnit.ReactionIntervalTime;
			slipWork.totalDamage = 0f;
			slipWork.slipTimer = slipParameter.Acid.ValidTime;
			if (EPVPartsDamage != null)
			{
				EPVPartsDamage.setEnableDamageType(damageInfo.AttackUserData);
			}
		}

		/// <summary>
		/// Zeroing slipTimer makes doUpdate stop ticking damage. totalDamage and the decline timer
		/// are left alone, so built-up damage keeps falling.
		/// </summary>
		protected virtual void onSlipFireEnd()
		{
			if ((bool)myMotionManager)
			{
				myMotionManager.setBoolToMotionVariable(EnemyMotionHash.Variables.IsSlippingFire, false);
			}
			SlipWork slipWork = slipWorks[EnemySlipParameter.Type.Fire];
			slipWork.slipTimer = 0f;
			slipWork.isActive = false;
			if (EPVPartsDamage != null)
			{
				EPVPartsDamage.finish(AttackUserData.Attribute.AttrFire);
			}
		}

		/// <summary>
		/// Clears the acid motion flag and timer, and tells the parts damage effect to finish acid.
		/// </summary>
		protected virtual void onSlipAcidEnd()
		{
			if ((bool)myMotionManager)
			{
				myMotionManager.setBoolToMotionVariable(EnemyMotionHash.Variables.IsSlippingAcid, false);
			}
			SlipWork slipWork = slipWorks[EnemySlipParameter.Type.Acid];
			slipWork.slipTimer = 0f;
			slipWork.isActive = false;
			if (EPVPartsDamage != null)
			{
				EPVPartsDamage.finish(AttackUserData.Attribute.AttrAcid);
			}
		}

		/// <summary>
		/// The base never lets a slip kill, so doUpdate leaves 1 health.
		/// </summary>
		protected virtual bool canDeadBySlip(EnemySlipParameter.Type slipType)
		{
			return false;
		}

		public enum DamageActionType
		{
			Damage,
			BlownAway,
			LostParts,
			Resist,
			PullAhead,
			Dead,
			SlipFire,
			SlipAcid
		}

		/// <summary>
		/// Natural shares None's value. These values are multiplied by 50 in the damage animation
		/// ID.
		/// </summary>
		public enum DamageAttribute
		{
			None,
			Fire,
			Acid,
			Explode,
			Natural = None
		}

		/// <summary>
		/// Multiplied by 200 in the damage animation ID and by 10 in the blown-away ID.
		/// </summary>
		public enum DamageDirection
		{
			Front,
			Back,
			Left,
			Right
		}

		/// <summary>
		/// Multiplied by 1000 in the damage animation ID and by 100 in the blown-away ID.
		/// </summary>
		public enum DamageParts
		{
			Body,
			Head,
			LeftArm,
			RightArm,
			LeftLeg,
			RightLeg
		}

		/// <summary>
		/// Added as is to the damage animation ID, 0 to 2.
		/// </summary>
		public enum DamageScale
		{
			S,
			M,
			L
		}

		/// <summary>
		/// Multiplied by 3 in the damage animation ID. The largest, Landscape, adds 12.
		/// </summary>
		public enum DamageType
		{
			Strike,
			Slash,
			Shoot,
			Shapeless,
			Landscape
		}

		public enum FaceDirectionType
		{
			Upward,
			Downward,
			Up = Upward
		}

		public enum ForbidDamageReactionType
		{
			None,
			Small,
			Large,
			Blowaway,
			Lost,
			Die
		}

		public enum GroundType
		{
			Ground,
			Wall,
			Ceil,
			Air
		}

		/// <summary>
		/// Records why the enemy was hidden.
		/// </summary>
		public enum HiddenType
		{
			Invalid,
			ForDead,
			ForSuspend
		}

		/// <summary>
		/// The outcome of applyResistParts. giveDamage picks one reaction branch from it.
		/// </summary>
		public enum ResistResult
		{
			Succeeded,
			Damaged,
			Lost,
			BlownAway,
			Slipped,
			PullAhead,
			Counter
		}

		public enum SelfDieReasonType
		{
			Falling,
			Explosion,
			Force,
			GrappleDead
		}

		public enum StandingType
		{
			Standing,
			Downing,
			Crouching
		}

		/// <summary>
		/// Settings for the camera check after death.
		/// </summary>
		[Serializable]
		public class DeadendCheck
		{
			public bool isUseCameraInCheck;

			/// <summary>
			/// Range rates passed to isInCameraView as x and y.
			/// </summary>
			public vec2 checkRangeRate = new vec2(1f, 1f);

			/// <summary>
			/// Distance used with the player camera position. 0 or less turns the distance test
			/// off.
			/// </summary>
			public float distance = 5f;
		}

		/// <summary>
		/// The result of one resistance pass: the outcome, the resist type and part involved, and
		/// whether a blow-away also happened.
		/// </summary>
		public class ResistResultSet
		{
			public ResistResult result;

			public EnemyResistParameter.EnemyResistType resistType;

			public EnemyResistParameter.EnemyResistParts resistParts;

			public bool hasBlownaway;

			public ResistResultSet(ResistResult r, EnemyResistParameter.EnemyResistType t, EnemyResistParameter.EnemyResistParts p, bool h = false)
			{
				result = r;
				resistType = t;
				resistParts = p;
				hasBlownaway = h;
			}
		}

		/// <summary>
		/// Per-type slip state. A slipTimer above 0 means the slip is running. totalDamage builds
		/// toward the unit's TotalDamage.
		/// </summary>
		internal class SlipWork
		{
			public bool isActive { get; internal set; }

			public float totalDamage { get; internal set; }

			public float declineIntervalTimer { get; internal set; }

			public float slipTimer { get; internal set; }

			public float reactionIntervalTimer { get; internal set; }
		}

		/// <summary>
		/// Extra prefab used for the time bonus display.
		/// </summary>
		[Serializable]
		public class EnemyExtraUnit
		{
			[Description("タイムボーナス用 Prefab")]
			[DataMember]
			public Prefab TimeScore = new Prefab();
		}
	}
}
