/*
 * Drives a player character's locomotion from stick input and a motion state machine: walking,
 * jogging, crouching, turning toward the camera, prone and supine crawling, climbing low ledges,
 * stepping down or falling off edges, landing, and hit, blow-away and death reactions. doUpdate
 * reads the walk stick, derives speed rates, facing and a ground-projected DeltaPosition and
 * DeltaRotation, and pushes speed, direction and turn values into MotionManager variables.
 * onRootApplyEvent, hooked to MovementController, applies those deltas plus queued force fields or
 * a recovery warp, and doLateUpdate zeroes them. Per-state logic lives in the process* handlers
 * registered by initializeMotionManager: LateEnter/LateExit set and clear actionID, Enter/Exit
 * toggle MovementController flags. Area notifications from outside feed counters and a
 * water-height list that gate crouching, jogging, speed and landing variants.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.motion;
using app.Collision;
using app.Command;
using app.vr;
using System.Threading;
using Vector3 = via.vec3;
using Matrix = via.mat4;

namespace app
{
    [MenuCategory("Behavior/Player/")]
    [UpdateOrder(-5)]
    public class PlayerMovement : PlayerBase
    {
        /// <summary>
        /// Turn thresholds are degrees of difference between character facing and camera heading
        /// (45 standing, 0.5 for the idle auto-turn once AutoTurnSec has passed, 10 prone); the
        /// *Sec values are seconds for timers and ramps, and ProneTurnEndInterpolationFrame is the
        /// blend length in frames for ProneTurnEnd requests.
        /// </summary>
        private const float TurnStartThreshold = 45f;
        private const float AutoTurnStartThreshold = 0.5f;
        private const float ProneTurnStartThreshold = 10f;
        private const float SupineTurnThresholdAngle = 30f;
        private const float AutoTurnSec = 5f;
        private const float TurnAccelSec = 1f;
        private const float ProneTurnAccelSec = 1f;
        private const float AutoStandSec = 0.5f;
        private const float DyingRateInterpolationSec = 0.5f;
        private const float JogRateInterpolationSec = 0.25f;
        private const float CrouchRateInterpolationSec = 0.4f;
        private const float ProneTurnEndInterpolationFrame = 18f;
        /// <summary>
        /// Heights in metres: a drop of at least MinDescendHeight below the feet counts as a gap to
        /// fall or step down into, and landing picks LandHigh when the fall began at least
        /// LandHighThresholdHeight above the landing point.
        /// </summary>
        private const float MinDescendHeight = 0.4f;
        private const float MaxDescendHeight = 10f;
        private const float LandHighThresholdHeight = 3f;

        /// <summary>
        /// Hashed sound triggers passed to callSE by updateWaterArea: the first on the update where
        /// the water list becomes non-empty, the second on the update where it empties.
        /// </summary>
        static private readonly uint EnterWaterAreaTrigger = via.str.makeHash("SND_DF_PL_SE_MVMT_OFF");
        static private readonly uint ExitWaterAreaTrigger = via.str.makeHash("SND_DF_PL_SE_MVMT_ON");
        /// <summary>
        /// Effect IDs for the fire and acid one-shot controllers built in doAwake; processDamage
        /// starts them on entering the matching damage tag and clears them on leaving it.
        /// </summary>
        static private readonly EffectID FireDamageEffectID = new EffectID(4, 1);
        static private readonly EffectID AcidDamageEffectID = new EffectID(4, 0);
        /// <summary>
        /// Worked value: 0.4 / cos(π/4) - 0.4 = 0.5657 - 0.4 ≈ 0.166 m; checkLandHelper casts from
        /// 0.01 m above the feet to this distance plus 0.01 m below them.
        /// </summary>
        static private readonly float LandCheckDistance = 0.4f / via.math.cosf(via.math.PI / 4f) - 0.4f;
        /// <summary>
        /// Base speeds in metres per second read by getMoveSpeed: walk and dying-walk are blended
        /// by DyingRate, then toward CrouchMoveSpeed by CrouchRate; jog and dying-jog are blended
        /// by DyingRate and mixed in by JogRate. Prone and supine speeds replace the standing walk
        /// blend while PlayerStatus reports those postures.
        /// </summary>
        [DataMember, DescriptionAttribute("歩き速度（メートル/秒）")]
        private float WalkSpeed = 1.5f;
        [DataMember, DescriptionAttribute("ジョグ速度（メートル/秒）")]
        private float JogSpeed = 2.7f;
        [DataMember, DescriptionAttribute("瀕死歩き速度（メートル/秒）")]
        private float DyingWalkSpeed = 1.4f;
        [DataMember, DescriptionAttribute("瀕死ジョグ速度（メートル/秒）")]
        private float DyingJogSpeed = 2.3f;
        [DataMember, DescriptionAttribute("しゃがみ移動速度（メートル/秒）")]
        private float CrouchMoveSpeed = 1.2f;
        [DataMember, DescriptionAttribute("うつ伏せ移動速度（メートル/秒）")]
        private float ProneMoveSpeed = 0.64f;
        [DataMember, DescriptionAttribute("仰向け移動速度（メートル/秒）")]
        private float SupineMoveSpeed = 0.64f;
        /// <summary>
        /// Speed ratio when moving straight away from the character's facing;
        /// getMoveDirectionSpeedRate blends it back toward 1 as the move direction swings out to
        /// 90° from straight back.
        /// </summary>
        [DataMember, SliderAttribute(0, 1), DescriptionAttribute("後退時の移動速度比率")]
        private float BackSpeedRate = 0.5f;
        /// <summary>
        /// Chosen by updateActionSpeedRate: AimSpeedRate while aiming, else GuardSpeedRate while
        /// guarding or while isLookAtTattoo holds, else 1; aiming takes priority when both apply.
        /// </summary>
        [DataMember, SliderAttribute(0, 1), DescriptionAttribute("構え中の移動速度比率")]
        private float AimSpeedRate = 0.9f;
        [DataMember, SliderAttribute(0, 1), DescriptionAttribute("ガード中の移動速度比率")]
        private float GuardSpeedRate = 0.9f;

        /// <summary>
        /// Multipliers set from outside through the set*SpeedRate methods and clamped to zero or
        /// more; they scale both the base speeds in getMoveSpeed and the speed-rate variables
        /// doUpdate sends to the motion FSM.
        /// </summary>
        private float ExternalWalkSpeedRate = 1f;
        private float ExternalJogSpeedRate = 1f;
        private float ExternalDyingWalkSpeedRate = 1f;
        private float ExternalDyingJogSpeedRate = 1f;

        // System componenst.
        private IPlayerStatus PlayerStatus = null;
        /// <summary>
        /// Sibling components looked up once in gatherComponents during doAwake and nulled in
        /// releaseComponents on destroy; doUpdate and several handlers dereference PlayerStatus,
        /// PlayerCamera, MotionManager and MovementController without null checks, so those must
        /// exist on the same GameObject.
        /// </summary>
        private PlayerCamera PlayerCamera = null;
        private PlayerDamageController PlayerDamageController = null;
        private EquipManager EquipManager = null;
        private MotionManager MotionManager = null;
        private MovementController MovementController = null;
        private HitController HitController = null;

        // PlayerBase components.
        private IPlayerOrder PlayerOrder = null;
        /// <summary>
        /// Also filled by gatherComponents; ObjectEffectManager has to be set before doAwake builds
        /// the damage effect controllers from it.
        /// </summary>
        private ObjectEffectManager ObjectEffectManager = null;
        private PlayerSequenceManager PlayerSequenceManager = null;

        // Independent Variables.
        private float DyingRateInterpolationTimer = 0f;
        /// <summary>
        /// DyingRate and CrouchRate are 0..1 eased blends driven by their interpolation timers;
        /// JogRate is a 0..1 linear ramp updated in processMove; _SpeedRate is the 0..1
        /// acceleration ramp that scales _MoveSpeedVector in doUpdate.
        /// </summary>
        private float DyingRate = 0f;
        private float JogRate = 0f;
        private float _SpeedRate = 0f;
        /// <summary>
        /// Backing field for isCrouch; assign through the property so MovementController's
        /// beginCrouch/endCrouch calls stay paired with real changes.
        /// </summary>
        private bool IsCrouch = false;
        private float CrouchRateInterpolationTimer = 0f;
        private float CrouchRate = 0f;
        /// <summary>
        /// Posture to restore when the MotionManager owner task starts; set through setReturnState,
        /// setReserveStand or setReturnStateDamage, consumed and reset to Unknown by
        /// onOwnerTaskStarted.
        /// </summary>
        private PlayerDefine.ReturnState ReturnState = PlayerDefine.ReturnState.Unknown;

        /// <summary>
        /// Callback that onOwnerTaskStarted runs for ReturnState.Damage instead of requesting a
        /// motion itself; cleared there so it fires once.
        /// </summary>
        private System.Action ReturnDamageStateHandler = null;
        /// <summary>
        /// Fetched in doStart and may be null; IsForbidMovement checks its active target for a
        /// grapple that forbids movement.
        /// </summary>
        private EventActionController EventActionController = null;
        /// <summary>
        /// Set by updateWaterArea from current depth; the jog flag stops processMove from starting
        /// or keeping a jog, and the crouch flag forces standing in the idle, move and turn
        /// handlers.
        /// </summary>
        private bool IsJogProhibitionWaterDepth = false;
        private bool IsCrouchProhibitionWaterDepth = false;
        private int EnterLowCeilingAreaCount = 0;
        private int EnterShowerAreaCount = 0;
        private int EnterLandHighAreaCount = 0;
        private int EnterLandWaterAreaCount = 0;
        private int EnterCrouchLandAreaCount = 0;
        /// <summary>
        /// IsJog is the walk-or-jog choice inside Move; IsJogging is a held intent that survives
        /// leaving Move so processMove's LateEnter can resume jogging, and doUpdate drops it when
        /// the stick falls below 0.8 force, points past ±45°, or the player is outside move and
        /// terrain states.
        /// </summary>
        private bool IsJog = false;
        private bool IsJogging = false;
        /// <summary>
        /// Set by recovery when MovementController reports a recovery warp; while set,
        /// checkTerrainMoveHelper won't start a fall and checkLandHelper counts the player as
        /// landed. Cleared once the ground probe finds ground within MinDescendHeight.
        /// </summary>
        private bool IsPositionRecovered = false;

        // Common functions variables.
        private PlayerUtil.OneShotEffectController FireDamageEffect = null;
        /// <summary>
        /// Created in doAwake; doUpdate calls update on both per frame, and processDamage calls and
        /// clears them by tag.
        /// </summary>
        private PlayerUtil.OneShotEffectController AcidDamageEffect = null;

        /// <summary>
        /// Current base action, set by the active tag handler's LateEnter and reset to Unknown by
        /// its LateExit; the is* queries, terrainMoveStartRotation and checkLandHelper's landing
        /// choice read it.
        /// </summary>
        public PlayerDefine.BaseActionID actionID { get; private set; } = PlayerDefine.BaseActionID.Unknown;

        public bool isIdle => actionID == PlayerDefine.BaseActionID.Idle;
        public bool isMove => actionID == PlayerDefine.BaseActionID.Move;
        /// <summary>
        /// isWalk and isJog split Move by the IsJog flag, not by JogRate, so isJog is true as soon
        /// as jogging is chosen even while JogRate is still ramping up.
        /// </summary>
        public bool isWalk => isMove && !IsJog;
        public bool isJog => isMove && IsJog;
        public bool isJogEnd => actionID == PlayerDefine.BaseActionID.JogEnd;
        public bool isTurn => actionID == PlayerDefine.BaseActionID.Turn;
        public bool isCrouch
        {
            get
            {
                return IsCrouch;
            }

            // Only a real change calls MovementController.beginCrouch or endCrouch, so the
            // handlers can assign the same value on consecutive frames without re-issuing them.
            private set
            {
                if (IsCrouch != value)
                {
                    IsCrouch = value;
                    if (IsCrouch)
                    {
                        MovementController.beginCrouch();
                    }
                    else
                    {
                        MovementController.endCrouch();
                    }
                }
            }
        }
        public bool isProneMove => actionID == PlayerDefine.BaseActionID.ProneMove;
        public bool isSupineMove => actionID == PlayerDefine.BaseActionID.SupineMove;
        /// <summary>
        /// True during either get-up from lying; processToStand picks between these two IDs from
        /// the tag.
        /// </summary>
        public bool isToStand
        {
            get
            {
                switch (actionID)
                {
                    case PlayerDefine.BaseActionID.ProneToStand:
                    case PlayerDefine.BaseActionID.SupineToStand:
                        return true;
                    default:
                        return false;
                }
            }
        }
        public bool isProneToStand => actionID == PlayerDefine.BaseActionID.ProneToStand;
        public bool isSupineToStand => actionID == PlayerDefine.BaseActionID.SupineToStand;
        public bool isToCrouch => actionID == PlayerDefine.BaseActionID.ToCrouch;
        public bool isToProne => actionID == PlayerDefine.BaseActionID.ToProne;
        /// <summary>
        /// Groups climb, descend, fall and land; doUpdate uses it to keep IsJogging alive through
        /// these moves and to zero _AngleFollowRate so facing doesn't chase the camera while
        /// terrain motion moves the body.
        /// </summary>
        public bool isTerrainMove
        {
            get
            {
                switch (actionID)
                {
                    case PlayerDefine.BaseActionID.ClimbOn:
                    case PlayerDefine.BaseActionID.ClimbOver:
                    case PlayerDefine.BaseActionID.ClimbCancel:
                    case PlayerDefine.BaseActionID.Descend:
                    case PlayerDefine.BaseActionID.Fall:
                    case PlayerDefine.BaseActionID.Land:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Rotation captured when the current terrain move was chosen: the wall-facing rotation for
        /// climb actions, the pre-drop rotation for descend, fall and land, and the live transform
        /// rotation otherwise.
        /// </summary>
        public Quaternion terrainMoveStartRotation
        {
            get
            {
                switch (actionID)
                {
                    case PlayerDefine.BaseActionID.ClimbOn:
                    case PlayerDefine.BaseActionID.ClimbOver:
                    case PlayerDefine.BaseActionID.ClimbCancel:
                        return ClimbStartRotation;
                    case PlayerDefine.BaseActionID.Descend:
                    case PlayerDefine.BaseActionID.Fall:
                    case PlayerDefine.BaseActionID.Land:
                        return DescendStartRotation;
                    default:
                        return GameObject.Transform.Rotation;
                }
            }
        }
        public bool isClimbOn => actionID == PlayerDefine.BaseActionID.ClimbOn;
        public bool isClimbOver => actionID == PlayerDefine.BaseActionID.ClimbOver;
        public bool isClimbCancel => actionID == PlayerDefine.BaseActionID.ClimbCancel;
        public bool isDescend => actionID == PlayerDefine.BaseActionID.Descend;
        public bool isFall => actionID == PlayerDefine.BaseActionID.Fall;
        public bool isLand => actionID == PlayerDefine.BaseActionID.Land;
        public bool isDamage => actionID == PlayerDefine.BaseActionID.Damage;
        public bool isSupineDamage => actionID == PlayerDefine.BaseActionID.SupineDamage;
        /// <summary>
        /// The four directional blow damages plus the ladder variant; the BlowDeadStart IDs that
        /// processBlowDamage also sets are not part of this group.
        /// </summary>
        public bool isBlowDamage
        {
            get
            {
                switch (actionID)
                {
                    case PlayerDefine.BaseActionID.BlowDamageF:
                    case PlayerDefine.BaseActionID.BlowDamageL:
                    case PlayerDefine.BaseActionID.BlowDamageR:
                    case PlayerDefine.BaseActionID.BlowDamageB:
                    case PlayerDefine.BaseActionID.BlowDamageLadder:
                        return true;
                    default:
                        return false;
                }
            }
        }
        public bool isBlowDamageF => actionID == PlayerDefine.BaseActionID.BlowDamageF;
        public bool isBlowDamageL => actionID == PlayerDefine.BaseActionID.BlowDamageL;
        public bool isBlowDamageR => actionID == PlayerDefine.BaseActionID.BlowDamageR;
        public bool isBlowDamageB => actionID == PlayerDefine.BaseActionID.BlowDamageB;
        public bool isBlowDamageLadder => actionID == PlayerDefine.BaseActionID.BlowDamageLadder;
        /// <summary>
        /// Directional blow falls only; the BlowDead IDs set by processBlowFall are excluded.
        /// </summary>
        public bool isBlowFall
        {
            get
            {
                switch (actionID)
                {
                    case PlayerDefine.BaseActionID.BlowFallF:
                    case PlayerDefine.BaseActionID.BlowFallL:
                    case PlayerDefine.BaseActionID.BlowFallR:
                    case PlayerDefine.BaseActionID.BlowFallB:
                        return true;
                    default:
                        return false;
                }
            }
        }
        public bool isBlowFallF => actionID == PlayerDefine.BaseActionID.BlowFallF;
        public bool isBlowFallL => actionID == PlayerDefine.BaseActionID.BlowFallL;
        public bool isBlowFallR => actionID == PlayerDefine.BaseActionID.BlowFallR;
        public bool isBlowFallB => actionID == PlayerDefine.BaseActionID.BlowFallB;
        public bool isBlowLand => actionID == PlayerDefine.BaseActionID.BlowLand;
        public bool isDead => actionID == PlayerDefine.BaseActionID.Dead;

        /// <summary>
        /// Recomputed at the end of doUpdate as false only while crouched under a crouch ceiling,
        /// so the crouch handlers refuse to stand the player up there.
        /// </summary>
        public bool IsCrouchCommandAcceptable { get; set; }
        public float speedRate => _SpeedRate;
        public float accelSec => _AccelSec;
        /// <summary>
        /// When true, checkTerrainMoveHelper returns false at once, turning off automatic fall,
        /// climb and step-down checks.
        /// </summary>
        public bool IsForbidTerrainMove { get; set; } = false;
        /// <summary>
        /// Movement is forbidden while MotionManager runs an external task, or while the event
        /// action's active target is an IPlayerGrappleStatus that is grappling and forbids
        /// movement; doUpdate then zeroes _SpeedRate and the turn handlers fall back to idle.
        /// </summary>
        private bool IsForbidMovement
        {
            get
            {
                if (MotionManager.isSetExternalTask)
                {
                    return true;
                }
                if (EventActionController != null)
                {
                    IPlayerGrappleStatus grapple = EventActionController.activeTargetBhv as IPlayerGrappleStatus;
                    if (grapple != null)
                    {
                        if (grapple.isGrapple && grapple.isForbidMovement)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Mirrors MovementController.IsCrouchCeiling, refreshed at the end of doUpdate.
        /// </summary>
        public bool isInCrouchArea { get; private set; } = false;
        public bool isInLowCeilingArea => 0 < EnterLowCeilingAreaCount;
        public bool isOnLadder { get; private set; } = false;
        public bool isInShowerArea => 0 < EnterShowerAreaCount;
        public bool isInWaterArea { get; private set; } = false;
        /// <summary>
        /// Highest waterHeight among the entered water areas, or float.MinValue when none;
        /// updateWaterArea subtracts the character's Y from it to get depth.
        /// </summary>
        public float maxEnterWaterAreaHeight { get; private set; }
        public bool isInLandHighArea => 0 < EnterLandHighAreaCount;
        public bool isInLandWaterArea => 0 < EnterLandWaterAreaCount;
        public bool isInCrouchLandArea => 0 < EnterCrouchLandAreaCount;
        public float crouchRate => CrouchRate;
        public PlayerDefine.ReturnState returnState => ReturnState;
        /// <summary>
        /// Turning toward the camera is allowed only while operable, alive, and idle or already
        /// turning; otherwise doUpdate clears the bTurn FSM flag and leaves iTurnNo at 0.
        /// </summary>
        private bool IsTurnCommandAcceptable
        {
            get
            {
                if (PlayerStatus.IsPlayerNoneOperatable)
                {
                    return false;
                }
                if (PlayerStatus.IsDead)
                {
                    return false;
                }
                return (PlayerStatus.IsIdle || PlayerStatus.IsTurn);
            }
        }

        /// <summary>
        /// Heading reference for movement and turning: the HMD tracking rotation in VR stereo mode
        /// when a tracking controller exists, the inventory is closed, the player is operable and
        /// ForceVrMode is off; otherwise the player camera's rotation.
        /// </summary>
        public Quaternion CameraRotation
        {
            get
            {
                if (VrManager.IsStereoModeWithInstanceCheck && !PlayerStatus.isInventory && !PlayerStatus.IsPlayerNoneOperatable && SingletonBehavior<VrManager>.Instance.HmdTrackingController != null && !SingletonBehavior<VrManager>.Instance.ForceVrMode)
                {
                    return SingletonBehavior<VrManager>.Instance.HmdTrackingController.CameraRotationWithTracking;
                }

                return PlayerCamera.CameraRotation;
            }
        }

        /// <summary>
        /// Seconds for _SpeedRate to ramp from 0 to 1 while walk input is held in Move, and back to
        /// 0 after; zero or negative snaps the rate. At 60 fps, 0.25 s adds about 0.067 per frame
        /// and reaches 1 after 15 frames.
        /// </summary>
        [DataMember, DescriptionAttribute("加速にかける時間")]
        private float _AccelSec = 0.25f;
        [DataMember, DescriptionAttribute("減速にかける時間")]
        private float _DeccelSec = 0.25f;
        /// <summary>
        /// Aim or guard multiplier set by updateActionSpeedRate before the speed is computed later
        /// in the same update.
        /// </summary>
        private float ActionSpeedRate = 1f;
        /// <summary>
        /// Last world-space velocity built in doUpdate; it is kept after input stops, so the
        /// deceleration ramp slides along the last direction.
        /// </summary>
        private Vector3 _MoveSpeedVector = Vector3.Zero;

        /// <summary>
        /// Seconds for _AngleFollowRate to climb from 0 to 1 in updateAngle; several conditions in
        /// doUpdate reset the rate to 0 so facing eases back toward the camera instead of snapping.
        /// </summary>
        [DataMember, DescriptionAttribute("カメラの向きにどれぐらいの時間で合うようになるか")]
        private float _AngleFollowSec = 0.2f;
        private float _AngleFollowRate = 1f;

        /// <summary>
        /// Per-frame outputs, reset at the start of doUpdate and refilled from the walk command.
        /// </summary>
        [ReadOnly(true), DisplayName("移動が入力されたか"), IgnoreDataMember()]
        public bool isMoveInput { get; private set; } = false;
        /// <summary>
        /// Camera's horizontal heading plus the stick's local angle, normalised by
        /// MathEx.normalizeDeg.
        /// </summary>
        [ReadOnly(true), DisplayName("入力された移動方向の角度（度）"), Description("ワールド座標系Z+方向を基準とする正規化された角度"),
        IgnoreDataMember()]
        public float inputMoveAngle { get; private set; } = 0f;
        /// <summary>
        /// Set by the crouch handlers whenever the player is crouched and allowed to stand, whether
        /// or not the crouch button was pressed; cleared at the start of doUpdate.
        /// </summary>
        public bool isStandUpTried { get; private set; } = false; // 立とうとしたかどうか

        /// <summary>
        /// processMove plays a jog-end motion on release only when JogRate has reached this value;
        /// below it the player goes straight to Idle.
        /// </summary>
        [DataMember, SliderAttribute(0, 1), DescriptionAttribute("ジョグ終了モーションを行うジョグ比率の閾値")]
        private float JogEndThreshold = 0.8f;

        /// <summary>
        /// One entry per notifyEnterWaterArea call; notifyExitWaterArea removes every entry for
        /// that GameObject, so entering the same object twice is undone by a single exit.
        /// </summary>
        private List<KeyValuePair<GameObject, float>> EnterWaterAreaHeightList = new List<KeyValuePair<GameObject, float>>();

        /// <summary>
        /// Depth band in metres for speed attenuation: full speed below the start,
        /// MinWaterDepthAttenuationSpeedRate at or past the end, linear in between (see
        /// updateWaterArea).
        /// </summary>
        [DataMember, DescriptionAttribute("移動速度の減衰を開始する水深（メートル）")]
        private float WaterDepthAttenuationStart = 0.5f;
        [DataMember, DescriptionAttribute("移動速度の減衰を終了する水深（メートル）")]
        private float WaterDepthAttenuationEnd = 1.5f;
        [DataMember, SliderAttribute(0, 1), DescriptionAttribute("水深による減衰の最小移動速度比率")]
        private float MinWaterDepthAttenuationSpeedRate = 0.5f;
        private float WaterDepthAttenuationSpeedRate = 1f;
        /// <summary>
        /// Depths above which jogging or crouching is refused; updateWaterArea compares them with
        /// strict greater-than.
        /// </summary>
        [DataMember, DescriptionAttribute("ジョグを禁止する水深（メートル）")]
        private float JogProhibitionWaterDepth = 0.7f;
        [DataMember, DescriptionAttribute("しゃがみを禁止する水深（メートル）")]
        private float CrouchProhibitionWaterDepth = 0.7f;

        /// <summary>
        /// Invoked from updateShowerArea on each normal doUpdate while inside a shower area, not
        /// just on entry; starts as an empty lambda so it can be invoked without a null check.
        /// </summary>
        public event System.Action InShowerAreaHandler = () => { };

        /// <summary>
        /// One-frame movement produced by doUpdate and applied by onRootApplyEvent; doLateUpdate
        /// resets them to zero and identity so stale deltas don't carry into the next frame.
        /// </summary>
        private Vector3 DeltaPosition = Vector3.Zero;
        private Quaternion DeltaRotation = Quaternion.Identity;
        /// <summary>
        /// Pending warp target from the recovery callback; onRootApplyEvent warps there instead of
        /// applying deltas, then clears it.
        /// </summary>
        private Vector3? RecoveryPosition = null;
        /// <summary>
        /// requestForceField appends under ForceFieldLockObject; onRootApplyEvent swaps in a fresh
        /// list under the same lock, so fields requested while it applies land in the next list.
        /// </summary>
        private List<ForceField> ForceFieldList = new List<ForceField>();
        private object ForceFieldLockObject = new object();

        /// <summary>
        /// Y position when the current descend or fall began; checkLandHelper compares it with the
        /// landing Y to choose LandHigh.
        /// </summary>
        private float FallStartHeight = 0f;

        /// <summary>
        /// World-space horizontal move direction from camera heading plus stick angle;
        /// checkTerrainMoveHelper casts its climb and step-down rays along it. Keeps its last value
        /// while there is no walk input.
        /// </summary>
        private Vector3 MoveDir = Vector3.AxisZ;

        // Old.
        private bool TestMoveOld = false;
        /// <summary>
        /// Previous frame's rate-limited stick angle in degrees; TestMoveOld says whether it is
        /// valid, i.e. whether walk input was present on the previous update.
        /// </summary>
        private float TestMoveAngleOld = 0f;

        // 登攀移動用の情報
        private Vector3 ClimbStartPosition = Vector3.Zero;
        /// <summary>
        /// Target pose for climbing, stored by checkTerrainMoveHelper and blended to by the ClimbOn
        /// and ClimbCancel Enter handlers.
        /// </summary>
        private Quaternion ClimbStartRotation = Quaternion.Identity;

        // 落下移動用の情報
        private Vector3 DescendStartPosition = Vector3.Zero;
        /// <summary>
        /// Target pose for descend and fall, stored when a fall or step-down is chosen.
        /// </summary>
        private Quaternion DescendStartRotation = Quaternion.Identity;

        /// <summary>
        /// Short form of a body (layer 0) request: frame 0 with the 20-frame FrameFrame/Smooth
        /// blend that this class's full requests use.
        /// </summary>
        private void requestMotion(string name)
        {
            this.requestMotion(name, 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
        }

        protected override void doAwake()
        {
            // gatherComponents must fill ObjectEffectManager before the effect controllers are
            // built from it.
            base.doAwake();
            IsCrouchCommandAcceptable = true;
            this.gatherComponents();

            // Common functions.
            FireDamageEffect = new PlayerUtil.OneShotEffectController(ObjectEffectManager, FireDamageEffectID);
            AcidDamageEffect = new PlayerUtil.OneShotEffectController(ObjectEffectManager, AcidDamageEffectID);
        }

        protected override void doStart()
        {
            base.doStart();
            // May come back null; IsForbidMovement skips the grapple check in that case.
            this.EventActionController = this.GameObject.getComponent<EventActionController>();
            if (this.MovementController != null)
            {
                // Locomotion defaults: the scale-zero flags start true, and handlers that clear
                // them set them back on Exit. onRootApplyEvent is hooked to apply this class's
                // deltas, and recovery receives recovery warps.
                this.MovementController.RootTransScaleZero = true;
                this.MovementController.RootRotationScaleZero = true;
                this.MovementController.IsSubAdjustKeepDirection = true;
                this.MovementController.IsSubAdjustLerp = false;
                this.MovementController.RootApplyEventHandler += this.onRootApplyEvent;
                this.MovementController.RecoveryHandler = this.recovery;
            }
            // Registers the tag handlers once MovementController is configured.
            this.initializeMotionManager();
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            // Outputs are cleared first so readers see false/0 on frames without input or when the
            // debug branch returns early.
            this.isMoveInput = false;
            this.inputMoveAngle = 0f;
            this.isStandUpTried = false;

            this.FireDamageEffect.update();
            this.AcidDamageEffect.update();

            // Runs before the debug branch, so the sub-adjust offset follows the camera in debug
            // follow mode too.
            this.updateSubAdjustOffset();

            // Drops the held jog intent when the stick weakens below 0.8 or swings outside ±45°
            // during move or terrain states, and unconditionally in other states.
            if (this.isMove || this.isTerrainMove)
            {
                float stickForce = this.commandUpdater.getStickForce(CommonID.Walk);
                float stickDirection = this.commandUpdater.getStickDirectionLocal(CommonID.Walk);
                if (stickForce < 0.8f || stickDirection < -45f || TurnStartThreshold < stickDirection)
                {
                    this.IsJogging = false;
                }
            }
            else
            {
                this.IsJogging = false;
            }

            // Debug follow: warps the player to the camera position pulled back by the camera
            // offset, yawed to the camera's horizontal heading, and returns before the rest of the
            // update, including the crouch-area refresh at the end.
            if (this.PlayerStatus.IsDebugCameraFollowMove)
            {
                Vector3 cameraPos = this.PlayerCamera.getCameraTransformPosition();
                Quaternion cameraRot = this.PlayerCamera.getCameraTransformRotation();
                Vector3 offset = this.PlayerCamera.CurrentCameraOffset * -1f;

                Matrix cameraRotMtx = via.matrix.makeRotateQuaternion(cameraRot);
                Vector3 cameraVDir = MathEx.getAxisZ(cameraRotMtx);
                Quaternion rot = via.quaternion.makeRotationAxis(Vector3.AxisY, MathEx.xzAngleRad(cameraVDir));

                Matrix mtx = MathEx.makeMatrixTRS(cameraPos, rot, Vector3.One);
                this.MovementController.warp(MathEx.multiply(mtx, offset), rot);
                return;
            }
            else
            {
                // Cap on the speed-rate values sent to the motion FSM; for example an external
                // walk rate of 1.5 with other factors at 1 is sent as 1.2.
                const float motionRootSpeedRateMax = 1.2f;

                this.MotionManager.setFloatToMotionVariable(PlayerDefine.MotionVariable.fProneMoveSpeed, this.ProneMoveSpeed);
                // The bWalk FSM flag on layer 0 mirrors the walk request.
                this.isMoveInput = this.commandUpdater.isRequested(CommonID.Walk);
                this.MotionManager.setBoolToMotionFsmVariable(PlayerDefine.AnimHash.Fsm.bWalk, this.isMoveInput, layerIndex: 0U);
                if (this.isMoveInput)
                {
                    float direction = this.commandUpdater.getStickDirectionLocal(CommonID.Walk);
                    // Example: camera heading 90° and stick at -30° gives an input angle of 60°.
                    this.inputMoveAngle = MathEx.normalizeDeg(MathEx.xzAngleDeg(MathEx.multiplyNormal(this.CameraRotation, Vector3.AxisZ)) + direction);

                    // Limits how fast the angle sent as fMoveDir can change, to 150°/s: at 1/60 s
                    // th is 2.5°, so a 30° jump in stick angle moves the sent value by 2.5° this
                    // frame and keeps closing on later frames. Only the animation parameter is
                    // limited; inputMoveAngle above and MoveDir below use the raw stick.
                    if (this.TestMoveOld)
                    {
                        float diff = MathEx.diffAngleDeg(this.TestMoveAngleOld, direction);
                        const float speed = 150f; // deg/sec
                        float th = via.Application.ElapsedSecond * speed;
                        if (diff < -th)
                        {
                            direction = MathEx.normalizeDeg(this.TestMoveAngleOld - th);
                        }
                        else if (th < diff)
                        {
                            direction = MathEx.normalizeDeg(this.TestMoveAngleOld + th);
                        }
                    }
                    this.TestMoveAngleOld = direction;

                    // Maps the local angle from -180..180° to 0..1 for the animation: -180° → 0,
                    // 0° (forward) → 0.5, 90° → 0.75.
                    direction = ((via.math.deg2rad(direction) + via.math.PI) / via.math.PI / 2f);
                    this.MotionManager.setFloatToMotionVariable(PlayerDefine.AnimHash.Param.fMoveDir, direction);

                    // MoveDir uses the raw stick angle plus the camera's yaw, not the rate-limited
                    // value.
                    float radian = via.math.deg2rad(this.commandUpdater.getStickDirectionLocal(CommonID.Walk));
                    radian += MathEx.xzAngleRad(via.vector.transformNormal(Vector3.AxisZ, via.matrix.makeRotateQuaternion(this.CameraRotation)));
                    Quaternion rotation = via.quaternion.makeRotationAxis(Vector3.AxisY, radian);
                    this.MoveDir = MathEx.multiplyNormal(rotation, Vector3.AxisZ);

                    this.TestMoveOld = true;
                }
                else
                {
                    this.TestMoveOld = false;
                }

                // These refresh the posture rates, action rate and water flags before getMoveSpeed
                // reads them further down.
                this.updateDyingRate();
                this.updateCrouchRate();
                this.updateActionSpeedRate();
                this.updateWaterArea();
                this.updateShowerArea();

                // turnNo stays 0 unless the camera is past the threshold from the character's
                // facing: a positive difference gives -1 and a negative one gives 1. The threshold
                // is 45° standing and a fixed 5° prone or supine. Example: a 60° difference while
                // standing gives -1.
                int turnNo = 0;
                if (this.IsTurnCommandAcceptable)
                {
                    float characterDirection = MathEx.xzAngleDeg(this.GameObject.Transform.AxisZ);
                    float cameraDirection = MathEx.xzAngleDeg(via.vector.transformNormal(Vector3.AxisZ, via.matrix.makeRotateQuaternion(this.CameraRotation)));
                    float diff = MathEx.diffAngleDeg(characterDirection, cameraDirection);
                    float absDiff = via.math.abs(diff);
                    // bTurn is cleared once facing is within 0.1° of the camera, and set again
                    // below only when turnNo is non-zero.
                    if (absDiff < 0.1f)
                    {
                        this.MotionManager.setBoolToMotionFsmVariable(PlayerDefine.AnimHash.Fsm.bTurn, false, layerIndex: 0U);
                    }
                    if (this.PlayerStatus.isProne || this.PlayerStatus.isSupine)
                    {
                        if (via.math.abs(diff) > 5f)
                        {
                            if (diff <= 0f)
                            {
                                turnNo = 1;
                            }
                            else
                            {
                                turnNo = -1;
                            }
                        }
                    }
                    else
                    {
                        if (via.math.abs(diff) > TurnStartThreshold)
                        {
                            if (diff <= 0f)
                            {
                                turnNo = 1;
                            }
                            else
                            {
                                turnNo = -1;
                            }
                        }
                    }
                }
                else
                {
                    this.MotionManager.setBoolToMotionFsmVariable(PlayerDefine.AnimHash.Fsm.bTurn, false, layerIndex: 0U);
                }

                // Facing follow restarts from 0 while an external task runs, the camera waits for
                // operation, a terrain move runs, or a turn starts from a non-turn state;
                // updateAngle then eases it back up.
                if (this.MotionManager.isSetExternalTask || this.PlayerStatus.isCameraWaitingForOperation)
                {
                    this._AngleFollowRate = 0f;
                }
                if (this.isTerrainMove)
                {
                    // 地形移動中は入力にかかわらず移動するので後退時の減速がおかしい
                    this._AngleFollowRate = 0f;
                }

                if (turnNo != 0) // 回転移動中は補正を行わない。入力方向と補正方向が逆向きの場合、ぐるぐる回ったりするため。
                {
                    this.MotionManager.setBoolToMotionFsmVariable(PlayerDefine.AnimHash.Fsm.bTurn, true, layerIndex: 0U);
                    if (!this.PlayerStatus.IsTurn)
                    {
                        this._AngleFollowRate = 0f;
                    }
                }
                this.MotionManager.setIntegerToMotionFsmVariable(PlayerDefine.AnimHash.Fsm.iTurnNo, turnNo, layerIndex: 0U);

                // Forbidden movement zeroes _SpeedRate at once, with no deceleration, and no
                // DeltaPosition is produced.
                if (this.IsForbidMovement)
                {
                    this._SpeedRate = 0f;
                }
                else
                {
                    // updateAngle runs while moving or while the FSM's bTurn flag reads true,
                    // producing DeltaRotation toward the camera.
                    if (this.PlayerStatus.IsMove || this.MotionManager.getBoolFromMotionFsmVariable(PlayerDefine.AnimHash.Fsm.bTurn, 0, false) == true)
                    {
                        this.updateAngle();
                    }
                    // Accelerates only in a Move state with walk input; otherwise the else branch
                    // decelerates toward 0.
                    if (this.PlayerStatus.IsMove && this.commandUpdater.isRequested(CommonID.Walk))
                    {
                        // 歩き状態に遷移した直後から加速するために加算してからClampする
                        if (0f < this._AccelSec)
                            this._SpeedRate += via.Application.ElapsedSecond / this._AccelSec;
                        else
                            this._SpeedRate = 1f;
                        this._SpeedRate = via.math.clamp(this._SpeedRate, 0f, 1f);

                        // In VR with acceleration turned off in VrSettings, speed snaps to full;
                        // the deceleration branch mirrors this by snapping to 0.
                        if (VrManager.IsStereoModeWithInstanceCheck && SingletonBehavior<VrSettings>.Instance != null && !SingletonBehavior<VrSettings>.Instance.PlayerMoveAccelEnable)
                        {
                            this._SpeedRate = 1f;
                        }

                        {
                            // World yaw in radians: the stick's local angle plus the character's
                            // current Y Euler angle, so this velocity is relative to the
                            // character's facing, unlike MoveDir which uses the camera.
                            float angle = via.math.deg2rad(this.commandUpdater.getStickDirectionLocal(CommonID.Walk));
                            angle += via.matrix.eulerAngleZXY(via.matrix.makeRotateQuaternion(this.GameObject.Transform.Rotation)).y;
                            // Stick force clamped to 0..1 scales only the walk parts; the jog
                            // speed-rate variables and the jog speed target are sent unscaled.
                            float force = this.commandUpdater.getStickForce(CommonID.Walk);
                            float sensitivity = via.math.clamp(force, 0f, 1f);

                            float passiveMoveSpeedRate = this.PlayerStatus.passiveMoveSpeedRate;
                            // Each rate is the external rate, times stick sensitivity for the walk
                            // variants, times the action, water and passive rates, capped at 1.2.
                            this.MotionManager.setFloatToMotionFsmVariable(PlayerDefine.AnimHash.Param.fWalkSpeedRate, via.math.min(this.ExternalWalkSpeedRate * sensitivity * this.ActionSpeedRate * this.WaterDepthAttenuationSpeedRate * passiveMoveSpeedRate, motionRootSpeedRateMax), 0u, false);
                            this.MotionManager.setFloatToMotionFsmVariable(PlayerDefine.AnimHash.Param.fJogSpeedRate, via.math.min(this.ExternalJogSpeedRate * this.ActionSpeedRate * this.WaterDepthAttenuationSpeedRate * passiveMoveSpeedRate, motionRootSpeedRateMax), 0u, false);
                            this.MotionManager.setFloatToMotionFsmVariable(PlayerDefine.AnimHash.Param.fDyingWalkSpeedRate, via.math.min(this.ExternalDyingWalkSpeedRate * sensitivity * this.ActionSpeedRate * this.WaterDepthAttenuationSpeedRate * passiveMoveSpeedRate, motionRootSpeedRateMax), 0u, false);
                            this.MotionManager.setFloatToMotionFsmVariable(PlayerDefine.AnimHash.Param.fDyingJogSpeedRate, via.math.min(this.ExternalDyingJogSpeedRate * this.ActionSpeedRate * this.WaterDepthAttenuationSpeedRate * passiveMoveSpeedRate, motionRootSpeedRateMax), 0u, false);

                            // Speed along +Z rotated by the yaw gives the world velocity.
                            float speed = this.getMoveSpeed(angle, sensitivity);

                            Vector3 vector = new Vector3(0f, 0f, speed);
                            Quaternion rot = via.quaternion.makeRotationAxis(Vector3.AxisY, angle);
                            vector = via.vector.transformCoord(vector, via.matrix.makeRotateQuaternion(rot));

                            this._MoveSpeedVector = vector;
                        }
                    }
                    else
                    {
                        if (0f < this._DeccelSec)
                            this._SpeedRate -= via.Application.ElapsedSecond / this._DeccelSec;
                        else
                            this._SpeedRate = 0f;
                        this._SpeedRate = via.math.clamp(this._SpeedRate, 0f, 1f);

                        if (VrManager.IsStereoModeWithInstanceCheck && SingletonBehavior<VrSettings>.Instance != null && !SingletonBehavior<VrSettings>.Instance.PlayerMoveAccelEnable)
                        {
                            this._SpeedRate = 0f;
                        }
                    }
                    // Displacement is velocity × _SpeedRate × frame time, bent along the ground by
                    // MovementController before onRootApplyEvent applies it. Example: 1.5 m/s at
                    // rate 0.5 over 1/60 s gives 0.0125 m.
                    if (0f < this._SpeedRate)
                    {
                        Vector3 deltaPos = this._MoveSpeedVector * this._SpeedRate * via.Application.ElapsedSecond;

                        this.DeltaPosition = this.MovementController.transformAlongGround(deltaPos);
                    }
                }
            }

            // Standing is refused while crouched under a crouch ceiling.
            this.isInCrouchArea = this.MovementController.IsCrouchCeiling;
            this.IsCrouchCommandAcceptable = !(this.isCrouch && this.isInCrouchArea);

            this.drawExternalSpeedRate();
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();
            // Cleared so an update that produces no new movement applies none.
            this.DeltaPosition = Vector3.Zero;
            this.DeltaRotation = Quaternion.Identity;
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            this.releaseComponents();
        }

        /// <summary>
        /// Going through the isCrouch property also ends crouching on MovementController.
        /// </summary>
        public void setForceStandup()
        {
            this.isCrouch = false;
        }

        /// <summary>
        /// Clears IsJog only; JogRate then ramps down in processMove, and a surviving IsJogging can
        /// turn jogging back on at the next Move entry.
        /// </summary>
        public void cancelRun()
        {
            this.IsJog = false;
        }

        /// <summary>
        /// Shorthand for restoring standing idle at the next owner-task start.
        /// </summary>
        public void setReserveStand()
        {
            this.setReturnState(PlayerDefine.ReturnState.StandIdle);
        }

        public void setReturnState(PlayerDefine.ReturnState state)
        {
            this.ReturnState = state;
        }

        public void setReturnStateDamage(System.Action playDamageMotionHandler)
        {
            this.ReturnState = PlayerDefine.ReturnState.Damage;
            this.ReturnDamageStateHandler = playDamageMotionHandler;
        }

        /// <summary>
        /// Negative rates are clamped to 0; values above 1 are kept here, while the motion
        /// variables built from them are capped at 1.2 in doUpdate.
        /// </summary>
        public void setWalkSpeedRate(float rate)
        {
            this.ExternalWalkSpeedRate = via.math.max(0f, rate);
        }

        public void setJogSpeedRate(float rate)
        {
            this.ExternalJogSpeedRate = via.math.max(0f, rate);
        }

        public void setDyingWalkSpeedRate(float rate)
        {
            this.ExternalDyingWalkSpeedRate = via.math.max(0f, rate);
        }

        public void setDyingJogSpeedRate(float rate)
        {
            this.ExternalDyingJogSpeedRate = via.math.max(0f, rate);
        }

        /// <summary>
        /// Records this area's surface height and recomputes the maximum; updateWaterArea uses it
        /// on the next update.
        /// </summary>
        public void notifyEnterWaterArea(GameObject waterObject, float waterHeight)
        {
            this.EnterWaterAreaHeightList.Add(new KeyValuePair<GameObject, float>(waterObject, waterHeight));
            this.updateMaxEnterWaterAreaHeight();
        }

        public void notifyExitWaterArea(GameObject waterObject)
        {
            this.EnterWaterAreaHeightList.RemoveAll(p => p.Key == waterObject);
            this.updateMaxEnterWaterAreaHeight();
        }

        /// <summary>
        /// Interlocked keeps the count consistent if notifications come from more than one thread.
        /// </summary>
        public void notifyEnterLowCeilingArea()
        {
            Interlocked.Increment(ref this.EnterLowCeilingAreaCount);
        }

        public void notifyExitLowCeilingArea()
        {
            Interlocked.Decrement(ref this.EnterLowCeilingAreaCount);
        }

        /// <summary>
        /// A plain flag, not a counter, so overlapping ladder entries are not nested.
        /// </summary>
        public void notifyEnterLadder()
        {
            this.isOnLadder = true;
        }

        public void notifyExitLadder()
        {
            this.isOnLadder = false;
        }

        public void notifyEnterShowerArea()
        {
            Interlocked.Increment(ref this.EnterShowerAreaCount);
        }

        public void notifyExitShowerArea()
        {
            Interlocked.Decrement(ref this.EnterShowerAreaCount);
        }

        public void notifyEnterLandHighArea()
        {
            Interlocked.Increment(ref this.EnterLandHighAreaCount);
        }

        public void notifyExitLandHighArea()
        {
            Interlocked.Decrement(ref this.EnterLandHighAreaCount);
        }

        public void notifyEnterLandWaterArea()
        {
            Interlocked.Increment(ref this.EnterLandWaterAreaCount);
        }

        public void notifyExitLandWaterArea()
        {
            Interlocked.Decrement(ref this.EnterLandWaterAreaCount);
        }

        public void notifyEnterCrouchLandArea()
        {
            Interlocked.Increment(ref this.EnterCrouchLandAreaCount);
        }

        public void notifyExitCrouchLandArea()
        {
            Interlocked.Decrement(ref this.EnterCrouchLandAreaCount);
        }

        /// <summary>
        /// Builds the speed in m/s: the posture base (supine or prone speed, else walk blended
        /// toward dying-walk by DyingRate, then toward crouch by CrouchRate) times stick
        /// sensitivity, mixed toward the dying-blended jog speed by JogRate, then multiplied by the
        /// direction, action, water, passive and VR rates. moveDirection is a world yaw in radians.
        /// With other rates at 1 and moving forward: CrouchRate 0.5 gives lerp(1.5, 1.2, 0.5) =
        /// 1.35; JogRate 0.5 with sensitivity 0.5 gives lerp(0.75, 2.7, 0.5) = 1.725.
        /// </summary>
        public float getMoveSpeed(float moveDirection, float sensitivity = 1f)
        {
            float DefMoveSpeed = 0f;
            if (this.PlayerStatus.isSupine)
            {
                DefMoveSpeed = this.SupineMoveSpeed * this.ExternalWalkSpeedRate;
            }
            else if (this.PlayerStatus.isProne)
            {
                DefMoveSpeed = this.ProneMoveSpeed * this.ExternalWalkSpeedRate;
            }
            else
            {
                float walkMoveSpeed = this.WalkSpeed * this.ExternalWalkSpeedRate;
                float dyingWalkMoveSpeed = this.DyingWalkSpeed * this.ExternalDyingWalkSpeedRate;
                float normalMoveSpeed = via.math.lerp(walkMoveSpeed, dyingWalkMoveSpeed, this.DyingRate);
                float crouchMoveSpeed = this.CrouchMoveSpeed * this.ExternalWalkSpeedRate;
                DefMoveSpeed = via.math.lerp(normalMoveSpeed, crouchMoveSpeed, this.CrouchRate);
            }

            // Sensitivity is applied before the jog mix, so a half-pressed stick halves the
            // walking speed but not the jog target.
            DefMoveSpeed *= sensitivity;
            float jogMoveSpeed = this.JogSpeed * this.ExternalJogSpeedRate;
            float dyingJogMoveSpeed = this.DyingJogSpeed * this.ExternalDyingJogSpeedRate;
            float jogNormalMoveSpeed = via.math.lerp(jogMoveSpeed, dyingJogMoveSpeed, this.DyingRate);
            float result = via.math.lerp(DefMoveSpeed, jogNormalMoveSpeed, this.JogRate);
            result *= getMoveDirectionSpeedRate(moveDirection);
            result *= this.ActionSpeedRate;
            result *= this.WaterDepthAttenuationSpeedRate;
            result *= this.PlayerStatus.passiveMoveSpeedRate;
            if (VrManager.IsStereoModeWithInstanceCheck && SingletonBehavior<VrSettings>.Instance != null)
            {
                result *= SingletonBehavior<VrSettings>.Instance.VrMoveSpeedRate;
            }
            return result;
        }

        /// <summary>
        /// Queues a radial push that the next onRootApplyEvent applies once; lockTaken makes the
        /// finally block release the monitor only if it was acquired.
        /// </summary>
        public void requestForceField(Vector3 originPosition, float velocity, float attenuationStart, float attenuationEnd)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this.ForceFieldLockObject, ref lockTaken);
                this.ForceFieldList.Add(new ForceField(originPosition, velocity, attenuationStart, attenuationEnd));
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this.ForceFieldLockObject);
                }
            }
        }

        /// <summary>
        /// Idle handler. autoTurnTimer counts up while the camera isn't being operated and resets
        /// when it is, so after AutoTurnSec seconds the idle also turns for differences above 0.5°
        /// instead of only above 45°. Run checks in order: leg-cut prone, crouch toggling, terrain
        /// moves, starting to walk, then turning.
        /// </summary>
        private void processIdle(MotionDelegate.AddTagHandlerParam param)
        {
            TinyTimer autoTurnTimer = new TinyTimer();

            param.Hashes.Add(PlayerDefine.MotionTag.Idle);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Idle;
                autoTurnTimer.set(AutoTurnSec, false, TinyTimer.Mode.Up);
            };
            param.Run = arg =>
            {
                if (this.PlayerStatus.isCameraOperated)
                {
                    autoTurnTimer.reset();
                }
                else
                {
                    autoTurnTimer.update();
                }

                // A cut leg takes priority over the rest of the idle checks.
                if (this.checkToProneHelper())
                {
                    return;
                }
                // Crouch rules in priority order: deep water forces standing; a crouch ceiling
                // inside a crouch-land area forces crouching; while crouched and allowed to stand,
                // the crouch button stands up; otherwise the crouch button crouches.
                if (this.IsCrouchProhibitionWaterDepth)
                {
                    this.isCrouch = false;
                }
                else if (this.isInCrouchArea && this.isInCrouchLandArea)
                {
                    this.isCrouch = true;
                }
                else if (this.isCrouch)
                {
                    if (this.IsCrouchCommandAcceptable)
                    {
                        this.isStandUpTried = true;
                        if (this.commandUpdater.isRequested(PlayerCommandID.Crouch))
                        {
                            this.isCrouch = false;
                        }
                    }
                }
                else
                {
                    if (this.commandUpdater.isRequested(PlayerCommandID.Crouch))
                    {
                        this.isCrouch = true;
                    }
                }

                // An obstacle hit that produced no climb also blocks starting to walk, so pushing
                // into a wall leaves the player idle.
                bool hitTerrain;
                if (this.checkTerrainMoveHelper(out hitTerrain))
                {
                    return;
                }
                if (!hitTerrain)
                {
                    if (this.checkMoveHelper())
                    {
                        return;
                    }
                }

                // A positive difference picks TurnL. Example: 50° requests TurnL at once; 20° only
                // after the auto-turn timer has run for 5 s without camera operation.
                if (!this.PlayerStatus.isCameraWaitingForOperation)
                {
                    float angleDiff = this.calcAngleDiff();

                    if (TurnStartThreshold < angleDiff)
                    {
                        this.requestMotion(PlayerDefine.StateName.TurnL);
                    }
                    else if (angleDiff < -TurnStartThreshold)
                    {
                        this.requestMotion(PlayerDefine.StateName.TurnR);
                    }
                    else if (autoTurnTimer.isOver)
                    {
                        if (AutoTurnStartThreshold < angleDiff)
                        {
                            this.requestMotion(PlayerDefine.StateName.TurnL);
                        }
                        else if (angleDiff < -AutoTurnStartThreshold)
                        {
                            this.requestMotion(PlayerDefine.StateName.TurnR);
                        }
                    }
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
        }

        /// <summary>
        /// Move handler. LateEnter picks walk or jog and snaps JogRate to 0 or 1 so the blend
        /// starts settled; Run applies the crouch rules (the run trigger also stands up), then
        /// leg-cut, terrain moves and stop handling, then updates IsJog and ramps JogRate.
        /// </summary>
        private void processMove(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.Move);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Move;
                // Jogging starts on entry if the held IsJogging intent survived, or if Run is
                // requested while standing and the water isn't too deep.
                if (this.IsJogging || (!this.isCrouch && !this.IsJogProhibitionWaterDepth && this.commandUpdater.isRequested(CommonID.Run)))
                {
                    this.IsJog = true;
                }
                else
                {
                    this.IsJog = false;
                }
                this.JogRate = (this.IsJog ? 1f : 0f);
            };
            param.Run = arg =>
            {
                if (this.IsCrouchProhibitionWaterDepth)
                {
                    this.isCrouch = false;
                }
                else if (this.isInCrouchArea && this.isInCrouchLandArea)
                {
                    this.isCrouch = true;
                }
                else if (this.isCrouch)
                {
                    if (this.IsCrouchCommandAcceptable)
                    {
                        this.isStandUpTried = true;
                        if (this.commandUpdater.isRequested(PlayerCommandID.Crouch) ||
                            this.commandUpdater.isRequested(PlayerCommandID.RunTrigger))
                        {
                            this.isCrouch = false;
                        }
                    }
                }
                else
                {
                    if (this.commandUpdater.isRequested(PlayerCommandID.Crouch))
                    {
                        this.isCrouch = true;
                    }
                }

                if (this.checkToProneHelper())
                {
                    return;
                }

                bool hitTerrain;
                if (this.checkTerrainMoveHelper(out hitTerrain))
                {
                    return;
                }
                // A blocking obstacle without a climb drops back to Idle.
                if (hitTerrain)
                {
                    this.requestMotion(PlayerDefine.StateName.Idle);
                    return;
                }
                else
                {
                    if (false == this.commandUpdater.isRequested(CommonID.Walk))
                    {
                        // Stopping from a near-full jog (JogRate at least JogEndThreshold) plays a
                        // side-specific jog end chosen by PlayerSequenceManager; slower stops go
                        // straight to Idle.
                        if (this.JogEndThreshold <= this.JogRate)
                        {
                            if (this.PlayerSequenceManager.isJogEndL)
                            {
                                this.requestMotion(PlayerDefine.StateName.JogEndL);
                            }
                            else
                            {
                                this.requestMotion(PlayerDefine.StateName.JogEndR);
                            }
                        }
                        else
                        {
                            this.requestMotion(PlayerDefine.StateName.Idle);
                        }
                        return;
                    }
                    else
                    {
                        float stickForce = this.commandUpdater.getStickForce(CommonID.Walk);
                        float stickDirection = this.commandUpdater.getStickDirectionLocal(CommonID.Walk);
                        // Crouching, deep water or a status jog ban stops both jog flags; a Run
                        // request from real input rather than an externally updated command starts
                        // them; an ongoing jog continues until the stick drops below 0.8 force or
                        // leaves ±45°; otherwise the player walks.
                        if (this.isCrouch || this.IsJogProhibitionWaterDepth || this.PlayerStatus.isJogForbidden)
                        {
                            this.IsJog = false;
                            this.IsJogging = false;
                        }
                        else if (false == this.commandUpdater.isUpdatedByExternal() && this.commandUpdater.isRequested(CommonID.Run))
                        {
                            this.IsJog = true;
                            this.IsJogging = true;
                        }
                        else if (this.IsJog)
                        {
                            if (stickForce < 0.8f || stickDirection < -TurnStartThreshold || TurnStartThreshold < stickDirection)
                            {
                                this.IsJog = false;
                            }
                        }
                        else
                        {
                            this.IsJog = false;
                        }
                    }
                }

                // JogRate moves linearly by frame time / 0.25 s and is clamped to 0..1; at 60 fps
                // a full change takes 15 frames.
                if (this.IsJog)
                {
                    this.JogRate += via.Application.ElapsedSecond / JogRateInterpolationSec;
                }
                else
                {
                    this.JogRate -= via.Application.ElapsedSecond / JogRateInterpolationSec;
                }
                this.JogRate = via.math.clamp(this.JogRate, 0f, 1f);
                this.MotionManager.setFloatToMotionVariable(PlayerDefine.AnimHash.Param.fJogRate, this.JogRate);
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
        }

        /// <summary>
        /// Plays the jog-end motion to its end, then resumes Move if walk input is held, else Idle.
        /// </summary>
        private void processJogEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.JogEndL);
            param.Hashes.Add(PlayerDefine.MotionTag.JogEndR);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.JogEnd;
            };
            param.Run = arg =>
            {
                if (this.isMotionEnd(arg.LayerIndex))
                {
                    if (this.commandUpdater.isRequested(CommonID.Walk))
                    {
                        this.requestMotion(PlayerDefine.StateName.Move);
                    }
                    else
                    {
                        this.requestMotion(PlayerDefine.StateName.Idle);
                    }
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
        }

        /// <summary>
        /// Standing turn handler for TurnL/TurnR. accelTimer runs up over TurnAccelSec and drives
        /// the easing, so the first frames of a turn rotate by small fractions of the remaining
        /// difference.
        /// </summary>
        private void processTurn(MotionDelegate.AddTagHandlerParam param)
        {
            TinyTimer accelTimer = new TinyTimer();
            bool isTurnL = false;

            param.Hashes.Add(PlayerDefine.MotionTag.TurnL);
            param.Hashes.Add(PlayerDefine.MotionTag.TurnR);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Turn;
                accelTimer.set(TurnAccelSec, false, TinyTimer.Mode.Up);
                // Fixed at entry from the tag so Run knows which sign of difference belongs to
                // this turn.
                isTurnL = arg.TagHash == PlayerDefine.MotionTag.TurnL;
            };
            param.Run = arg =>
            {
                accelTimer.update();

                if (this.checkToProneHelper())
                {
                    return;
                }

                if (this.IsCrouchProhibitionWaterDepth)
                {
                    this.isCrouch = false;
                }
                else if (this.isInCrouchArea && this.isInCrouchLandArea)
                {
                    this.isCrouch = true;
                }
                else if (this.isCrouch)
                {
                    if (this.IsCrouchCommandAcceptable)
                    {
                        this.isStandUpTried = true;
                        if (this.commandUpdater.isRequested(PlayerCommandID.Crouch))
                        {
                            this.isCrouch = false;
                        }
                    }
                }
                else
                {
                    if (this.commandUpdater.isRequested(PlayerCommandID.Crouch))
                    {
                        this.isCrouch = true;
                    }
                }

                bool hitTerrain;
                if (this.checkTerrainMoveHelper(out hitTerrain))
                {
                    return;
                }
                if (!hitTerrain)
                {
                    if (this.checkMoveHelper())
                    {
                        return;
                    }
                }

                float angleDiff = this.calcAngleDiff();
                // The turn ends when facing reaches the camera, when the difference changes sign
                // against the turn side (TurnL expects positive), or when movement is forbidden.
                if (MathEx.approximate(angleDiff, 0f, 0.0001f) || (isTurnL ? 0f > angleDiff : 0f < angleDiff) || this.IsForbidMovement)
                {
                    this.requestMotion(PlayerDefine.StateName.Idle);
                }
                else
                {
                    // Eases from 0 toward the whole remaining difference by the timer ratio and
                    // applies the result as this frame's yaw step in degrees. Example: 40°
                    // remaining at ratio 0.5 gives a 20° step under InOutQuad.
                    angleDiff = via.curve.ease(via.curve.EaseType.InOutQuad, 0f, angleDiff, accelTimer.timerRatio);
                    Vector3 eulerAngle = this.GameObject.Transform.EulerAngle;
                    eulerAngle.y = eulerAngle.y + via.math.deg2rad(angleDiff);
                    this.GameObject.Transform.EulerAngle = eulerAngle;

                    // fTurnSpeed is the step divided by frame time, in degrees per second; frame
                    // times below a tiny threshold send 0 instead of dividing.
                    float result = (via.Application.ElapsedSecond < 0.00000011920929f) ? 0f : (angleDiff / via.Application.ElapsedSecond);
                    this.MotionManager.setFloatToMotionVariable(PlayerDefine.AnimHash.Param.fTurnSpeed, result);
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
        }

        /// <summary>
        /// Prone idle: checks leg-cut death, getting up once the leg is no longer cut, crawling on
        /// walk input, then prone turns beyond 10°.
        /// </summary>
        private void processProneIdle(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.ProneIdle);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.ProneIdle;
            };
            param.Run = arg =>
            {
                if (this.checkDeadHelper())
                {
                    return;
                }
                if (this.checkProneToStandHelper())
                {
                    return;
                }
                if (this.checkProneMoveHelper())
                {
                    return;
                }

                if (!this.PlayerStatus.isCameraWaitingForOperation)
                {
                    float angleDiff = this.calcAngleDiff();

                    if (ProneTurnStartThreshold < angleDiff)
                    {
                        this.requestMotion(PlayerDefine.StateName.ProneTurnL);
                    }
                    else if (angleDiff < -ProneTurnStartThreshold)
                    {
                        this.requestMotion(PlayerDefine.StateName.ProneTurnR);
                    }
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
        }

        private void processProneMove(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.ProneMove);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.ProneMove;
                // Clearing JogRate keeps jog speed from mixing into the prone speed in
                // getMoveSpeed.
                this.JogRate = 0f;
            };
            param.Run = arg =>
            {
                if (this.checkDeadHelper())
                {
                    return;
                }
                if (this.checkProneToStandHelper())
                {
                    return;
                }

                // Releasing the stick goes through ProneTurnEnd with an 18-frame FrameZero blend
                // rather than straight to ProneIdle.
                if (!this.commandUpdater.isRequested(CommonID.Walk))
                {
                    this.requestMotion(PlayerDefine.StateName.ProneTurnEnd, 0u, 0f, ProneTurnEndInterpolationFrame, InterpolationMode.FrameZero, InterpolationCurve.Smooth);
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
        }

        /// <summary>
        /// Prone turn, same easing and end rules as processTurn but over ProneTurnAccelSec and with
        /// prone get-up and crawl checks first.
        /// </summary>
        private void processProneTurn(MotionDelegate.AddTagHandlerParam param)
        {
            TinyTimer accelTimer = new TinyTimer();
            bool isTurnL = false;

            param.Hashes.Add(PlayerDefine.MotionTag.ProneTurnL);
            param.Hashes.Add(PlayerDefine.MotionTag.ProneTurnR);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.ProneTurn;
                accelTimer.set(ProneTurnAccelSec, false, TinyTimer.Mode.Up);
                isTurnL = arg.TagHash == PlayerDefine.MotionTag.ProneTurnL;
            };
            param.Run = arg =>
            {
                accelTimer.update();

                if (this.checkDeadHelper())
                {
                    return;
                }
                if (this.checkProneToStandHelper())
                {
                    return;
                }
                if (this.checkProneMoveHelper())
                {
                    return;
                }

                float angleDiff = this.calcAngleDiff();
                if (MathEx.approximate(angleDiff, 0f, 0.0001f) || (isTurnL ? 0f > angleDiff : 0f < angleDiff) || this.IsForbidMovement)
                {
                    // PlayerSequenceManager.isTurnEnd decides whether the end passes through
                    // ProneTurnEnd or goes straight to ProneIdle.
                    if (this.PlayerSequenceManager.isTurnEnd)
                    {
                        this.requestMotion(PlayerDefine.StateName.ProneTurnEnd, 0u, 0f, ProneTurnEndInterpolationFrame, InterpolationMode.FrameZero, InterpolationCurve.Smooth);
                    }
                    else
                    {
                        this.requestMotion(PlayerDefine.StateName.ProneIdle);
                    }
                }
                else
                {
                    angleDiff = via.curve.ease(via.curve.EaseType.InOutQuad, 0f, angleDiff, accelTimer.timerRatio);
                    Vector3 eulerAngle = this.GameObject.Transform.EulerAngle;
                    eulerAngle.y = eulerAngle.y + via.math.deg2rad(angleDiff);
                    this.GameObject.Transform.EulerAngle = eulerAngle;

                    float result = (via.Application.ElapsedSecond < 0.00000011920929f) ? 0f : (angleDiff / via.Application.ElapsedSecond);
                    this.MotionManager.setFloatToMotionVariable(PlayerDefine.AnimHash.Param.fTurnSpeed, result);
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
        }

        private void processProneTurnEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.ProneTurnEnd);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.ProneTurnEnd;
            };
            param.Run = arg =>
            {
                if (this.checkDeadHelper())
                {
                    return;
                }
                if (this.checkProneToStandHelper())
                {
                    return;
                }
                if (this.isMotionEnd(arg.LayerIndex))
                {
                    this.requestMotion(PlayerDefine.StateName.ProneIdle);
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
        }

        /// <summary>
        /// Lying on the back: the crouch button, or waiting AutoStandSec (0.5 s), stands up with
        /// fSupineToStandDir -1, a value outside the 0..1 stick range; walk input instead stands up
        /// toward the stick through checkSupineMoveHelper.
        /// </summary>
        private void processSupineIdle(MotionDelegate.AddTagHandlerParam param)
        {
            TinyTimer autoStandTimer = new TinyTimer();
            param.Hashes.Add(PlayerDefine.MotionTag.SupineIdle);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.SupineIdle;
                autoStandTimer.set(AutoStandSec, false, TinyTimer.Mode.Up);

            };
            param.Run = arg =>
            {
                // The timer starts in LateEnter and runs regardless of input.
                autoStandTimer.update();

                if (this.commandUpdater.isRequested(PlayerCommandID.Crouch))
                {
                    this.MotionManager.setFloatToMotionVariable(PlayerDefine.AnimHash.Param.fSupineToStandDir, -1);
                    this.requestMotion(PlayerDefine.StateName.SupineToStand
                    , 0u
                    , 0f
                    , 20f
                    , InterpolationMode.FrameFrame
                    , InterpolationCurve.Smooth);
                }
                else if (!this.checkSupineMoveHelper())
                {
                    if (autoStandTimer.isOver)
                    {
                        this.MotionManager.setFloatToMotionVariable(PlayerDefine.AnimHash.Param.fSupineToStandDir, -1);
                        this.requestMotion(PlayerDefine.StateName.SupineToStand
                        , 0u
                        , 0f
                        , 20f
                        , InterpolationMode.FrameFrame
                        , InterpolationCurve.Smooth);
                    }
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
        }

        /// <summary>
        /// Get-up from prone or supine: Enter clears the root scale-zero flags and Exit sets them
        /// back, and the motion's end continues into Move or Idle depending on walk input.
        /// </summary>
        private void processToStand(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.ProneToStand);
            param.Hashes.Add(PlayerDefine.MotionTag.SupineToStand);
            param.LateEnter = arg =>
            {
                if (arg.TagHash == PlayerDefine.MotionTag.ProneToStand)
                {
                    this.actionID = PlayerDefine.BaseActionID.ProneToStand;
                }
                else
                {
                    this.actionID = PlayerDefine.BaseActionID.SupineToStand;
                }
            };
            param.Enter = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = false;
                    this.MovementController.RootRotationScaleZero = false;
                }
            };
            param.Run = arg =>
            {
                if (this.isMotionEnd(arg.LayerIndex))
                {
                    if (this.commandUpdater.isRequested(CommonID.Walk))
                    {
                        this.requestMotion(PlayerDefine.StateName.Move);
                    }
                    else
                    {
                        this.requestMotion(PlayerDefine.StateName.Idle);
                    }
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
            param.Exit = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                }
            };
        }

        /// <summary>
        /// Rise from prone or supine into crouch, with the same flag handling and exits as
        /// processToStand.
        /// </summary>
        private void processToCrouch(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.ProneToCrouch);
            param.Hashes.Add(PlayerDefine.MotionTag.SupineToCrouch);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.ToCrouch;
            };
            param.Enter = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = false;
                    this.MovementController.RootRotationScaleZero = false;
                }
            };
            param.Run = arg =>
            {
                if (this.isMotionEnd(arg.LayerIndex))
                {
                    if (this.commandUpdater.isRequested(CommonID.Walk))
                    {
                        this.requestMotion(PlayerDefine.StateName.Move);
                    }
                    else
                    {
                        this.requestMotion(PlayerDefine.StateName.Idle);
                    }
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
            param.Exit = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                }
            };
        }

        /// <summary>
        /// Going prone from stand or crouch; on the motion's end it continues into ProneMove or
        /// ProneIdle depending on walk input.
        /// </summary>
        private void processToProne(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.StandToProne);
            param.Hashes.Add(PlayerDefine.MotionTag.CrouchToProne);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.ToProne;
            };
            param.Run = arg =>
            {
                if (this.isMotionEnd(arg.LayerIndex))
                {
                    if (this.commandUpdater.isRequested(CommonID.Walk))
                    {
                        this.requestMotion(PlayerDefine.StateName.ProneMove);
                    }
                    else
                    {
                        this.requestMotion(PlayerDefine.StateName.ProneIdle);
                    }
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
        }

        /// <summary>
        /// Climb-on: Enter turns off adjust and gravity and starts a 0.2 interpolation to the
        /// stored wall-facing start pose; when it finishes, the scale-zero flags are cleared.
        /// During the sequence's move-cancel window, releasing the stick or pointing it past ±45°
        /// switches to ClimbCancel. Camera release is prepared ReleaseCameraFrameBeforeEnd before
        /// the end, and the end continues into Move or Idle. Exit restores adjust, gravity and the
        /// flags.
        /// </summary>
        private void processClimbOn(MotionDelegate.AddTagHandlerParam param)
        {
            bool isInterpolationEnd = false;
            Interpolation interpolation = new Interpolation();

            param.Hashes.Add(PlayerDefine.MotionTag.ClimbOn);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.ClimbOn;
                // Clears crouch through the property, ending it on MovementController as well.
                this.isCrouch = false;
            };
            param.Enter = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                    this.MovementController.IsAdjust = false;
                    this.MovementController.IsUseGravity = false;
                }
                isInterpolationEnd = false;
                interpolation.set(this.transform, this.ClimbStartPosition, this.ClimbStartRotation, this.MotionManager, 0.2f);
            };
            param.Run = arg =>
            {
                if (false == isInterpolationEnd)
                {
                    isInterpolationEnd = interpolation.update();
                    if (isInterpolationEnd && this.MovementController != null)
                    {
                        this.MovementController.RootTransScaleZero = false;
                        this.MovementController.RootRotationScaleZero = false;
                    }
                }

                // isMoveCancelAcceptedSequence limits cancelling to the window the animation
                // sequence allows.
                if ((isMoveCancelAcceptedSequence) && (this.checkClimbCancelHelper()))
                {
                    return;
                }

                if (this.isMotionEnd(arg.LayerIndex, PlayerDefine.ReleaseCameraFrameBeforeEnd))
                {
                    this.PlayerOrder.prepareToReleaseCameraFromAnimation();
                }
                if (this.isMotionEnd(arg.LayerIndex))
                {
                    if (this.checkMoveHelper())
                    {
                        return;
                    }
                    this.requestMotion(PlayerDefine.StateName.Idle);
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
            param.Exit = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                    this.MovementController.IsAdjust = true;
                    this.MovementController.IsUseGravity = true;
                }
            };
        }

        /// <summary>
        /// Same setup as ClimbOn, but the scale-zero flags stay set after the interpolation, camera
        /// release waits until this motion has stopped blending in, and the end returns to Idle.
        /// </summary>
        private void processClimbCancel(MotionDelegate.AddTagHandlerParam param)
        {
            bool isInterpolationEnd = false;
            Interpolation interpolation = new Interpolation();

            param.Hashes.Add(PlayerDefine.MotionTag.ClimbCancel);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.ClimbCancel;
                this.isCrouch = false;
            };
            param.Enter = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                    this.MovementController.IsAdjust = false;
                    this.MovementController.IsUseGravity = false;
                }
                isInterpolationEnd = false;
                interpolation.set(this.transform, this.ClimbStartPosition, this.ClimbStartRotation, this.MotionManager, 0.2f);
            };
            param.Run = arg =>
            {
                if (false == isInterpolationEnd)
                {
                    isInterpolationEnd = interpolation.update();
                }

                if (this.isMotionInterpolating(arg.LayerIndex) == false && this.isMotionEnd(arg.LayerIndex, PlayerDefine.ReleaseCameraFrameBeforeEnd))
                {
                    this.PlayerOrder.prepareToReleaseCameraFromAnimation();
                }
                if (this.isMotionEnd(arg.LayerIndex))
                {
                    this.requestMotion(PlayerDefine.StateName.Idle);
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
            param.Exit = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                    this.MovementController.IsAdjust = true;
                    this.MovementController.IsUseGravity = true;
                }
            };
        }

        /// <summary>
        /// Step-down or climb-over descend: records FallStartHeight and interpolates to
        /// DescendStartPosition, then clears the flags. Once the sequence accepts landing, IsFall
        /// is set and checkLandHelper runs; landing restores gravity and the flags and marks
        /// isLanded so Exit doesn't restore them again. If the motion ends without ground, Fall
        /// takes over.
        /// </summary>
        private void processDescend(MotionDelegate.AddTagHandlerParam param)
        {
            bool isLandAccepted = false;
            bool isLanded = false;
            bool isInterpolationEnd = false;
            Interpolation interpolation = new Interpolation();

            param.Hashes.Add(PlayerDefine.MotionTag.ClimbOverDescend);
            param.Hashes.Add(PlayerDefine.MotionTag.Descend);
            param.Hashes.Add(PlayerDefine.MotionTag.CrouchDescend);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Descend;
                this.FallStartHeight = this.transform.Position.y;
                isLandAccepted = false;
                isLanded = false;
            };
            param.Enter = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                    this.MovementController.IsUseGravity = false;
                    this.MovementController.IsPushbackNormal = true;
                }
                isInterpolationEnd = false;
                interpolation.set(this.transform, this.DescendStartPosition, this.DescendStartRotation, this.MotionManager, 0.2f);
            };
            param.Run = arg =>
            {
                if (false == isInterpolationEnd)
                {
                    isInterpolationEnd = interpolation.update();
                    if (isInterpolationEnd && this.MovementController != null)
                    {
                        this.MovementController.RootTransScaleZero = false;
                        this.MovementController.RootRotationScaleZero = false;
                    }
                }

                // Landing acceptance latches: once the sequence allows it, it stays true for the
                // rest of this descend.
                if (false == isLandAccepted)
                {
                    isLandAccepted = isLandAcceptedSequence;
                    if (isLandAccepted && this.MovementController != null)
                    {
                        this.MovementController.IsFall = true;
                    }
                }
                if (isLandAccepted && this.checkLandHelper())
                {
                    isLanded = true;
                    if (this.MovementController != null)
                    {
                        this.MovementController.RootTransScaleZero = true;
                        this.MovementController.RootRotationScaleZero = true;
                        this.MovementController.IsUseGravity = true;
                        this.MovementController.IsPushbackNormal = false;
                        this.MovementController.IsFall = false;
                    }
                }
                else
                {
                    if (this.isMotionEnd(arg.LayerIndex))
                    {
                        this.requestMotion(PlayerDefine.StateName.Fall, 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    }
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
            param.Exit = arg =>
            {
                if (false == isLanded && this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                    this.MovementController.IsUseGravity = true;
                    this.MovementController.IsPushbackNormal = false;
                    this.MovementController.IsFall = false;
                }
            };
        }

        /// <summary>
        /// FallStart and the looping Fall. Only FallStart records FallStartHeight, so the handover
        /// from FallStart to Fall keeps the original height for the LandHigh check. Land detection
        /// runs from the first frame; a finished FallStart without ground requests Fall.
        /// </summary>
        private void processFall(MotionDelegate.AddTagHandlerParam param)
        {
            bool isStart = false;
            bool isLanded = false;

            param.Hashes.Add(PlayerDefine.MotionTag.FallStart);
            param.Hashes.Add(PlayerDefine.MotionTag.Fall);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Fall;
                isStart = arg.TagHash == PlayerDefine.MotionTag.FallStart;
                isLanded = false;
                if (isStart)
                {
                    this.FallStartHeight = this.transform.Position.y;
                }
            };
            param.Enter = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = false;
                    this.MovementController.RootRotationScaleZero = false;
                    this.MovementController.IsUseGravity = false;
                    this.MovementController.IsPushbackNormal = true;
                    this.MovementController.IsFall = true;
                }
            };
            param.Run = arg =>
            {
                if (this.checkLandHelper())
                {
                    isLanded = true;
                    if (this.MovementController != null)
                    {
                        this.MovementController.RootTransScaleZero = true;
                        this.MovementController.RootRotationScaleZero = true;
                        this.MovementController.IsUseGravity = true;
                        this.MovementController.IsPushbackNormal = false;
                        this.MovementController.IsFall = false;
                    }
                }
                else
                {
                    if (isStart && this.isMotionEnd(arg.LayerIndex))
                    {
                        this.requestMotion(PlayerDefine.StateName.Fall, 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    }
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
            param.Exit = arg =>
            {
                if (false == isLanded && this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                    this.MovementController.IsUseGravity = true;
                    this.MovementController.IsPushbackNormal = false;
                    this.MovementController.IsFall = false;
                }
            };
        }

        /// <summary>
        /// Landing: CrouchLand lands crouched and the others stand; Enter clears the scale-zero
        /// flags and turns on sub-adjust. Walk input inside the sequence's move-accept window
        /// cancels into Move; otherwise the motion ends in Idle.
        /// </summary>
        private void processLand(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.LandLow);
            param.Hashes.Add(PlayerDefine.MotionTag.LandWater);
            param.Hashes.Add(PlayerDefine.MotionTag.CrouchLand);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Land;
                if (arg.TagHash == PlayerDefine.MotionTag.CrouchLand)
                {
                    this.isCrouch = true;
                }
                else
                {
                    this.isCrouch = false;
                }
            };
            param.Enter = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = false;
                    this.MovementController.RootRotationScaleZero = false;
                    this.MovementController.IsSubAdjust = true;
                }
            };
            param.Run = arg =>
            {
                // Unlike processDamage, move acceptance here is re-read each frame rather than
                // latched.
                bool isMoveAccepted = this.isMoveAcceptedSequence;
                if (isMoveAccepted && this.checkMoveHelper())
                {
                    return;
                }
                if (this.isMotionEnd(arg.LayerIndex))
                {
                    this.requestMotion(PlayerDefine.StateName.Idle);
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
            param.Exit = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                    this.MovementController.IsSubAdjust = false;
                }
            };
        }

        /// <summary>
        /// Standard hit reactions. LateEnter clears crouch and starts the fire or acid effect for
        /// those tags, and LateExit clears the same effect by tag. Once the sequence accepts
        /// movement the flag latches for the rest of the reaction, and walk input then cancels into
        /// Move; otherwise the reaction ends in Idle.
        /// </summary>
        private void processDamage(MotionDelegate.AddTagHandlerParam param)
        {
            bool isMoveAccepted = false;

            param.Hashes.Add(PlayerDefine.MotionTag.GuardDamage);
            param.Hashes.Add(PlayerDefine.MotionTag.DamageM_LF);
            param.Hashes.Add(PlayerDefine.MotionTag.DamageM_RF);
            param.Hashes.Add(PlayerDefine.MotionTag.DamageM_L);
            param.Hashes.Add(PlayerDefine.MotionTag.DamageM_R);
            param.Hashes.Add(PlayerDefine.MotionTag.DamageM_B);
            param.Hashes.Add(PlayerDefine.MotionTag.DamageL_LF);
            param.Hashes.Add(PlayerDefine.MotionTag.DamageL_RF);
            param.Hashes.Add(PlayerDefine.MotionTag.DamageL_L);
            param.Hashes.Add(PlayerDefine.MotionTag.DamageL_R);
            param.Hashes.Add(PlayerDefine.MotionTag.DamageL_B);
            param.Hashes.Add(PlayerDefine.MotionTag.StaggerDamage);
            param.Hashes.Add(PlayerDefine.MotionTag.FireDamage);
            param.Hashes.Add(PlayerDefine.MotionTag.AcidDamage);
            param.ExitMode = MotionDelegate.ExitModeEnum.TransitionOfMotion;
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Damage;
                this.isCrouch = false;
                if (arg.TagHash == PlayerDefine.MotionTag.FireDamage)
                {
                    this.FireDamageEffect.call();
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.AcidDamage)
                {
                    this.AcidDamageEffect.call();
                }
                isMoveAccepted = false;
            };
            param.Enter = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = false;
                    this.MovementController.RootRotationScaleZero = false;
                    this.MovementController.IsSubAdjust = true;
                }
            };
            param.Run = arg =>
            {
                if (false == isMoveAccepted)
                {
                    isMoveAccepted = this.isMoveAcceptedSequence;
                }
                if (isMoveAccepted && this.checkMoveHelper())
                {
                    return;
                }
                if (this.isMotionEnd(arg.LayerIndex))
                {
                    this.requestMotion(PlayerDefine.StateName.Idle);
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
                if (arg.TagHash == PlayerDefine.MotionTag.FireDamage)
                {
                    this.FireDamageEffect.clear();
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.AcidDamage)
                {
                    this.AcidDamageEffect.clear();
                }
            };
            param.Exit = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                    this.MovementController.IsSubAdjust = false;
                }
            };
        }

        /// <summary>
        /// Prone hit reaction: clears the scale-zero flags for its duration and returns to
        /// ProneIdle when it ends.
        /// </summary>
        private void processProneDamage(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.ProneDamage);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.ProneDamage;
            };
            param.Enter = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = false;
                    this.MovementController.RootRotationScaleZero = false;
                }
            };
            param.Run = arg =>
            {
                if (this.isMotionEnd(arg.LayerIndex))
                {
                    this.requestMotion(PlayerDefine.StateName.ProneIdle);
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
            param.Exit = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                }
            };
        }

        /// <summary>
        /// Supine hit reaction: clears the scale-zero flags for its duration and returns to
        /// SupineIdle when it ends.
        /// </summary>
        private void processSupineDamage(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.SupineDamage_F);
            param.Hashes.Add(PlayerDefine.MotionTag.SupineDamage_L);
            param.Hashes.Add(PlayerDefine.MotionTag.SupineDamage_R);
            param.Hashes.Add(PlayerDefine.MotionTag.SupineDamage_B);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.SupineDamage;
            };
            param.Enter = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = false;
                    this.MovementController.RootRotationScaleZero = false;
                }
            };
            param.Run = arg =>
            {
                if (this.isMotionEnd(arg.LayerIndex))
                {
                    this.requestMotion(PlayerDefine.StateName.SupineIdle);
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
            param.Exit = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                }
            };
        }

        /// <summary>
        /// Knock-back start. LateEnter maps the tag to a directional actionID that later selects
        /// the fall and landing motions. Flight turns off gravity and turns on pushback and
        /// sub-adjust. If the motion ends airborne, the matching BlowFall or BlowDead loop is
        /// requested.
        /// </summary>
        private void processBlowDamage(MotionDelegate.AddTagHandlerParam param)
        {
            bool isLandAccepted = false;
            bool isLanded = false;

            param.Hashes.Add(PlayerDefine.MotionTag.BlowDamage_F);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowDamage_L);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowDamage_R);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowDamage_B);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowDamage_Ladder);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowDeadStart_F);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowDeadStart_L);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowDeadStart_R);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowDeadStart_B);
            param.LateEnter = arg =>
            {
                if (arg.TagHash == PlayerDefine.MotionTag.BlowDamage_F)
                {
                    this.actionID = PlayerDefine.BaseActionID.BlowDamageF;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.BlowDamage_L)
                {
                    this.actionID = PlayerDefine.BaseActionID.BlowDamageL;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.BlowDamage_R)
                {
                    this.actionID = PlayerDefine.BaseActionID.BlowDamageR;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.BlowDamage_B)
                {
                    this.actionID = PlayerDefine.BaseActionID.BlowDamageB;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.BlowDamage_Ladder)
                {
                    this.actionID = PlayerDefine.BaseActionID.BlowDamageLadder;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.BlowDeadStart_F)
                {
                    this.actionID = PlayerDefine.BaseActionID.BlowDeadStartF;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.BlowDeadStart_L)
                {
                    this.actionID = PlayerDefine.BaseActionID.BlowDeadStartL;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.BlowDeadStart_R)
                {
                    this.actionID = PlayerDefine.BaseActionID.BlowDeadStartR;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.BlowDeadStart_B)
                {
                    this.actionID = PlayerDefine.BaseActionID.BlowDeadStartB;
                }

                isLandAccepted = false;
                isLanded = false;
            };
            param.Enter = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = false;
                    this.MovementController.RootRotationScaleZero = false;
                    // The Press layer is enabled again when landing becomes accepted, on landing,
                    // and in Exit.
                    if (this.isBlowDamageLadder)
                    {
                        // 梯子にぶつかりやすいように無効化し、はり付けを行わないように設定
                        this.MovementController.IsUpdateRotation = false;
                        this.MovementController.IsAdjust = false;
                        if (this.HitController != null)
                        {
                            this.HitController.disableLayer(CollisionSystem.Layer.Press);
                        }
                    }
                    this.MovementController.IsUseGravity = false;
                    this.MovementController.IsPushbackNormal = true;
                    this.MovementController.IsSubAdjust = true;
                    this.MovementController.IsSubAdjustRotateX = true;
                }
            };
            // IsFall is set only once landing is accepted; checkLandHelper treats a controller
            // with IsFall false as already landed.
            param.Run = arg =>
            {
                if (!isLandAccepted)
                {
                    isLandAccepted = this.isLandAcceptedSequence;
                    if (isLandAccepted && this.MovementController != null)
                    {
                        if (this.isBlowDamageLadder)
                        {
                            this.MovementController.IsAdjust = true;
                            if (this.HitController != null)
                            {
                                this.HitController.enableLayer(CollisionSystem.Layer.Press);
                            }
                        }
                        this.MovementController.IsFall = true;
                    }
                }
                if (isLandAccepted && this.checkLandHelper())
                {
                    isLanded = true;
                    if (this.MovementController != null)
                    {
                        this.MovementController.RootTransScaleZero = true;
                        this.MovementController.RootRotationScaleZero = true;
                        this.MovementController.IsUpdateRotation = true;
                        this.MovementController.IsAdjust = true;
                        if (this.HitController != null)
                        {
                            this.HitController.enableLayer(CollisionSystem.Layer.Press);
                        }
                        this.MovementController.IsUseGravity = true;
                        this.MovementController.IsPushbackNormal = false;
                        this.MovementController.IsFall = false;
                    }
                }
                else
                {
                    if (this.isMotionEnd(arg.LayerIndex))
                    {
                        // The ladder variant continues as the front fall; dead starts go to the
                        // dead loop of the same direction.
                        switch (this.actionID)
                        {
                            case PlayerDefine.BaseActionID.BlowDamageF:
                            case PlayerDefine.BaseActionID.BlowDamageLadder:
                                this.requestMotion(PlayerDefine.StateName.BlowFall_F, 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                                break;
                            case PlayerDefine.BaseActionID.BlowDamageL:
                                this.requestMotion(PlayerDefine.StateName.BlowFall_L, 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                                break;
                            case PlayerDefine.BaseActionID.BlowDamageR:
                                this.requestMotion(PlayerDefine.StateName.BlowFall_R, 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                                break;
                            case PlayerDefine.BaseActionID.BlowDamageB:
                                this.requestMotion(PlayerDefine.StateName.BlowFall_B, 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                                break;
                            case PlayerDefine.BaseActionID.BlowDeadStartF:
                                this.requestMotion(PlayerDefine.StateName.BlowDead_F, 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                                break;
                            case PlayerDefine.BaseActionID.BlowDeadStartL:
                                this.requestMotion(PlayerDefine.StateName.BlowDead_L, 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                                break;
                            case PlayerDefine.BaseActionID.BlowDeadStartR:
                                this.requestMotion(PlayerDefine.StateName.BlowDead_R, 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                                break;
                            case PlayerDefine.BaseActionID.BlowDeadStartB:
                                this.requestMotion(PlayerDefine.StateName.BlowDead_B, 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                                break;
                        }
                    }
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
            // Undoes the flight settings only if landing hasn't already done so, and turns
            // sub-adjust off unconditionally when a MovementController exists.
            param.Exit = arg =>
            {
                if (false == isLanded && this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                    this.MovementController.IsUpdateRotation = true;
                    this.MovementController.IsAdjust = true;
                    if (this.HitController != null)
                    {
                        this.HitController.enableLayer(CollisionSystem.Layer.Press);
                    }
                    this.MovementController.IsUseGravity = true;
                    this.MovementController.IsPushbackNormal = false;
                    this.MovementController.IsFall = false;
                }
                if (this.MovementController != null)
                {
                    this.MovementController.IsSubAdjust = false;
                    this.MovementController.IsSubAdjustRotateX = false;
                }
            };
        }

        /// <summary>
        /// Airborne blow loop: gravity off, pushback and fall on, sub-adjust with X rotation; it
        /// lands through checkLandHelper, which picks BlowLand or BlowDeadEnd from actionID.
        /// </summary>
        private void processBlowFall(MotionDelegate.AddTagHandlerParam param)
        {
            bool isLanded = false;

            param.Hashes.Add(PlayerDefine.MotionTag.BlowFall_F);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowFall_L);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowFall_R);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowFall_B);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowDead_F);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowDead_L);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowDead_R);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowDead_B);
            param.LateEnter = arg =>
            {
                if (arg.TagHash == PlayerDefine.MotionTag.BlowFall_F)
                {
                    this.actionID = PlayerDefine.BaseActionID.BlowFallF;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.BlowFall_L)
                {
                    this.actionID = PlayerDefine.BaseActionID.BlowFallL;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.BlowFall_R)
                {
                    this.actionID = PlayerDefine.BaseActionID.BlowFallR;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.BlowFall_B)
                {
                    this.actionID = PlayerDefine.BaseActionID.BlowFallB;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.BlowDead_F)
                {
                    this.actionID = PlayerDefine.BaseActionID.BlowDeadF;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.BlowDead_L)
                {
                    this.actionID = PlayerDefine.BaseActionID.BlowDeadL;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.BlowDead_R)
                {
                    this.actionID = PlayerDefine.BaseActionID.BlowDeadR;
                }
                else if (arg.TagHash == PlayerDefine.MotionTag.BlowDead_B)
                {
                    this.actionID = PlayerDefine.BaseActionID.BlowDeadB;
                }

                isLanded = false;
            };
            param.Enter = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = false;
                    this.MovementController.RootRotationScaleZero = false;
                    this.MovementController.IsUseGravity = false;
                    this.MovementController.IsPushbackNormal = true;
                    this.MovementController.IsFall = true;
                    this.MovementController.IsSubAdjust = true;
                    this.MovementController.IsSubAdjustRotateX = true;
                }
            };
            param.Run = arg =>
            {
                if (this.checkLandHelper())
                {
                    isLanded = true;
                    if (this.MovementController != null)
                    {
                        this.MovementController.RootTransScaleZero = true;
                        this.MovementController.RootRotationScaleZero = true;
                        this.MovementController.IsUseGravity = true;
                        this.MovementController.IsPushbackNormal = false;
                        this.MovementController.IsFall = false;
                    }
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
            param.Exit = arg =>
            {
                if (false == isLanded && this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                    this.MovementController.IsUseGravity = true;
                    this.MovementController.IsPushbackNormal = false;
                    this.MovementController.IsFall = false;
                }
                if (this.MovementController != null)
                {
                    this.MovementController.IsSubAdjust = false;
                    this.MovementController.IsSubAdjustRotateX = false;
                }
            };
        }

        /// <summary>
        /// After a blow landing, walk input inside the move-accept window stands up through
        /// checkSupineMoveHelper; otherwise the end settles into SupineIdle.
        /// </summary>
        private void processBlowLand(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.BlowLand_F);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowLand_L);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowLand_R);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowLand_B);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.BlowLand;
            };
            param.Enter = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = false;
                    this.MovementController.RootRotationScaleZero = false;
                    this.MovementController.IsSubAdjust = true;
                    this.MovementController.IsSubAdjustRotateX = true;
                }
            };
            param.Run = arg =>
            {
                bool isMoveAccepted = this.isMoveAcceptedSequence;
                if (isMoveAccepted && this.checkSupineMoveHelper())
                {
                    return;
                }
                if (this.isMotionEnd(arg.LayerIndex))
                {
                    this.requestMotion(PlayerDefine.StateName.SupineIdle);
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
            param.Exit = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                    this.MovementController.IsSubAdjust = false;
                    this.MovementController.IsSubAdjustRotateX = false;
                }
            };
        }

        /// <summary>
        /// Terminal death poses: Run is empty, so nothing here requests another motion; only the
        /// Enter/Exit flag changes apply.
        /// </summary>
        private void processDead(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.Dead_F);
            param.Hashes.Add(PlayerDefine.MotionTag.Dead_B);
            param.Hashes.Add(PlayerDefine.MotionTag.CrouchDead);
            param.Hashes.Add(PlayerDefine.MotionTag.ProneDead);
            param.Hashes.Add(PlayerDefine.MotionTag.SupineDead);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowDeadEnd_F);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowDeadEnd_L);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowDeadEnd_R);
            param.Hashes.Add(PlayerDefine.MotionTag.BlowDeadEnd_B);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Dead;
            };
            param.Enter = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = false;
                    this.MovementController.RootRotationScaleZero = false;
                    this.MovementController.IsSubAdjust = true;
                    this.MovementController.IsSubAdjustRotateX = true;
                }
            };
            param.Run = arg =>
            {
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
            param.Exit = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                    this.MovementController.IsSubAdjust = false;
                    this.MovementController.IsSubAdjustRotateX = false;
                }
            };
        }

        /// <summary>
        /// Leg-cure motion: clears the scale-zero flags for its duration and, when it ends,
        /// continues into Move or Idle depending on walk input.
        /// </summary>
        private void processCureLeg(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.CureLeg);
            param.LateEnter = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.CureLeg;
            };
            param.Enter = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = false;
                    this.MovementController.RootRotationScaleZero = false;
                }
            };
            param.Run = arg =>
            {
                if (this.isMotionEnd(arg.LayerIndex))
                {
                    if (this.commandUpdater.isRequested(CommonID.Walk))
                    {
                        this.requestMotion(PlayerDefine.StateName.Move);
                    }
                    else
                    {
                        this.requestMotion(PlayerDefine.StateName.Idle);
                    }
                }
            };
            param.LateExit = arg =>
            {
                this.actionID = PlayerDefine.BaseActionID.Unknown;
            };
            param.Exit = arg =>
            {
                if (this.MovementController != null)
                {
                    this.MovementController.RootTransScaleZero = true;
                    this.MovementController.RootRotationScaleZero = true;
                }
            };
        }

        /// <summary>
        /// Shared start-walking check: requests Move and returns true so the calling handler stops
        /// its Run.
        /// </summary>
        private bool checkMoveHelper()
        {
            if (this.commandUpdater.isRequested(CommonID.Walk))
            {
                this.requestMotion("Move");
                return true;
            }
            return false;
        }

        private bool checkProneMoveHelper()
        {
            if (this.commandUpdater.isRequested(CommonID.Walk))
            {
                this.requestMotion("ProneMove");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stands up from supine toward the stick, passing the stick angle mapped to 0..1 as
        /// fSupineToStandDir.
        /// </summary>
        private bool checkSupineMoveHelper()
        {
            if (this.commandUpdater.isRequested(CommonID.Walk))
            {
                float direction = this.commandUpdater.getStickDirectionLocal(CommonID.Walk);
                direction = ((via.math.deg2rad(direction) + via.math.PI) / via.math.PI / 2f);
                this.MotionManager.setFloatToMotionVariable(PlayerDefine.AnimHash.Param.fSupineToStandDir, direction);
                this.requestMotion("SupineToStand", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                return true;
            }
            return false;
        }

        /// <summary>
        /// A cut leg drops the player prone, picking the crouch or stand version from the current
        /// crouch flag.
        /// </summary>
        private bool checkToProneHelper()
        {
            if (this.PlayerStatus.isLegCut)
            {
                if (this.isCrouch)
                {
                    this.requestMotion("CrouchToProne", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                }
                else
                {
                    this.requestMotion("StandToProne", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// While prone, the leg no longer being cut starts the get-up at once.
        /// </summary>
        private bool checkProneToStandHelper()
        {
            if (!this.PlayerStatus.isLegCut)
            {
                this.requestMotion("ProneToStand", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                return true;
            }
            return false;
        }

        private bool checkSupineToStandHelper()
        {
            float direction = -1f;
            if (this.commandUpdater.isRequested(CommonID.Walk))
            {
                direction = this.commandUpdater.getStickDirectionLocal(CommonID.Walk);
                direction = ((via.math.deg2rad(direction) + via.math.PI) / via.math.PI / 2f);
            }
            this.MotionManager.setFloatToMotionVariable(PlayerDefine.AnimHash.Param.fSupineToStandDir, direction);
            this.requestMotion("SupineToStand", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
            return true;
        }

        /// <summary>
        /// Automatic terrain moves, tried in order: falling when the ground below is gone, climbing
        /// a ledge ahead, then stepping down an edge ahead. Returns true when it requested a
        /// motion. hitObstacle reports a blocking hit that produced no climb, or an interaction
        /// that started, so callers stay put or go idle.
        /// </summary>
        private bool checkTerrainMoveHelper(out bool hitObstacle)
        {
            hitObstacle = false;
            if (this.IsForbidTerrainMove)
            {
                return false;
            }

            CollisionSystem collisionSystem = SingletonBehavior<CollisionSystem>.Instance;
            CollisionSystem.HitResult hitResult = new CollisionSystem.HitResult();
            bool isFall = false;

            // 足元の地面を調べ、段差が大きければ落下を開始する
            Vector3 rayStart = this.transform.Position + Vector3.AxisY * 0.2f;
            Vector3 rayEnd = rayStart - Vector3.AxisY * 3.2f;
            if (collisionSystem.castRay(rayStart, rayEnd, ref hitResult, CollisionSystem.Filter.TerrainCheckCharacter, false))
            {
                if (this.transform.Position.y - hitResult.Position.y < MinDescendHeight)
                {
                    this.IsPositionRecovered = false;
                }
                else if (!this.IsPositionRecovered)
                {
                    isFall = true;
                }
            }
            else if (!this.IsPositionRecovered)
            {
                rayEnd = rayStart - Vector3.AxisY * 10.2f;
                if (collisionSystem.castRay(rayStart, rayEnd, CollisionSystem.Filter.TerrainCheckCharacter, false))
                {
                    isFall = true;
                }
            }

            if (isFall)
            {
                // The current pose becomes the fall start pose reported by
                // terrainMoveStartRotation.
                this.DescendStartPosition = this.transform.Position;
                this.DescendStartRotation = this.transform.Rotation;
                this.requestMotion("FallStart", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                return true;
            }

            if (!this.commandUpdater.isRequested(CommonID.Walk))
            {
                return false;
            }

            // 進行方向の障害物を調べ、登れる高さなら登攀する
            Vector3 moveDir = this.MoveDir;
            // Scans downward from 1.2 m (0.8 m crouched) in 0.05 m steps, casting 0.5 m along
            // MoveDir; the first hit decides the outcome.
            for (float height = this.isCrouch ? 0.8f : 1.2f; 0.2f < height; height -= 0.05f)
            {
                rayStart = this.transform.Position + Vector3.AxisY * height;
                rayEnd = rayStart + moveDir * 0.5f;
                if (!collisionSystem.castRay(rayStart, rayEnd, ref hitResult, CollisionSystem.Filter.TerrainCheckCharacter, false))
                {
                    continue;
                }

                // Only near-forward input, within ±45°, may start an interaction marker or a
                // climb.
                bool isForward = via.math.abs(this.commandUpdater.getStickDirectionLocal(CommonID.Walk)) <= TurnStartThreshold;
                if (isForward)
                {
                    InteractEventActionMarker marker = hitResult.GameObject != null ? hitResult.GameObject.getComponent<InteractEventActionMarker>() : null;
                    if (marker != null)
                    {
                        InteractEventActionMarker.Result interactResult = marker.startInteractEventAction(this.PlayerStatus);
                        if (interactResult == InteractEventActionMarker.Result.Success || interactResult == InteractEventActionMarker.Result.Interacted)
                        {
                            hitObstacle = true;
                            return false;
                        }
                    }
                }

                // A first hit below 0.4 m is not treated as a blocking obstacle; the scan stops
                // and the step-down check further on runs.
                if (height < 0.4f)
                {
                    break;
                }

                // The wall must face the move direction within 45°: dot(moveDir, normal) must be
                // below -cos 45° ≈ -0.707. Walking straight at a wall gives -1 and continues; a
                // wall struck at 60° gives -0.5, and the scan stops without blocking.
                Vector3 wallNormal = hitResult.Normal;
                wallNormal.y = 0f;
                MathEx.normalize(wallNormal);
                if (via.vector.dot(moveDir, wallNormal) >= -via.math.cosf(via.math.PI / 4f))
                {
                    break;
                }

                if (isForward)
                {
                    // Climb stance is 0.4 m out from the hit along the wall normal at foot height,
                    // facing into the wall; wallSide is the normal turned 90° in the horizontal
                    // plane.
                    Vector3 climbPosition = hitResult.Position + wallNormal * 0.4f;
                    climbPosition.y = this.transform.Position.y;
                    Quaternion climbRotation = via.quaternion.makeRotationArc(Vector3.AxisZ, -wallNormal);
                    Vector3 wallSide = new Vector3(wallNormal.z, 0f, -wallNormal.x);

                    // Needs clear space up to 2 m above the stance and 0.2 m to each side.
                    rayStart = climbPosition + Vector3.AxisY * 0.1f;
                    rayEnd = climbPosition + Vector3.AxisY * 2f;
                    if (!collisionSystem.castRay(rayStart, rayEnd, CollisionSystem.Filter.TerrainCheckCharacter, false)
                        && !collisionSystem.castRay(rayStart, wallSide, 0.2f, CollisionSystem.Filter.TerrainCheckCharacter, false)
                        && !collisionSystem.castRay(rayStart, -wallSide, 0.2f, CollisionSystem.Filter.TerrainCheckCharacter, false))
                    {
                        // 壁の上端の高さを探す
                        for (float nextHeight = height + 0.05f; nextHeight < 1.3f; nextHeight += 0.05f)
                        {
                            // Raises height by 0.05 m while a ray 0.1 m above it still hits the
                            // wall within 0.5 m, stopping below 1.3 m; height ends where that ray
                            // first misses.
                            Vector3 edgeStart = climbPosition + Vector3.AxisY * (height + 0.1f);
                            Vector3 edgeEnd = edgeStart - wallNormal * 0.5f;
                            if (!collisionSystem.castRay(edgeStart, edgeEnd, CollisionSystem.Filter.TerrainCheckCharacter, false))
                            {
                                break;
                            }
                            height = nextHeight;
                        }

                        // A wall top above 1.2 m is too tall. A 1 m ray into the wall just above
                        // the top must be clear; then a 0.2 m downward ray 0.6 m past the face
                        // finds the top surface, whose height above the feet must be 0.4 to 1.2 m.
                        if (height <= 1.2f)
                        {
                            rayStart = climbPosition + Vector3.AxisY * (height + 0.1f);
                            rayEnd = rayStart - wallNormal * 1f;
                            if (!collisionSystem.castRay(rayStart, rayEnd, ref hitResult, CollisionSystem.Filter.TerrainCheckCharacter, false))
                            {
                                Vector3 topPosition = rayStart - wallNormal * 0.6f;
                                Vector3 topEnd = topPosition - Vector3.AxisY * 0.2f;
                                // Stays 0 when the top surface isn't found, which fails the 0.4 m
                                // minimum.
                                float terrainHeight = 0f;
                                if (collisionSystem.castRay(topPosition, topEnd, ref hitResult, CollisionSystem.Filter.TerrainCheckCharacter, false))
                                {
                                    terrainHeight = hitResult.Position.y - climbPosition.y;
                                }

                                if (0.4f <= terrainHeight && terrainHeight <= 1.2f)
                                {
                                    // 上面の奥行きに足場があるか
                                    bool isClimbable = true;
                                    // Footing on top is probed in 0.1 m steps up to 0.4 m deeper,
                                    // each needing ground within 0.2 m below.
                                    for (float depth = 0.1f; depth < 0.5f; depth += 0.1f)
                                    {
                                        Vector3 checkPosition = topPosition - wallNormal * depth;
                                        Vector3 checkEnd = checkPosition - Vector3.AxisY * 0.2f;
                                        if (!collisionSystem.castRay(checkPosition, checkEnd, CollisionSystem.Filter.TerrainCheckCharacter, false))
                                        {
                                            isClimbable = false;
                                            break;
                                        }
                                    }

                                    // The top must also be clear 0.4 m to each side and have
                                    // footing in 0.1 m steps up to 0.4 m out on both sides.
                                    if (isClimbable
                                        && !collisionSystem.castRay(topPosition, topPosition + wallSide * 0.4f, CollisionSystem.Filter.TerrainCheckCharacter, false)
                                        && !collisionSystem.castRay(topPosition, topPosition - wallSide * 0.4f, CollisionSystem.Filter.TerrainCheckCharacter, false))
                                    {
                                        // 上面の左右に足場があるか
                                        for (float width = 0.1f; width < 0.5f; width += 0.1f)
                                        {
                                            Vector3 checkPosition = topPosition + wallSide * width;
                                            Vector3 checkEnd = checkPosition - Vector3.AxisY * 0.2f;
                                            if (!collisionSystem.castRay(checkPosition, checkEnd, CollisionSystem.Filter.TerrainCheckCharacter, false))
                                            {
                                                isClimbable = false;
                                                break;
                                            }
                                            checkPosition = topPosition - wallSide * width;
                                            checkEnd = checkPosition - Vector3.AxisY * 0.2f;
                                            if (!collisionSystem.castRay(checkPosition, checkEnd, CollisionSystem.Filter.TerrainCheckCharacter, false))
                                            {
                                                isClimbable = false;
                                                break;
                                            }
                                        }

                                        if (isClimbable)
                                        {
                                            // fTerrainHeight passes the measured ledge height to
                                            // the climb animation.
                                            this.ClimbStartPosition = climbPosition;
                                            this.ClimbStartRotation = climbRotation;
                                            this.MotionManager.setFloatToMotionVariable(PlayerDefine.AnimHash.Param.fTerrainHeight, terrainHeight);
                                            this.requestMotion("ClimbOn", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Hit but not climbable: reports a blocking obstacle and no motion.
                hitObstacle = true;
                return false;
            }

            // Skipped when the controller radius is below about 0.36 m.
            if (this.MovementController.CurrentControllerRadius < 0.35999998f)
            {
                return false;
            }

            // 進行方向の先に段差があれば降りる
            Vector3 moveSide = new Vector3(moveDir.z, 0f, -moveDir.x);
            rayStart = this.transform.Position + Vector3.AxisY * 0.2f;
            rayEnd = rayStart + moveDir * 0.1f;
            if (!collisionSystem.castRay(rayStart, moveDir, 0.2f, CollisionSystem.Filter.TerrainCheckCharacter, false)
                && !collisionSystem.castRay(rayStart + moveSide * 0.2f, moveDir, 0.2f, CollisionSystem.Filter.TerrainCheckCharacter, false)
                && !collisionSystem.castRay(rayStart - moveSide * 0.2f, moveDir, 0.2f, CollisionSystem.Filter.TerrainCheckCharacter, false))
            {
                rayStart = rayEnd;
                rayEnd = rayStart - Vector3.AxisY * 10.2f;
                if (collisionSystem.castRay(rayStart, rayEnd, ref hitResult, CollisionSystem.Filter.TerrainCheckCharacter, false)
                    && MinDescendHeight <= this.transform.Position.y - hitResult.Position.y)
                {
                    // Finds the edge by casting back toward the feet from 0.2 m ahead at 0.1 m
                    // below foot level; the descend starts 0.1 m back from that edge at foot
                    // height.
                    rayEnd = this.transform.Position - Vector3.AxisY * 0.1f;
                    rayStart = rayEnd + moveDir * 0.2f;
                    if (collisionSystem.castRay(rayStart, rayEnd, ref hitResult, CollisionSystem.Filter.TerrainCheckCharacter, false))
                    {
                        this.DescendStartPosition = hitResult.Position - moveDir * 0.1f;
                        this.DescendStartPosition.y = this.transform.Position.y;
                        this.DescendStartRotation = this.transform.Rotation;

                        // Same 0..1 stick mapping as fMoveDir.
                        float direction = this.commandUpdater.getStickDirectionLocal(CommonID.Walk);
                        direction = ((via.math.deg2rad(direction) + via.math.PI) / via.math.PI / 2f);
                        this.MotionManager.setFloatToMotionVariable(PlayerDefine.MotionVariable.fDescendDirection, direction);
                        if (this.isCrouch)
                        {
                            this.requestMotion("CrouchDescend", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                        }
                        else
                        {
                            this.requestMotion("Descend", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        private bool checkClimbCancelHelper()
        {
            // Cancels the climb when the stick is released or points more than 45° off forward.
            if (!this.commandUpdater.isRequested(CommonID.Walk) || via.math.abs(this.commandUpdater.getStickDirectionLocal(CommonID.Walk)) > TurnStartThreshold)
            {
                this.requestMotion("ClimbCancel", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Decides whether the player is on the ground: a pending recovery, a controller not
        /// falling, or a short ray from 0.01 m above the feet to about 0.18 m below them. On ground
        /// it requests the landing motion that fits actionID and returns true.
        /// </summary>
        private bool checkLandHelper()
        {
            bool isLanded = this.IsPositionRecovered || (this.MovementController != null && !this.MovementController.IsFall);
            if (!isLanded)
            {
                Vector3 rayStart = this.transform.Position + Vector3.AxisY * 0.01f;
                Vector3 rayEnd = this.transform.Position - Vector3.AxisY * (LandCheckDistance + 0.01f);
                isLanded = SingletonBehavior<CollisionSystem>.Instance.castRay(rayStart, rayEnd, CollisionSystem.Filter.TerrainCheckCharacter, false);
            }
            if (!isLanded)
            {
                return false;
            }

            // Blow and blow-dead actions map to the landing of the same direction; the ladder
            // variant lands as the front one.
            switch (this.actionID)
            {
                case PlayerDefine.BaseActionID.BlowDamageF:
                case PlayerDefine.BaseActionID.BlowDamageLadder:
                case PlayerDefine.BaseActionID.BlowFallF:
                    this.requestMotion("BlowLand_F", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    break;
                case PlayerDefine.BaseActionID.BlowDamageL:
                case PlayerDefine.BaseActionID.BlowFallL:
                    this.requestMotion("BlowLand_L", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    break;
                case PlayerDefine.BaseActionID.BlowDamageR:
                case PlayerDefine.BaseActionID.BlowFallR:
                    this.requestMotion("BlowLand_R", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    break;
                case PlayerDefine.BaseActionID.BlowDamageB:
                case PlayerDefine.BaseActionID.BlowFallB:
                    this.requestMotion("BlowLand_B", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    break;
                case PlayerDefine.BaseActionID.BlowDeadStartF:
                case PlayerDefine.BaseActionID.BlowDeadF:
                    this.requestMotion("BlowDeadEnd_F", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    break;
                case PlayerDefine.BaseActionID.BlowDeadStartL:
                case PlayerDefine.BaseActionID.BlowDeadL:
                    this.requestMotion("BlowDeadEnd_L", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    break;
                case PlayerDefine.BaseActionID.BlowDeadStartR:
                case PlayerDefine.BaseActionID.BlowDeadR:
                    this.requestMotion("BlowDeadEnd_R", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    break;
                case PlayerDefine.BaseActionID.BlowDeadStartB:
                case PlayerDefine.BaseActionID.BlowDeadB:
                    this.requestMotion("BlowDeadEnd_B", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    break;
                // Other landings: crouch-land area first, then water landing, then LandHigh when
                // in a land-high area and the fall was at least 3 m (start 5.0, landing 1.5 gives
                // 4.5 ≤ 5.0), else LandLow. High and low landings blend over 10 frames.
                default:
                    if (this.isInCrouchLandArea)
                    {
                        this.requestMotion("CrouchLand", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    }
                    else if (this.isInLandWaterArea)
                    {
                        this.requestMotion("LandWater", 0u, 0f, 20f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    }
                    else if (this.isInLandHighArea && this.transform.Position.y + LandHighThresholdHeight <= this.FallStartHeight)
                    {
                        this.requestMotion("LandHigh", 0u, 0f, 10f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    }
                    else
                    {
                        this.requestMotion("LandLow", 0u, 0f, 10f, InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Requests ProneDead when the leg-cut death flag is set; returns false in both cases, so
        /// the calling prone handler goes on with its other checks in the same Run.
        /// </summary>
        private bool checkDeadHelper()
        {
            if (this.PlayerDamageController.isLegCutDead)
            {
                this.requestMotion("ProneDead");
            }
            return false;
        }

        private bool isWalkFCommandRequested()
        {
            return this.commandUpdater.isRequested(CommonID.Walk) && via.math.abs(this.commandUpdater.getStickDirectionLocal(CommonID.Walk)) <= TurnStartThreshold;
        }

        private bool isWalkBCommandRequested()
        {
            return this.commandUpdater.isRequested(CommonID.Walk) && 135f <= via.math.abs(this.commandUpdater.getStickDirectionLocal(CommonID.Walk));
        }

        private void gatherComponents()
        {
            this.PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(this.GameObject);
            this.PlayerCamera = this.GameObject.getComponent<PlayerCamera>();
            this.PlayerDamageController = this.GameObject.getComponent<PlayerDamageController>();
            this.EquipManager = this.GameObject.getComponent<EquipManager>();
            this.MotionManager = this.GameObject.getComponent<MotionManager>();
            this.MovementController = this.GameObject.getComponent<MovementController>();
            this.HitController = this.GameObject.getComponent<HitController>();
            this.PlayerOrder = Util.getInterface<IPlayerOrder>(this.GameObject);
            this.ObjectEffectManager = this.GameObject.getComponent<ObjectEffectManager>();
            this.PlayerSequenceManager = this.GameObject.getComponent<PlayerSequenceManager>();
        }

        private void releaseComponents()
        {
            this.PlayerStatus = null;
            this.PlayerCamera = null;
            this.PlayerDamageController = null;
            this.EquipManager = null;
            this.MotionManager = null;
            this.MovementController = null;
            this.HitController = null;
            this.PlayerOrder = null;
            this.ObjectEffectManager = null;
            this.PlayerSequenceManager = null;
        }

        /// <summary>
        /// Registers the tag handlers and the owner task callbacks; skipped when no MotionManager
        /// was found.
        /// </summary>
        private void initializeMotionManager()
        {
            if (this.MotionManager != null)
            {

                this.MotionManager.addOwnerDelegates(
                    this.processIdle,
                    this.processMove,
                    this.processJogEnd,
                    this.processTurn,
                    this.processProneIdle,
                    this.processProneMove,
                    this.processProneTurn,
                    this.processProneTurnEnd,
                    this.processSupineIdle,
                    this.processToStand,
                    this.processToCrouch,
                    this.processToProne,
                    this.processClimbOn,
                    this.processClimbCancel,
                    this.processDescend,
                    this.processFall,
                    this.processLand,
                    this.processDamage,
                    this.processProneDamage,
                    this.processSupineDamage,
                    this.processBlowDamage,
                    this.processBlowFall,
                    this.processBlowLand,
                    this.processDead,
                    this.processCureLeg
                );

                this.MotionManager.addOwnerTaskStarted(this.onOwnerTaskStarted);
                this.MotionManager.addOwnerNextTaskSetuped(this.onOwnerNextTaskStarted);
            }
        }

        /// <summary>
        /// Converts the camera position into the character's local space and hands
        /// MovementController its horizontal part, rescaled, as SubAdjustOffset, and the camera's
        /// local height plus 0.2 m as the sub height.
        /// </summary>
        private void updateSubAdjustOffset()
        {
            if (this.MovementController != null)
            {
                Matrix invWorldMtx = MathEx.inverse(this.transform.WorldMatrix);
                Vector3 camPos = MathEx.multiply(invWorldMtx, this.PlayerCamera.CameraPosition);
                Vector3 offset = camPos;

                const float minRadiusWhenMax = 0.2f;
                const float offsetMaxSize = 0.39f;
                offset.y = 0f;
                var offsetLength = MathEx.length(offset);
                // A zero-length offset is passed unchanged, avoiding a division by zero.
                if (offsetLength > 0f)
                {
                    offset = offset * via.math.clamp(0f, offsetLength - minRadiusWhenMax, offsetMaxSize) / offsetLength;
                }
                this.MovementController.SubAdjustOffset = offset;

                const float t = 0.2f;
                this.MovementController.changeSubHeight(camPos.y + t);
            }
        }

        /// <summary>
        /// The timer moves toward 0.5 s while dying and back toward 0 otherwise; easeInOutQuad of
        /// its ratio gives DyingRate. Example: 0.25 s in gives ratio 0.5 and DyingRate 0.5; from 0,
        /// 30 frames at 60 fps reach 1.
        /// </summary>
        private void updateDyingRate()
        {
            if (this.PlayerStatus.isDying)
            {
                this.DyingRateInterpolationTimer += via.Application.ElapsedSecond;
            }
            else
            {
                this.DyingRateInterpolationTimer -= via.Application.ElapsedSecond;
            }
            this.DyingRateInterpolationTimer = via.math.clamp(this.DyingRateInterpolationTimer, 0f, DyingRateInterpolationSec);
            this.DyingRate = via.curve.easeInOutQuad(0f, 1f, this.DyingRateInterpolationTimer / DyingRateInterpolationSec);

            this.MotionManager.setFloatToMotionVariable(PlayerDefine.AnimHash.Param.fDyingRate, this.DyingRate);
        }

        /// <summary>
        /// Same shape over 0.4 s, driven by PlayerStatus.isCrouch; onOwnerTaskStarted bypasses the
        /// ramp by setting the timer directly.
        /// </summary>
        private void updateCrouchRate()
        {
            if (this.PlayerStatus.isCrouch)
            {
                this.CrouchRateInterpolationTimer += via.Application.ElapsedSecond;
            }
            else
            {
                this.CrouchRateInterpolationTimer -= via.Application.ElapsedSecond;
            }
            this.CrouchRateInterpolationTimer = via.math.clamp(this.CrouchRateInterpolationTimer, 0f, CrouchRateInterpolationSec);
            this.CrouchRate = via.curve.easeInOutQuad(0f, 1f, this.CrouchRateInterpolationTimer / CrouchRateInterpolationSec);

            this.MotionManager.setFloatToMotionFsmVariable(PlayerDefine.AnimHash.Param.fCrouchRate, this.CrouchRate, 0U, false);
        }

        private void updateActionSpeedRate()
        {
            var aimSpeedRate = 1f;
            if (PlayerStatus.IsAim)
            {
                aimSpeedRate = AimSpeedRate;
            }
            else if (PlayerStatus.isGuard || PlayerStatus.isLookAtTattoo)
            {
                aimSpeedRate = GuardSpeedRate;
            }

            this.ActionSpeedRate = aimSpeedRate;
        }

        /// <summary>
        /// Returns 1 unless the move direction is within 90° of the character's back. Inside that
        /// cone the rate is the radius of an ellipse with semi-axis BackSpeedRate straight back and
        /// 1 sideways: B·sqrt((1+tan²θ)/(1+B²tan²θ)). With B = 0.5: 0° gives 0.5, 60° gives about
        /// 0.76, and the value approaches 1 near 90°. moveDirection is in radians.
        /// </summary>
        private float getMoveDirectionSpeedRate(float moveDirection)
        {
            // Measured from the character's back (-Z), so the angle is 0 when moving straight
            // backward.
            float characterDirection = MathEx.xzAngleDeg(-this.GameObject.Transform.AxisZ);
            float angle = via.math.abs(MathEx.diffAngleDeg(characterDirection, via.math.rad2deg(moveDirection)));
            var rate = 1f;
            if (angle < 90f)
            {
                // 縦横比を考慮した傾きの割合
                float tanTheta = via.math.tanf(via.math.deg2rad(angle));
                var tan = tanTheta * tanTheta;
                rate = BackSpeedRate * via.math.sqrtf((1f + tan) / (1f + tan * BackSpeedRate * BackSpeedRate));
            }
            return rate;
        }

        /// <summary>
        /// Eases facing toward the camera: _AngleFollowRate climbs by frame time / _AngleFollowSec
        /// up to 1, and the target is facing plus that fraction of the remaining difference, turned
        /// into a yaw-only DeltaRotation relative to the current Y Euler angle. Example: 40° off,
        /// one 60 fps frame from rate 0 gives rate 0.083 and about 3.3°; at rate 1 the whole
        /// difference is applied.
        /// </summary>
        private void updateAngle()
        {
            if (this._AngleFollowSec > 0f)
            {
                this._AngleFollowRate += via.Application.ElapsedSecond / this._AngleFollowSec;
            }
            else
            {
                this._AngleFollowRate = 1f;
            }
            this._AngleFollowRate = via.math.clamp(this._AngleFollowRate, 0f, 1f);

            float characterDirection = MathEx.xzAngleDeg(this.GameObject.Transform.AxisZ);
            float cameraDirection = MathEx.xzAngleDeg(via.vector.transformNormal(Vector3.AxisZ, via.matrix.makeRotateQuaternion(this.CameraRotation)));
            float diff = MathEx.diffAngleDeg(characterDirection, cameraDirection);
            float result = MathEx.normalizeDeg(characterDirection + (diff * this._AngleFollowRate));
            Vector3 rotation = via.matrix.eulerAngleZXY(via.matrix.makeRotateQuaternion(this.GameObject.Transform.Rotation));
            this.DeltaRotation = via.quaternion.makeRotationAxis(Vector3.AxisY, via.math.deg2rad(result) - rotation.y);

            // When not moving, iTurnNo follows the sign of the difference with the same mapping as
            // doUpdate: positive gives -1.
            if (!this.PlayerStatus.IsMove)
            {
                this.MotionManager.setIntegerToMotionFsmVariable(PlayerDefine.AnimHash.Fsm.iTurnNo, (diff > 0f) ? -1 : 1, layerIndex: 0U);
            }
        }

        /// <summary>
        /// Signed difference in degrees from character facing to camera heading; the idle and turn
        /// handlers compare it with their thresholds.
        /// </summary>
        private float calcAngleDiff()
        {
            float characterDirection = MathEx.xzAngleDeg(this.GameObject.Transform.AxisZ);
            float cameraDirection = MathEx.xzAngleDeg(MathEx.multiplyNormal(this.CameraRotation, Vector3.AxisZ));
            float diff = MathEx.diffAngleDeg(characterDirection, cameraDirection);
            return diff;
        }

        private float lerpAngle(float from, float to, float t)
        {
            float delta = MathEx.normalizeDeg(to - from);
            delta *= t;
            return from + delta;
        }

        /// <summary>
        /// MovementController's recovery callback: marks the position as recovered and queues the
        /// warp for onRootApplyEvent.
        /// </summary>
        private void recovery(Vector3 recoveryPosition)
        {
            this.IsPositionRecovered = true;
            this.RecoveryPosition = recoveryPosition;
        }

        /// <summary>
        /// Leaves float.MinValue when the list is empty; updateWaterArea checks the list count
        /// before using it.
        /// </summary>
        private void updateMaxEnterWaterAreaHeight()
        {
            float maxHeight = float.MinValue;
            foreach (var pair in this.EnterWaterAreaHeightList)
            {
                if (maxHeight < pair.Value)
                {
                    maxHeight = pair.Value;
                }
            }
            this.maxEnterWaterAreaHeight = maxHeight;
        }

        /// <summary>
        /// Depth is the highest entered water surface minus the character's Y. With the defaults:
        /// 0.4 m gives rate 1, 1.0 m gives 1 - 0.5 × 0.5 / 1 = 0.75, 2 m gives 0.5. Depth above 0.7
        /// m also bans jogging and crouching. Sounds play only on the update that enters or leaves
        /// water.
        /// </summary>
        private void updateWaterArea()
        {
            if (0 < this.EnterWaterAreaHeightList.Count)
            {
                float depth = this.maxEnterWaterAreaHeight - this.GameObject.Transform.Position.y;
                var rate = 1f;
                if (depth < WaterDepthAttenuationStart)
                {
                    rate = 1f;
                }
                else if (WaterDepthAttenuationEnd <= depth)
                {
                    rate = this.MinWaterDepthAttenuationSpeedRate;
                }
                else
                {
                    rate = 1f - (1f - MinWaterDepthAttenuationSpeedRate) * (depth - WaterDepthAttenuationStart) / (WaterDepthAttenuationEnd - WaterDepthAttenuationStart);
                }

                if (false == this.isInWaterArea)
                {
                    this.callSE(EnterWaterAreaTrigger);
                }
                this.isInWaterArea = true;
                this.IsJogProhibitionWaterDepth = JogProhibitionWaterDepth < depth;
                this.IsCrouchProhibitionWaterDepth = CrouchProhibitionWaterDepth < depth;
                this.WaterDepthAttenuationSpeedRate = rate;
            }
            else
            {
                if (this.isInWaterArea)
                {
                    this.callSE(ExitWaterAreaTrigger);
                }
                this.isInWaterArea = false;
                this.IsJogProhibitionWaterDepth = false;
                this.IsCrouchProhibitionWaterDepth = false;
                this.WaterDepthAttenuationSpeedRate = 1f;
            }
        }

        private void updateShowerArea()
        {
            if (this.isInShowerArea)
            {
                this.InShowerAreaHandler();
            }
        }

        private void drawExternalSpeedRate()
        {
        }

        /// <summary>
        /// Runs when MotionManager reports the owner task started: restores the posture chosen
        /// through ReturnState with a 20-frame FrameZero blend (10-frame FrameFrame for the ladder
        /// blow damages) or runs the stored damage handler. A cut leg overrides the choice with
        /// ProneIdle, and an Unknown state requests nothing.
        /// </summary>
        private void onOwnerTaskStarted(MotionManager.TaskChangeArg arg)
        {
            if (this.PlayerStatus.isLegCut)
            {
                this.ReturnState = PlayerDefine.ReturnState.ProneIdle;
            }
            switch (this.ReturnState)
            {
                case PlayerDefine.ReturnState.StandIdle:
                    {
                        this.isCrouch = false;
                        this.requestMotion(PlayerDefine.StateName.Idle, 0u, 0f, 20f, 
                            InterpolationMode.FrameZero, InterpolationCurve.Smooth);
                    }
                    break;
                case PlayerDefine.ReturnState.CrouchIdle:
                    {
                        this.isCrouch = true;
                        this.requestMotion(PlayerDefine.StateName.Idle, 0u, 0f, 20f, 
                            InterpolationMode.FrameZero, InterpolationCurve.Smooth);
                    }
                    break;
                case PlayerDefine.ReturnState.ProneIdle:
                    {
                        this.requestMotion(PlayerDefine.StateName.ProneIdle, 0u, 0f, 20f, 
                            InterpolationMode.FrameZero, InterpolationCurve.Smooth);
                    }
                    break;
                case PlayerDefine.ReturnState.SupineIdle:
                    {
                        this.requestMotion(PlayerDefine.StateName.SupineIdle, 0u, 0f, 20f, 
                            InterpolationMode.FrameZero, InterpolationCurve.Smooth);
                    }
                    break;
                case PlayerDefine.ReturnState.BlowDamage_LadderL:
                    {
                        this.requestMotion(PlayerDefine.StateName.BlowDamage_LadderL, 0u, 0f, 10f
                            , InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    }
                    break;
                case PlayerDefine.ReturnState.BlowDamage_LadderR:
                    {
                        this.requestMotion(PlayerDefine.StateName.BlowDamage_LadderR, 0u, 0f, 10f
                        , InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    }
                    break;
                case PlayerDefine.ReturnState.BlowDamage_SlantingLadderL:
                    {
                        this.requestMotion(PlayerDefine.StateName.BlowDamage_SlantingLadderL, 0u, 0f, 10f  
                        , InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    }
                    break;
                case PlayerDefine.ReturnState.BlowDamage_SlantingLadderR:
                    {
                        this.requestMotion(PlayerDefine.StateName.BlowDamage_SlantingLadderR, 0u, 0f, 10f
                        , InterpolationMode.FrameFrame, InterpolationCurve.Smooth);
                    }
                    break;
                case PlayerDefine.ReturnState.Damage:
                    {
                        if (this.ReturnDamageStateHandler != null)
                        {
                            this.ReturnDamageStateHandler();
                        }
                    }
                    break;
            }
            // The crouch blend is snapped to its end so the restored pose doesn't ramp in from the
            // previous rate.
            if (this.isCrouch)
            {
                this.CrouchRateInterpolationTimer = CrouchRateInterpolationSec;
                this.CrouchRate = 1f;
            }
            else
            {
                this.CrouchRateInterpolationTimer = 0f;
                this.CrouchRate = 0f;
            }
            this.MotionManager.setFloatToMotionFsmVariable(PlayerDefine.AnimHash.Param.fCrouchRate, this.CrouchRate, 0U, false);

            // ReturnState and the damage handler are one-shot and cleared after use.
            this.ReturnState = PlayerDefine.ReturnState.Unknown;
            this.ReturnDamageStateHandler = null;

            // Set true here and cleared again by onOwnerNextTaskStarted.
            this.MovementController.RootRotationScaleZero = true;
            this.MovementController.RootTransScaleZero = true;
        }
        private void onOwnerNextTaskStarted(MotionManager.TaskChangeArg arg)
        {
            this.MovementController.RootRotationScaleZero = false;
            this.MovementController.RootTransScaleZero = false;
        }

        /// <summary>
        /// Applies this frame's movement when MovementController raises its root-apply event.
        /// Queued force fields are taken under the lock and consumed even when an external motion
        /// task or a forced program-movement disable blocks movement. A pending recovery position
        /// wins: it warps there and skips forces and deltas. Otherwise the forces, then
        /// DeltaPosition, then DeltaRotation are applied.
        /// </summary>
        private void onRootApplyEvent()
        {
            List<ForceField> forceFieldList;
            lock (this.ForceFieldLockObject)
            {
                // Swapping rather than clearing under the lock lets requestForceField keep adding
                // while this batch is applied outside the lock.
                forceFieldList = this.ForceFieldList;
                this.ForceFieldList = new List<ForceField>();
            }
            if (!(this.PlayerStatus.isSetMotionExternalTask || this.PlayerStatus.isForceDisableProgramMovement))
            {
                if (this.RecoveryPosition != null)
                {
                    this.MovementController.warp(this.RecoveryPosition.Value, this.transform.Rotation);
                    this.RecoveryPosition = null;
                }
                else
                {
                    // pos is captured once, so each field's push is computed from the same
                    // starting point rather than from positions moved by earlier fields.
                    Vector3 pos = this.transform.Position;
                    foreach (var force in forceFieldList)
                    {
                        this.transform.Position = this.transform.Position + force.getDeltaForce(pos);
                    }
                    this.transform.Position = this.transform.Position + this.DeltaPosition;
                    this.transform.Rotation = DeltaRotation * this.transform.Rotation;
                }
            }
            // The taken list is emptied whether or not it was applied.
            forceFieldList.Clear();
        }

        /// <summary>
        /// Horizontal push away from OriginPosition: full Velocity in m/s within AttenuationStart,
        /// fading linearly to zero at AttenuationEnd, and none beyond that or exactly at the
        /// origin.
        /// </summary>
        private class ForceField
        {
            private Vector3 OriginPosition = Vector3.Zero;
            private float Velocity = 0f;
            private float AttenuationStart = 0f;
            private float AttenuationEnd = 0f;

            public ForceField(Vector3 originPosition, float velocity, float attenuationStart, float attenuationEnd)
            {
                this.OriginPosition = originPosition;
                this.Velocity = velocity;
                this.AttenuationStart = attenuationStart;
                this.AttenuationEnd = attenuationEnd;
            }

            /// <summary>
            /// dir / length is the horizontal unit vector away from the origin, scaled by Velocity
            /// × frame time. Example: start 1, end 3, distance 2, Velocity 4, 1/60 s: coefficient
            /// (3 - 2) / (3 - 1) = 0.5, giving about 0.033 m. The middle branch requires length
            /// above AttenuationStart and below AttenuationEnd, so equal start and end can't reach
            /// its division.
            /// </summary>
            public Vector3 getDeltaForce(Vector3 position)
            {
                Vector3 dir = position - this.OriginPosition;
                dir.y = 0f;
                float length = MathEx.length(dir);
                if (0f < length)
                {
                    if (length <= this.AttenuationStart)
                    {
                        return dir * this.Velocity * via.Application.ElapsedSecond / length;
                    }
                    else if (length < this.AttenuationEnd)
                    {
                        float coefficient = (this.AttenuationEnd - length) / (this.AttenuationEnd - this.AttenuationStart);
                        return dir * this.Velocity * via.Application.ElapsedSecond / length * coefficient;
                    }
                }
                return Vector3.Zero;
            }
        }

    }
}
