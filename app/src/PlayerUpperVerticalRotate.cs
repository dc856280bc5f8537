/*
 * Turns the player's waist, stomach and chest toward the camera's facing, moves the shoulders
 * toward camera-anchored positions and steers both hand IK targets after them. doAwake and doStart
 * cache components, joints, Motion joint indices, arm layers 1 and 2 and the Humanoid's hand IK
 * solvers; doUpdate ramps the shoulder blend rates. doLateUpdate advances the posture, action and
 * camera-turn parameter blends, picks the camera pose, saves the shoulders' local pose, then runs
 * either transformUpperBody (IsTPSMotion) or transformBust followed by transformShoulder.
 * layerUpdatedEvent caches layer 0's chest and blends layer 1's chest toward it using the last
 * transformRate and TwistRate.
 */
using app;
using app.vr;
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.motion;

namespace app
{
    /// <summary>
    /// The IK, override and twist weights are clamped to [0,1] where they rise, and each has an Old
    /// partner that serves as the start point when it fades.
    /// </summary>
    [via.attribute.UpdateOrder(10)]
    [via.attribute.MenuCategory("Behavior/Player/")]
    public class PlayerUpperVerticalRotate : PlayerBase
    {
        /// <summary>
        /// Component references filled by gatherComponents in doAwake and cleared by
        /// releaseComponents in doOnDestroy; the late-update code reads them directly once
        /// ChestJoint is found.
        /// </summary>
        private IPlayerStatus PlayerStatus;
        private PlayerCamera PlayerCamera;
        private EquipManager EquipManager;
        private MotionManager MotionManager;
        private Motion Motion;
        /// <summary>
        /// Live skeleton joints resolved by name hash in gatherJoints; the transform methods read
        /// their current pose and write Rotation, Position and LocalRotation back.
        /// </summary>
        private Joint WaistJoint;
        private Joint StomachJoint;
        private Joint ChestJoint;
        private Joint LShoulderJoint;
        private Joint LUpperArmJoint;
        private Joint LHandJoint;
        private Joint RShoulderJoint;
        private Joint RUpperArmJoint;
        private Joint RHandJoint;
        private Joint NeckJoint;
        private Joint HeadJoint;

        /// <summary>
        /// Motion joint indices, -1 until doStart fills them; they address per-layer poses through
        /// TreeLayer and Motion calls, not the live joints above.
        /// </summary>
        private int WaistJointIndex = -1;
        private int StomachJointIndex = -1;
        private int ChestJointIndex = -1;
        private int LShoulderJointIndex = -1;
        private int LHandJointIndex = -1;
        private int RShoulderJointIndex = -1;
        private int RHandJointIndex = -1;
        private int NeckJointIndex = -1;
        private int HeadJointIndex = -1;

        /// <summary>
        /// Hand IK solvers taken from the Humanoid in doStart and left null without one;
        /// transformUpperBody sets their target, rotation mode and Transition, then calls calc.
        /// </summary>
        private IKBase IKHandR;
        private IKBase IKHandL;

        /// <summary>
        /// Right and left arm layers, Motion layers 1 and 2; onTransitionEvent uses the same
        /// numbers to snapshot the matching IK weight.
        /// </summary>
        private TreeLayer RArmTreeLayer;
        private TreeLayer LArmTreeLayer;

        /// <summary>
        /// IK weights passed to Transition. The Old values hold the weight from the last frame the
        /// IK was in use, or from when that arm layer began a transition, and the weight fades as
        /// Old × the layer's InterpolationRate while IK is off.
        /// </summary>
        private float LeftIKRate;
        private float RightIKRate;
        private float OldLeftIKRate;
        private float OldRightIKRate;

        /// <summary>
        /// Layer 8 spine rotations from the last frame it played a motion; transformFromWaistToHead
        /// keeps using them after the layer empties so the fade-out still has a target.
        /// </summary>
        private Quaternion OldWeaponUpperWaistRot = Quaternion.Identity;
        private Quaternion OldWeaponUpperStomachRot = Quaternion.Identity;
        private Quaternion OldWeaponUpperChestRot = Quaternion.Identity;
        private Quaternion OldWeaponUpperChestLocalRot = Quaternion.Identity;

        /// <summary>
        /// Weights pulling the spine toward layer 9 (normal) and layer 8 (aim) poses; each rises
        /// over UpperBodyOverrideSec while its layer qualifies and otherwise decays as Old ×
        /// InterpolationRate.
        /// </summary>
        private float UpperBodyNormalOverrideRate;
        private float UpperBodyAimOverrideRate;
        private float OldUpperBodyNormalOverrideRate;
        private float OldUpperBodyAimOverrideRate;

        #region パラメータ
        /// <summary>
        /// Seconds updateRate needs to move a rate across the full 0..1 range; 0.2 s is a step of
        /// about 0.083 per frame at 60 fps.
        /// </summary>
        [DataMember]
        private float _RateChangeSec = 0.2f;
        /// <summary>
        /// Shoulder blend rates ramped by doUpdate: _Rate follows _IsTransformingShoulderAvailable
        /// and the Force rates follow IsForceRotateLeftShoulder and IsForceRotateRightShoulder. A
        /// Force rate above 0 replaces _Rate × transformRate for its side, and both Force rates
        /// start at 1.
        /// </summary>
        private float _Rate = 1f;
        private float _ForceRateLeft = 1f;
        private float _ForceRateRight = 1f;

        /// <summary>
        /// When false, transformBust and transformUpperBody return at once, so no spine, shoulder
        /// or IK work happens there and the weights keep their last values.
        /// </summary>
        [DataMember]
        [DescriptionAttribute("上半身をひねるか")]
        private bool _IsTwistingBustAvailable = true;
        [SliderAttribute(0, 1), Description("ウエストをひねる比率"), DataMember]
        private float _TwistingWaistRate = 0.5f;
        [SliderAttribute(0, 1), Description("腹をひねる比率"), DataMember]
        private float _TwistingStomachRate = 0.5f;

        [DataMember]
        [DescriptionAttribute("肩を変形させるか")]
        private bool _IsTransformingShoulderAvailable = true;
        /// <summary>
        /// Shoulder positions in chest-local space, measured once in doAwake; they stay zero when
        /// the chest or that shoulder joint is missing.
        /// </summary>
        private vec3 _ChestToLShoulderOffset = vec3.Zero;
        private vec3 _ChestToRShoulderOffset = vec3.Zero;
        /// <summary>
        /// Camera-space shoulder anchors, the camera end of each shoulder position blend; the two
        /// defaults differ only in the sign of x.
        /// </summary>
        [DataMember, Description("カメラから左肩へのオフセット")]
        private vec3 _CameraToLShoulderOffset = new vec3(0.052f, -0.278f, -0.110f);
        [DataMember, Description("カメラから右肩へのオフセット")]
        private vec3 _CameraToRShoulderOffset = new vec3(-0.052f, -0.278f, -0.110f);

        // 手検証用  
        public float _LHandAngleSpeed = 2;

        // 腕検証用  
        public float _LArmAngleSpeed = 2;

        /// <summary>
        /// Seconds for an IK weight to climb from 0 to 1 while that arm's IK is in use; 0.1 s adds
        /// about 0.167 per frame at 60 fps.
        /// </summary>
        [DataMember]
        private float IKStartSec = 0.1f;
        /// <summary>
        /// Seconds for either upper-body override weight to climb from 0 to 1.
        /// </summary>
        [DataMember]
        private float UpperBodyOverrideSec = 0.333f;

        /// <summary>
        /// Longest and shortest allowed upper-arm-to-hand distance as fractions of the IK chain's
        /// TotalLength; hand targets outside them are shifted along the camera's Z axis in
        /// transformUpperBody.
        /// </summary>
        [DataMember]
        private float ArmMaxRatio = 0.99f;
        [DataMember]
        private float ArmMinRatio = 0.2f;
        #endregion

        #region パラメータ保存用
        /// <summary>
        /// Shoulder local pose captured by saveOriginalTransform before the shoulders are moved;
        /// returned by getOriginalLocalTransform.
        /// </summary>
        private vec3 OldLShoulderPos = vec3.Zero;
        private Quaternion OldLShoulderRot = Quaternion.Identity;
        private vec3 OldRShoulderPos = vec3.Zero;
        private Quaternion OldRShoulderRot = Quaternion.Identity;
        #endregion

        #region カメラ関連
        /// <summary>
        /// Camera pose chosen by doLateUpdate and shared by every transform method in the same
        /// frame; CameraRotationMatrix is rebuilt from CameraRotation before any of them runs.
        /// </summary>
        private vec3 CameraPosition = vec3.Zero;
        private Quaternion CameraRotation = Quaternion.Identity;
        private mat4 CameraRotationMatrix = mat4.Identity;
        #endregion

        #region 姿勢・アクションパラメーター
        /// <summary>
        /// Named presets looked up with List.Find by Name, so with duplicate names only the first
        /// counts; a name not present leaves the previous preset in use.
        /// </summary>
        [DataMember]
        private List<PostureParam> PostureParams = new List<PostureParam>();
        [DataMember]
        private List<ActionParam> ActionParams = new List<ActionParam>();

        /// <summary>
        /// Timers for the 0.333 s blends from the Old to the Next preset; their timerRatio is the t
        /// passed to Lerp.
        /// </summary>
        private TinyTimer PostureParamTransitionTimer = new TinyTimer();
        private static readonly float PostureParamTransitionSec = 0.333f;
        private TinyTimer ActionParamTransitionTimer = new TinyTimer();
        private static readonly float ActionParamTransitionSec = 0.333f;
        #endregion

        #region IKパラメータ
        /// <summary>
        /// IsTPSMotion picks transformUpperBody over the transformBust and transformShoulder pair;
        /// IsUseIK gates every IK solver write there, and IsUseTransShoulderOnIK lets the shoulder
        /// joints follow the shoulder pose computed for the hands.
        /// </summary>
        [DataMember]
        private bool IsTPSMotion = false;
        [DataMember]
        private bool IsUseIK = false;
        [DataMember]
        private bool IsUseTransShoulderOnIK = false;
        #endregion

        #region 肩を変形させるか
        /// <summary>
        /// While set, that side's Force rate ramps to 1 and takes over its shoulder blend rate.
        /// </summary>
        public bool IsForceRotateLeftShoulder { get; set; }
        public bool IsForceRotateRightShoulder { get; set; }
        #endregion

        #region 腕を外すのに必要な進行度
        /// <summary>
        /// Copied from PlayerCamera.upperBodyTransformRate each late update and multiplied into
        /// every blend; at 0 or below the transforms return early, and transformUpperBody also
        /// clears the twist and IK weights.
        /// </summary>
        public float transformRate { get; private set; }
        #endregion

        /// <summary>
        /// Treated by transformUpperBody like supine or prone: TwistRate fades to 0 over
        /// TwistRateChangeSec.
        /// </summary>
        public bool isForceTwistDisable { get; set; }
        /// <summary>
        /// Fixed at false, so both hand solvers get UseTargetRotation and follow the computed
        /// target rotation.
        /// </summary>
        private bool isKeepHandLocalRotation
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Next is this frame's chosen preset and Old the one it blends from, both references into
        /// PostureParams; Current is the Lerp result, rebuilt each update.
        /// </summary>
        private PostureParam NextPostureParam;
        private PostureParam OldPostureParam;

        private PostureParam CurrentPostureParam; // NextとOldの補間結果

        /// <summary>
        /// Same roles as the posture fields, for ActionParams.
        /// </summary>
        private ActionParam NextActionParam;
        private ActionParam OldActionParam;
        private ActionParam CurrentActionParam;

        /// <summary>
        /// Weight in [0,1] on the spine twist and pitch in transformUpperBody, also read by
        /// layerUpdatedEvent. A flip of the disable state restarts TwistRateTimer over
        /// TwistRateChangeSec from OldTwistRate; IsOldTwistDisable is the state last seen, starting
        /// true.
        /// </summary>
        private float TwistRate = 1;
        private TinyTimer TwistRateTimer = new TinyTimer();
        private float TwistRateChangeSec = 0.33f;
        private float OldTwistRate;
        private Boolean IsOldTwistDisable = true;

        /// <summary>
        /// True when the upper-body action ID is one of the listed codex and inventory-codex
        /// actions; false while there is no status.
        /// </summary>
        private bool IsCodexAction
        {
            get
            {
                if (PlayerStatus == null)
                {
                    return false;
                }
                //コーデックス中は、通常通りのトラッキングを行わない
                if (PlayerStatus.upperActionID == PlayerDefine.UpperActionID.CommonForceCodexEnd
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.CommonForceCodexIdle
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.CommonForceCodexInstall
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.CommonForceCodexInstallStart
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.CommonForceCodexMove
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.CommonForceCodexOperation
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.CommonForceCodexStart
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.CommonInventoryCodex
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.CommonInventoryCodexStart
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.GunCodexEnd
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.GunCodexIdle
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.GunCodexMove
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.GunCodexStart
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.HandsCodexEnd
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.HandsCodexIdle
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.HandsCodexMove
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.HandsCodexStart
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.ItemCodexEnd
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.ItemCodexIdle
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.ItemCodexMove
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.ItemCodexStart
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.MeleeCodexEnd
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.MeleeCodexIdle
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.MeleeCodexMove
                    || PlayerStatus.upperActionID == PlayerDefine.UpperActionID.MeleeCodexStart
                    )
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// While true, VR stereo mode takes PlayerCamera's own pose instead of HMD tracking and
        /// transformUpperBody adds a VR hand offset. It holds during codex actions and, with the
        /// left arm cut, when nothing is equipped or a reload runs.
        /// </summary>
        private bool IsTrackingApplyDisable
        {
            get
            {
                //コーデックス中は、通常通りのトラッキングを行わない
                if (IsCodexAction)
                {
                    return true;
                }
                //左腕未装着中 or リロード中 は、通常通りのトラッキングを行わない
                if (PlayerStatus.isLArmCut)
                {
                    if (EquipManager.isNoneEquipped)
                    {
                        return true;
                    }
                    if (PlayerStatus.isReload)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        #region 左手を使うかどうか
        /// <summary>
        /// Left IK needs the left arm layer present, not jacked, playing a non-empty motion, and
        /// the player not prone; while false the left weight decays instead of rising.
        /// </summary>
        [DisplayName("左手IKを使用するか")]
        [IgnoreDataMember, ReadOnly(true)]
        private bool isLeftIKUsed
        {
            get
            {
                if (LArmTreeLayer == null)
                {
                    return false;
                }
                if (LArmTreeLayer.Jacked == true || LArmTreeLayer.MotionID == Motion.EmptyMotionID)
                {
                    return false;
                }
                // 伏せ中は使わない  
                if (PlayerStatus.isProne == true)
                {
                    return false;
                }

                return true;
            }
        }
        #endregion

        #region 右手を使うかどうか
        /// <summary>
        /// Same tests as isLeftIKUsed against the right arm layer.
        /// </summary>
        [DisplayName("右手IKを使用するか")]
        [IgnoreDataMember, ReadOnly(true)]
        private bool isRightIKUsed
        {
            get
            {
                if (RArmTreeLayer == null)
                {
                    return false;
                }
                if (RArmTreeLayer.Jacked == true || RArmTreeLayer.MotionID == Motion.EmptyMotionID)
                {
                    return false;
                }
                // 伏せ中は使わない  
                if (PlayerStatus.isProne == true)
                {
                    return false;
                }

                return true;
            }
        }
        #endregion

        [DataMember, DisplayName("プレイヤーの上半身回転制御のパラメーター")]
        PlayerUpperVerticalRotateParameter PlayerUpperVerticalRotateParameter;
        /// <summary>
        /// Key from the last parameter lookup; it starts at 0, so the first lookup waits until the
        /// computed key differs from 0.
        /// </summary>
        private int PrevWeaponActionID;

        /// <summary>
        /// Editor switch making updateRotationByCameraParameter use the Test parameters instead of
        /// the blended ones.
        /// </summary>
        [VolatileDataMember, DisplayName("カメラによる回転をテストするか")]
        private bool IsRotationByCameraTestMode = false;

        [VolatileDataMember, DisplayName("右手IKのオフセットをテストするか")]
        private bool IsIKHandROffsetTestMode = false;

        /// <summary>
        /// Exposes the test flag by name to the DynamicBrowsable attributes on the Test fields.
        /// </summary>
        [IgnoreDataMember, BrowsableAttribute(false)]
        bool isRotationByCameraTestMode
        {
            get
            {
                return IsRotationByCameraTestMode;
            }
        }

        /// <summary>
        /// Hand rotation from camera turning: the live parameter blends from InterpStart to
        /// InterpEnd over the 0.3 s timer when the weapon or action key changes, BlendRate follows
        /// the normalized camera rotation speed, and HandRotationByCamera is the rotation applied
        /// to the right hand target.
        /// </summary>
        private PlayerUpperVerticalRotateParameter.RotationByCameraParameter HandRotationByCameraParameter = new PlayerUpperVerticalRotateParameter.RotationByCameraParameter();
        private PlayerUpperVerticalRotateParameter.RotationByCameraParameter HandRotationByCameraParameterInterpStart = new PlayerUpperVerticalRotateParameter.RotationByCameraParameter();
        private PlayerUpperVerticalRotateParameter.RotationByCameraParameter HandRotationByCameraParameterInterpEnd = new PlayerUpperVerticalRotateParameter.RotationByCameraParameter();
        private TinyTimer HandRotationByCameraParameterInterpTimer = new TinyTimer();
        private PlayerUtil.FollowingValue2D HandRotationByCameraBlendRate = new PlayerUtil.FollowingValue2D();
        private Quaternion HandRotationByCamera = Quaternion.Identity;

        /// <summary>
        /// The same chain for the arm; ArmRotationByCamera is applied on top of the camera
        /// orientation that drives the shoulders.
        /// </summary>
        private PlayerUpperVerticalRotateParameter.RotationByCameraParameter ArmRotationByCameraParameter = new PlayerUpperVerticalRotateParameter.RotationByCameraParameter();
        private PlayerUpperVerticalRotateParameter.RotationByCameraParameter ArmRotationByCameraParameterInterpStart = new PlayerUpperVerticalRotateParameter.RotationByCameraParameter();
        private PlayerUpperVerticalRotateParameter.RotationByCameraParameter ArmRotationByCameraParameterInterpEnd = new PlayerUpperVerticalRotateParameter.RotationByCameraParameter();
        private TinyTimer ArmRotationByCameraParameterInterpTimer = new TinyTimer();
        private PlayerUtil.FollowingValue2D ArmRotationByCameraBlendRate = new PlayerUtil.FollowingValue2D();
        private Quaternion ArmRotationByCamera = Quaternion.Identity;

        [VolatileDataMember, DynamicBrowsable("isRotationByCameraTestMode", true), DisplayName("カメラによる手の回転のテスト用パラメーター")]
        private PlayerUpperVerticalRotateParameter.RotationByCameraParameter TestHandRotationByCameraParameter = new PlayerUpperVerticalRotateParameter.RotationByCameraParameter();

        [VolatileDataMember, DynamicBrowsable("isRotationByCameraTestMode", true), DisplayName("カメラによる腕の回転のテスト用パラメーター")]
        private PlayerUpperVerticalRotateParameter.RotationByCameraParameter TestArmRotationByCameraParameter = new PlayerUpperVerticalRotateParameter.RotationByCameraParameter();

        [VolatileDataMember, DynamicBrowsable("isIKHandROffsetTestMode", true), DisplayName("右手IKのテスト用オフセット位置")]
        private vec3 TestIKHandROffsetPosition = vec3.Zero;

        [VolatileDataMember, DynamicBrowsable("isIKHandROffsetTestMode", true), DisplayName("右手IKのテスト用オフセット回転")]
        private Quaternion TestIKHandROffsetRotation = Quaternion.Identity;

        [IgnoreDataMember, BrowsableAttribute(false)]
        bool isIKHandROffsetTestMode
        {
            get
            {
                return IsIKHandROffsetTestMode;
            }
        }

        private class WeaponParamContainer
        {
            [DescriptionAttribute("武器ID")]
            public WeaponID WeaponID;
            [DescriptionAttribute("パラメータの名前")]
            public string Name = "";
            [DescriptionAttribute("武器別パラメータ")]
            public WeaponParam WeaponParam = new WeaponParam();
        }
        /// <summary>
        /// Three StateParam sets per weapon: ready, aim and hand test.
        /// </summary>
        private class WeaponParam
        {
            [DescriptionAttribute("待機時パラメータ")]
            public StateParam ReadyParam = new StateParam();
            [DescriptionAttribute("構え時パラメータ")]
            public StateParam AimParam = new StateParam();
            [DescriptionAttribute("手検証時パラメータ")]
            public StateParam HandTestParam = new StateParam();
        }
        /// <summary>
        /// Inertia and tension rates in [0,1] per their sliders, plus a shoulder rotation rate in
        /// [0,100].
        /// </summary>
        private class StateParam
        {
            [DescriptionAttribute("腕の慣性力の比率"), SliderAttribute(0, 1)]
            public float ArmInertiaRate = 0f;
            [DescriptionAttribute("手首の慣性力の比率"), SliderAttribute(0, 1)]
            public float HandInertiaRate = 0.8f;
            [DescriptionAttribute("手首の張力の比率"), SliderAttribute(0, 1)]
            public float HandTensionRate = 0.3f;
            [DescriptionAttribute("腕の張力の比率"), SliderAttribute(0, 1)]
            public float ArmTensionRate = 1f;

            [DescriptionAttribute("肩の回転比率"), SliderAttribute(0, 100)]
            public float ShoulderRotationRate = 1f;
        }


        #region 胸
        /// <summary>
        /// Spine twist fractions for one posture; transformUpperBody scales the waist, stomach and
        /// chest yaw steps by them, and Name is the lookup key.
        /// </summary>
        [DynamicDisplayName("Name")]
        private class PostureParam : ICloneable
        {
            /// <summary>
            /// Clamps t to [0,1] and blends the three rates into a new object with an empty Name;
            /// if either side is null, from is returned as is, null included. Waist 0.5 to 0.2 at t
            /// 0.5 gives 0.35.
            /// </summary>
            public static PostureParam Lerp(PostureParam from, PostureParam to, float t)
            {
                if (from == null || to == null)
                {
                    return from;
                }

                t = math.clamp(t, 0, 1);
                return new PostureParam()
                {
                    TwistingWaistRate = math.lerp(from.TwistingWaistRate, to.TwistingWaistRate, t),
                    TwistingStomachRate = math.lerp(from.TwistingStomachRate, to.TwistingStomachRate, t),
                    TwistingChestRate = math.lerp(from.TwistingChestRate, to.TwistingChestRate, t),
                };
            }

            /// <summary>
            /// MemberwiseClone gives an independent copy because every field is a float or a
            /// string.
            /// </summary>
            public PostureParam Clone()
            {
                return (PostureParam)this.MemberwiseClone();
            }
            object ICloneable.Clone()
            {
                return this.Clone();
            }
            public string Name = "";
            [SliderAttribute(0, 1), Description("ウエストをひねる比率")]
            public float TwistingWaistRate = 0.5f;
            [SliderAttribute(0, 1), Description("腹をひねる比率")]
            public float TwistingStomachRate = 0.5f;
            [SliderAttribute(0, 1), Description("胸をひねる比率")]
            public float TwistingChestRate = 1f;
        }
        #endregion

        #region 肩
        /// <summary>
        /// Shoulder detachment rates for camera pitch at its upper limit, level, and at its lower
        /// limit, plus the distance the hand IK targets move along the camera's Z axis.
        /// </summary>
        [DynamicDisplayName("Name")]
        private class ActionParam : ICloneable
        {
            /// <summary>
            /// Same null and clamp rules as PostureParam.Lerp over the four values; IKOffset 0 to
            /// 0.2 at t 0.25 gives 0.05.
            /// </summary>
            public static ActionParam Lerp(ActionParam from, ActionParam to, float t)
            {
                if (from == null || to == null)
                {
                    return from;
                }

                t = math.clamp(t, 0, 1);
                return new ActionParam()
                {
                    TransformShoulderRateUpper = math.lerp(from.TransformShoulderRateUpper, to.TransformShoulderRateUpper, t),
                    TransformShoulderRateForward = math.lerp(from.TransformShoulderRateForward, to.TransformShoulderRateForward, t),
                    TransformShoulderRateLower = math.lerp(from.TransformShoulderRateLower, to.TransformShoulderRateLower, t),
                    IKOffset = math.lerp(from.IKOffset, to.IKOffset, t),
                };
            }

            /// <summary>
            /// Shallow copy; all fields are floats or a string.
            /// </summary>
            public ActionParam Clone()
            {
                return (ActionParam)this.MemberwiseClone();
            }
            object ICloneable.Clone()
            {
                return this.Clone();
            }
            public string Name = "";
            [SliderAttribute(0, 1), Description("最も上に向いた時にどれぐらい肩を外すか")]
            public float TransformShoulderRateUpper = 0.5f;
            [SliderAttribute(0, 1), Description("前向いた時にどれぐらい肩を外すか")]
            public float TransformShoulderRateForward = 0.1f;
            [SliderAttribute(0, 1), Description("最も下に向いた時にどれぐらい肩を外すか")]
            public float TransformShoulderRateLower = 0.5f;
            [SliderAttribute(-1, 1), Description("IKによる座標をカメラ方向に何mずらすか")]
            public float IKOffset = 0f;
        }
        #endregion
        /// <summary>
        /// Returns the shoulder local pose saved by saveOriginalTransform in the latest late
        /// update, before this component moved the shoulders; true for the left or right shoulder
        /// hash, false for any other joint, in which case pos and rot are left untouched.
        /// </summary>
        public bool getOriginalLocalTransform(uint jointNameHash, ref vec3 pos, ref Quaternion rot)
        {
            if (jointNameHash == HumanJoint.Hash.L_Shoulder)
            {
                pos = OldLShoulderPos;
                rot = OldLShoulderRot;
                return true;
            }
            else if (jointNameHash == HumanJoint.Hash.R_Shoulder)
            {
                pos = OldRShoulderPos;
                rot = OldRShoulderRot;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Layer 0's chest local rotation from its last layerUpdatedEvent; layer 1's chest is
        /// blended from it.
        /// </summary>
        private Quaternion BaseLayerChestLocalRotation = Quaternion.Identity;

        /// <summary>
        /// HandAdd_P and HandAdd_O joint indices, whose animated local offsets are added to the
        /// right hand; ExtraJointIndex holds the HandAdd, HandAdd1 and HandAdd2 indices for
        /// hand-add types 0, 1 and 2.
        /// </summary>
        private int HandAddPJointIndex = -1;
        private int HandAddOJointIndex = -1;
        private int[] ExtraJointIndex = new int[3];

        /// <summary>
        /// Camera-space offsets added to both hand targets in VR stereo mode while tracking is not
        /// applied: inventory codex, other codex, and a reload with the left arm cut.
        /// </summary>
        [DataMember]
        private vec3 VrLeftHandOffsetWithInventory = new vec3(0.2f, -0.07f, 0.01f);
        [DataMember]
        private vec3 VrLeftHandOffsetWithCodex = new vec3(0f, -0.05f, 0.01f);
        [DataMember]
        private vec3 VrLeftHandOffsetWithHandCut = new vec3(0f, 0f, 0f);

        /// <summary>
        /// Hand-add type last seen; -2 matches none of the -1 to 2 values transformUpperBody
        /// produces, so its first call always starts a blend from the zero and identity offset
        /// below.
        /// </summary>
        private int HandAddType = -2;
        private vec3 HandAddPosition = vec3.Zero;
        private Quaternion HandAddRotation = Quaternion.Identity;
        /// <summary>
        /// Offset at the moment the type last changed, the start of the 0.3 s blend run by
        /// InterpolationTimer.
        /// </summary>
        private vec3 InterpolationStartHandAddPosition = vec3.Zero;
        private Quaternion InterpolationStartHandAddRotation = Quaternion.Identity;
        private TinyTimer InterpolationTimer = new TinyTimer();

        /// <summary>
        /// Camera-space position and rotation offsets for the right hand IK target while the right
        /// weapon is Timebomb.
        /// </summary>
        private static readonly vec3 TimeBombOffsetPosition = new vec3(0.11f, 0.04f, 0f);
        private static readonly Quaternion TimeBombOffsetRotation = quaternion.makeRotateZXY(math.deg2rad(new vec3(-80f, 10f, 10f)));

        protected override void doAwake()
        {
            base.doAwake();

            // Joints must be gathered before the shoulder offsets below, and Motion before the
            // event subscription.
            gatherComponents();
            gatherJoints();

            //胸始点から肩までのオフセット
            if (ChestJoint != null && LShoulderJoint != null) {
              // Applying the chest's inverse world matrix to the shoulder's world position gives
              // the shoulder in chest space; the transform methods map it back through the current
              // chest matrix to find where the shoulder sits with the chest alone.
              _ChestToLShoulderOffset = vector.transformCoord(LShoulderJoint.Position, matrix.inverse(ChestJoint.WorldMatrix));
            }
            if (ChestJoint != null && RShoulderJoint != null) {
              _ChestToRShoulderOffset = vector.transformCoord(RShoulderJoint.Position, matrix.inverse(ChestJoint.WorldMatrix));
            }
            // Lets layerUpdatedEvent cache layer 0's chest and adjust layer 1's chest during
            // Motion's layer updates.
            Motion.LayerUpdatedEvent += layerUpdatedEvent;

            // Start both preset blends on Stand so the first late update has Current values.
            initializePostureParam();
            initializeActionParam();
        }

        protected override void doStart()
        {
            base.doStart();
            Humanoid humanoid = GameObject.getComponent<Humanoid>();
            if (humanoid != null)
            {
                IKHandL = humanoid.IKHandL;
                IKHandR = humanoid.IKHandR;
            }
            // Resolves the three HandAdd joints used by calcHandAddBlend.
            initHandAddBlend();

            if (Motion != null)
            {
                // Lets onTransitionEvent snapshot IK weights when arm layer 1 or 2 starts a
                // transition.
                Motion.synchronizedAddTransitionEvent(onTransitionEvent);

                RArmTreeLayer = Motion.getLayerApp(1);
                LArmTreeLayer = Motion.getLayerApp(2);

                WaistJointIndex = Motion.getJointIndexByNameHash(HumanJoint.Hash.Waist);
                StomachJointIndex = Motion.getJointIndexByNameHash(HumanJoint.Hash.Stomach);
                ChestJointIndex = Motion.getJointIndexByNameHash(HumanJoint.Hash.Chest);
                LShoulderJointIndex = Motion.getJointIndexByNameHash(HumanJoint.Hash.L_Shoulder);
                LHandJointIndex = Motion.getJointIndexByNameHash(HumanJoint.Hash.L_Hand);
                RShoulderJointIndex = Motion.getJointIndexByNameHash(HumanJoint.Hash.R_Shoulder);
                RHandJointIndex = Motion.getJointIndexByNameHash(HumanJoint.Hash.R_Hand);
                NeckJointIndex = Motion.getJointIndexByNameHash(HumanJoint.Hash.Neck);
                HeadJointIndex = Motion.getJointIndexByNameHash(HumanJoint.Hash.Head);

                // PlayerJoint  
                HandAddPJointIndex = Motion.getJointIndexByNameHash(PlayerJoint.Hash.HandAdd_P);
                HandAddOJointIndex = Motion.getJointIndexByNameHash(PlayerJoint.Hash.HandAdd_O);
            }

            initializeRotationByCameraParameter();
        }

        protected override void doUpdate()
        {
            base.doUpdate();
            // パラメータ変更

            // 肩矯正  
            updateRate(_IsTransformingShoulderAvailable, ref _Rate);
            updateRate(IsForceRotateLeftShoulder, ref _ForceRateLeft);
            updateRate(IsForceRotateRightShoulder, ref _ForceRateRight);
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();
            // Without a chest joint nothing here runs, including the parameter blends and
            // saveOriginalTransform.
            if (ChestJoint == null)
            {
                return;
            }

            // Parameter blends advance first because the transform methods read
            // CurrentPostureParam, CurrentActionParam and the camera-turn rotations they produce.
            updatePostureParam();
            updateActionParam();
            updateRotationByCameraParameter();

            //移動用の視点(ブレ含む)
            CameraPosition = PlayerCamera.cameraPositionWithMovementShake;
            CameraRotation = PlayerCamera.cameraRotationWithMovementShake;
            //VR中はトラッキングカメラを参照する
            if (VrManager.IsStereoModeWithInstanceCheck)
            {
                // In VR stereo mode, while tracking is not applied the camera pose without
                // movement shake is used; otherwise the HMD controller's tracked pose replaces it
                // when the controller exists, and the shake pose stays if not.
                if (IsTrackingApplyDisable)
                {
                    CameraPosition = PlayerCamera.CameraPosition;
                    CameraRotation = PlayerCamera.CameraRotation;
                }
                else if ( SingletonBehavior<VrManager>.Instance.HmdTrackingController != null )
                {
                    CameraPosition = SingletonBehavior<VrManager>.Instance.HmdTrackingController.CameraPositionWithTracking;
                    CameraRotation = SingletonBehavior<VrManager>.Instance.HmdTrackingController.CameraRotationWithTracking;
                }
            }
            CameraRotationMatrix = matrix.makeRotateQuaternion(CameraRotation);
            // Saved before any joint edits below, so getOriginalLocalTransform reports the
            // shoulders as they stood on entry to this late update.
            saveOriginalTransform();

            transformRate = PlayerCamera.upperBodyTransformRate;

            if (IsTPSMotion == true)
            {
                transformUpperBody();
            }
            else
            {
                // The chest local rotation is read before transformBust turns the chest. Each
                // offset is how far a chest-space shoulder point moves under that rotation: (0.1,
                // 0, 0) under a 180° turn about Y becomes (-0.1, 0, 0), an offset of (-0.2, 0, 0).
                Quaternion chestLocalRotation = ChestJoint.LocalRotation;
                vec3 lShoulderOffset = vector.transformCoord(_ChestToLShoulderOffset, matrix.makeRotateQuaternion(chestLocalRotation)) - _ChestToLShoulderOffset;
                vec3 rShoulderOffset = vector.transformCoord(_ChestToRShoulderOffset, matrix.makeRotateQuaternion(chestLocalRotation)) - _ChestToRShoulderOffset;

                transformBust();
                transformShoulder(chestLocalRotation, lShoulderOffset, rShoulderOffset);
            }
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            // Motion is still set here, so the callback is removed before releaseComponents clears
            // it.
            if (Motion != null)
            {
                Motion.synchronizedRemoveTransitionEvent(onTransitionEvent);
            }

            releaseComponents();
        }

        #region 追従処理  
        /// <summary>
        /// Moves current toward target like a damped spring and returns the new value, updating
        /// currentVelocity in place. With current 0, target 10, velocity 0, inertia 0, tension 0.5,
        /// ElapsedSecond 0.1 and maxLength 2: velocity becomes 50 and current 5; the remaining gap
        /// 5 exceeds 2, so the excess 3 is added, velocity rises to 65 and the result is 8.
        /// </summary>
        public static float calcFollowingValue(float current, float target, ref float currentVelocity, float inertiaRate, float tensionRate, float maxLength)
        {
            // A negative maxLength becomes 0, which leaves current exactly on target after the
            // limit step.
            maxLength = math.max(0, maxLength);
            // diff × tension / ElapsedSecond is the velocity that closes tensionRate of the gap in
            // one frame; inertiaRate blends from it toward the old velocity, so 0 gives a pure
            // spring step and 1 keeps the old velocity.
            float diff = target - current;

            // 慣性  
            currentVelocity = math.lerp(diff * tensionRate / Application.ElapsedSecond, currentVelocity, inertiaRate);
            current = current + currentVelocity * Application.ElapsedSecond;

            // 長さ制限  
            diff = target - current;
            // A gap still wider than maxLength has its excess over maxLength added to current,
            // leaving current exactly maxLength from target, and to the velocity at the same
            // tension scaling.
            if (maxLength < math.abs(diff))
            {
                diff += 0 < diff ? -maxLength : maxLength;

                currentVelocity = currentVelocity + diff * tensionRate / Application.ElapsedSecond;
                current += diff;
            }

            return current;
        }
        /// <summary>
        /// Follows an angle in degrees the shorter way round: both are wrapped by MathEx.repeat
        /// with 360, and a gap over 180° moves target by ±360 first. From 350 to 10 the gap is
        /// -340, so target becomes 370 and current climbs through 360 before the result is wrapped
        /// again.
        /// </summary>
        public static float calcFollowingAngle(float current, float target, ref float currentVelocity, float inertiaRate, float tensionRate, float maxLength)
        {
            current = MathEx.repeat(current, 360);
            target = MathEx.repeat(target, 360);

            float diff = target - current;
            if (180 < math.abs(diff))
            {
                target += 0 < diff ? -360 : 360;
            }

            current = calcFollowingValue(current, target, ref currentVelocity, inertiaRate, tensionRate, maxLength);
            return MathEx.repeat(current, 360);
        }
        #endregion

        /// <summary>
        /// Snapshots the current IK weight when arm layer 1 (right) or 2 (left) starts a
        /// transition, so a following fade runs from that value; other layers and the state
        /// argument are ignored.
        /// </summary>
        private void onTransitionEvent(uint layer, TransitionState state)
        {
            switch (layer)
            {
                case 1:
                    OldRightIKRate = RightIKRate;
                    break;
                case 2:
                    OldLeftIKRate = LeftIKRate;
                    break;
            }
        }

        private void gatherComponents()
        {
            PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(GameObject);
            PlayerCamera = GameObject.getComponent<PlayerCamera>();
            EquipManager = GameObject.getComponent<EquipManager>();
            MotionManager = GameObject.getComponent<MotionManager>();
            Motion = GameObject.getComponent<Motion>();
        }

        private void releaseComponents()
        {
            PlayerStatus = null;
            PlayerCamera = null;
            EquipManager = null;
            MotionManager = null;
            Motion = null;
        }

        private void gatherJoints()
        {
            WaistJoint = GameObject.Transform.getJointByHash(HumanJoint.Hash.Waist);
            StomachJoint = GameObject.Transform.getJointByHash(HumanJoint.Hash.Stomach);
            ChestJoint = GameObject.Transform.getJointByHash(HumanJoint.Hash.Chest);
            LShoulderJoint = GameObject.Transform.getJointByHash(HumanJoint.Hash.L_Shoulder);
            LUpperArmJoint = GameObject.Transform.getJointByHash(HumanJoint.Hash.L_UpperArm);
            LHandJoint = GameObject.Transform.getJointByHash(HumanJoint.Hash.L_Hand);
            RShoulderJoint = GameObject.Transform.getJointByHash(HumanJoint.Hash.R_Shoulder);
            RUpperArmJoint = GameObject.Transform.getJointByHash(HumanJoint.Hash.R_UpperArm);
            RHandJoint = GameObject.Transform.getJointByHash(HumanJoint.Hash.R_Hand);
            NeckJoint = GameObject.Transform.getJointByHash(HumanJoint.Hash.Neck);
            HeadJoint = GameObject.Transform.getJointByHash(HumanJoint.Hash.Head);
        }

        // 上半身をカメラの向きへひねる
        private void transformBust()
        {
            // Turns waist, stomach and chest about Y by shares of the yaw gap between the chest's
            // forward axis and the camera's, measuring the chest again after each joint because
            // the earlier turns carry it along. With transformRate 1, both rates 0.5 and a 40°
            // gap, the waist takes 20°; if the chest follows fully, the stomach takes 10° and the
            // chest the last 10°.
            if (!_IsTwistingBustAvailable)
            {
                return;
            }
            if (PlayerStatus.isSupine || PlayerStatus.isProne)
            {
                return;
            }
            if (transformRate <= 0f)
            {
                return;
            }

            float cameraYawDeg = MathEx.xzAngleDeg(MathEx.getAxisZ(CameraRotationMatrix));

            float chestYawDeg = MathEx.xzAngleDeg(MathEx.getAxisZ(ChestJoint.WorldMatrix));
            float yawDiffDeg = MathEx.diffAngleDeg(chestYawDeg, cameraYawDeg);
            WaistJoint.rotateAxis(vec3.AxisY, math.deg2rad(yawDiffDeg) * _TwistingWaistRate * transformRate);

            chestYawDeg = MathEx.xzAngleDeg(MathEx.getAxisZ(ChestJoint.WorldMatrix));
            yawDiffDeg = MathEx.diffAngleDeg(chestYawDeg, cameraYawDeg);
            StomachJoint.rotateAxis(vec3.AxisY, math.deg2rad(yawDiffDeg) * _TwistingStomachRate * transformRate);

            chestYawDeg = MathEx.xzAngleDeg(MathEx.getAxisZ(ChestJoint.WorldMatrix));
            yawDiffDeg = MathEx.diffAngleDeg(chestYawDeg, cameraYawDeg);
            ChestJoint.rotateAxis(vec3.AxisY, math.deg2rad(yawDiffDeg) * transformRate);
        }

        // 肩をカメラ基準の位置へ寄せる
        private void transformShoulder(Quaternion chestLocalRotation, vec3 lShoulderOffset, vec3 rShoulderOffset)
        {
            // Called after transformBust in the non-TPS path. Each shoulder's rotation and
            // position are blended toward camera-driven targets by its rate; rotation starts from
            // the joint's current world rotation, position from the chest-anchored point, so at
            // rate 0 the shoulder is pinned to the chest offset measured in doAwake.
            if (transformRate <= 0f)
            {
                return;
            }

            // Pitch is folded from degrees into [-180, 180) before rebuilding the rotation, so
            // 350° becomes -10°.
            vec3 cameraEuler = matrix.eulerAngleZXY(CameraRotationMatrix);
            cameraEuler.x = math.rad2deg(cameraEuler.x);
            cameraEuler.x = MathEx.repeat(cameraEuler.x, 360f);
            cameraEuler.x = cameraEuler.x < 180f ? cameraEuler.x : cameraEuler.x - 360f;
            cameraEuler.x = math.deg2rad(cameraEuler.x);
            Quaternion shoulderRotation = quaternion.makeRotationRollPitchYaw(cameraEuler);
            // The camera-turn arm rotation is stacked on the camera's orientation.
            shoulderRotation = ArmRotationByCamera * shoulderRotation;

            bool isLeftTransformed = true;
            mat4 cameraMatrix = matrix.makeRotTransQuaternion(CameraRotation, CameraPosition);

            // 左肩
            Quaternion lShoulderTargetRotation = LShoulderJoint.LocalRotation * chestLocalRotation * shoulderRotation;
            // Position blends between the chest-anchored point and the camera anchor shifted by
            // lShoulderOffset; blend 0 keeps the chest point and 1 takes the camera point. The
            // target rotation stacks the joint's local rotation, the pre-twist chest local
            // rotation and shoulderRotation.
            vec3 lShoulderChestPosition = vector.transformCoord(_ChestToLShoulderOffset, ChestJoint.WorldMatrix);
            vec3 lShoulderCameraOffset = _CameraToLShoulderOffset + lShoulderOffset;
            vec3 lShoulderCameraPosition = vector.transformCoord(lShoulderCameraOffset, cameraMatrix);
            // _Rate 1 with transformRate 0.6 gives 0.6, but any _ForceRateLeft above 0, even 0.1
            // partway through its ramp, replaces that outright; clamp01 then keeps it in [0,1],
            // and lerp(0, 1, r) below equals r.
            float lRate = _Rate;
            lRate *= transformRate;
            if (0f < _ForceRateLeft)
            {
                lRate = _ForceRateLeft;
            }
            lRate = MathEx.clamp01(lRate);
            // A left rate within 0.0001 of 0 counts as the left shoulder left untouched.
            if (MathEx.approximate(lRate, 0f, 0.0001f))
            {
                isLeftTransformed = false;
            }
            float lBlend = math.lerp(0f, 1f, lRate);
            LShoulderJoint.Rotation = quaternion.lerp(LShoulderJoint.Rotation, lShoulderTargetRotation, lBlend);
            LShoulderJoint.Position = vector.lerp(lShoulderChestPosition, lShoulderCameraPosition, lBlend);

            // With the left side untouched, the right shoulder is computed without the chest local
            // rotation and without either chest offset.
            if (!isLeftTransformed)
            {
                chestLocalRotation = Quaternion.Identity;
                lShoulderOffset = vec3.Zero;
                rShoulderOffset = vec3.Zero;
            }

            // 右肩
            Quaternion rShoulderTargetRotation = RShoulderJoint.LocalRotation * chestLocalRotation * shoulderRotation;
            vec3 rShoulderChestPosition = vector.transformCoord(_ChestToRShoulderOffset, ChestJoint.WorldMatrix);
            vec3 rShoulderCameraOffset = _CameraToRShoulderOffset + rShoulderOffset;
            vec3 rShoulderCameraPosition = vector.transformCoord(rShoulderCameraOffset, cameraMatrix);
            float rRate = _Rate;
            rRate *= transformRate;
            // The right rate follows the same rule with _ForceRateRight but has no untouched test.
            if (_ForceRateRight > 0f)
            {
                rRate = _ForceRateRight;
            }
            rRate = MathEx.clamp01(rRate);
            float rBlend = math.lerp(0f, 1f, rRate);
            RShoulderJoint.Rotation = quaternion.lerp(RShoulderJoint.Rotation, rShoulderTargetRotation, rBlend);
            RShoulderJoint.Position = vector.lerp(rShoulderChestPosition, rShoulderCameraPosition, rBlend);
        }

        private void initHandAddBlend()
        {
            string[] jointNames = new string[] { "HandAdd", "HandAdd1", "HandAdd2" };
            // ExtraJointIndex[i] lines up with hand-add type i in calcHandAddBlend.
            for (int i = 0; i < 3; i++)
            {
                uint nameHash = str.makeHash(jointNames[i]);
                ExtraJointIndex[i] = Motion.getJointIndexByNameHash(nameHash);
            }
        }

        /// <summary>
        /// Builds the hand-add offset matrix: identity for negative types, otherwise the local pose
        /// Motion gives for ExtraJointIndex[type], scaled toward zero and identity by gain. Gain
        /// 0.5 halves the position and goes halfway in rotation via quaternion.lerp;
        /// transformUpperBody always passes 1.
        /// </summary>
        private mat4 calcHandAddBlend(int type, float gain)
        {
            if (type < 0)
            {
                return mat4.Identity;
            }
            int jointIndex = ExtraJointIndex[type];
            vec3 position = Motion.getLocalPosition(jointIndex);
            Quaternion rotation = Motion.getLocalRotation(jointIndex);
            position = vector.lerp(vec3.Zero, position, gain);
            rotation = quaternion.lerp(Quaternion.Identity, rotation, gain);
            return MathEx.makeMatrixTRS(position, rotation, vec3.One);
        }

        private void transformUpperBody()
        {
            // Runs only on the IsTPSMotion path. Hand poses come from layer 9 and are expressed
            // relative to its shoulders; when TwistRate is above 0 the spine is pulled toward
            // layers 8 and 9 and twisted toward the camera, then pitched; new shoulder matrices
            // re-anchor the hands, and the results feed both hand IK solvers, right first. Every
            // blend is scaled by transformRate, and the spine ones also by TwistRate.
            if (!_IsTwistingBustAvailable)
            {
                return;
            }
            // With no transform, twist and IK weights are zeroed and IsOldTwistDisable set, so the
            // next active frame with twist allowed starts a fresh TwistRateChangeSec fade-in from
            // 0.
            if (transformRate <= 0f)
            {
                IsOldTwistDisable = true;
                OldTwistRate = 0f;
                TwistRate = 0f;
                TwistRateTimer.clear();
                LeftIKRate = 0f;
                RightIKRate = 0f;
                OldLeftIKRate = 0f;
                OldRightIKRate = 0f;
                return;
            }

            // Supine, prone or isForceTwistDisable switch the twist off; the switch itself is
            // smoothed through TwistRate below.
            bool isTwistDisable = PlayerStatus.isSupine || PlayerStatus.isProne || isForceTwistDisable;
            float cameraYawDeg = MathEx.xzAngleDeg(MathEx.getAxisZ(CameraRotationMatrix));
            mat4 cameraMatrix = MathEx.makeMatrixTRS(CameraPosition, CameraRotation, vec3.One);
            mat4 cameraInverseMatrix = MathEx.inverse(cameraMatrix);
            // 手の高さによるIK比率の範囲
            float ikFullHeight = 0.4f;
            // The IK weight cap falls linearly from 1 where a hand target's camera-space |y| is
            // 0.4 to 0 where it is 0.7; see heightRate below.
            float ikZeroHeight = 0.7f;

            // Layer 9 supplies the chest, hand and shoulder world matrices used as the reference
            // hand poses.
            TreeLayer upperLayer = Motion.Layer[9];
            mat4 chestWorldMatrix = upperLayer.getWorldMatrix(ChestJointIndex);
            Quaternion chestRotation = MathEx.getRotation(chestWorldMatrix);
            vec3 chestToLShoulder = _ChestToLShoulderOffset;
            vec3 chestToRShoulder = _ChestToRShoulderOffset;
            vec3 cameraToLShoulder = _CameraToLShoulderOffset;
            vec3 cameraToRShoulder = _CameraToRShoulderOffset;
            // Same offset idea as the non-TPS path but from layer 9's chest world rotation: how
            // far each chest-space shoulder point moves under that rotation, later added to the
            // camera anchors.
            Quaternion shoulderChestRotation = MathEx.getRotation(chestWorldMatrix);
            vec3 lShoulderOffset = vector.transformCoord(chestToLShoulder, matrix.makeRotateQuaternion(shoulderChestRotation)) - chestToLShoulder;
            vec3 rShoulderOffset = vector.transformCoord(chestToRShoulder, matrix.makeRotateQuaternion(shoulderChestRotation)) - chestToRShoulder;
            mat4 lHandMatrix = upperLayer.getWorldMatrix(LHandJointIndex);
            mat4 rHandMatrix = upperLayer.getWorldMatrix(RHandJointIndex);
            // Only when the left arm layer plays a motion is the left hand re-derived from the
            // right hand below.
            bool isLArmPlaying = LArmTreeLayer != null && LArmTreeLayer.MotionID != Motion.EmptyMotionID;

            // 手の追加オフセットの種類
            int handAddType = -1;
            // Priority: aiming or gun attack gives 0; guard or tattoo look gives 2 when moving, 0
            // when turning; cough gives 0 when moving or turning; melee attack loop gives 2 when
            // moving, 1 when turning; otherwise turning gives 1. Anything else stays -1, which
            // calcHandAddBlend turns into no offset.
            if (PlayerStatus.IsAim || PlayerStatus.isGunSemiAim || PlayerStatus.isGunAttack)
            {
                handAddType = 0;
            }
            else if (PlayerStatus.isGuard || PlayerStatus.isLookAtTattoo)
            {
                if (PlayerStatus.IsMove)
                {
                    handAddType = 2;
                }
                else if (PlayerStatus.IsTurn)
                {
                    handAddType = 0;
                }
            }
            else if (PlayerStatus.isCough)
            {
                if (PlayerStatus.IsMove)
                {
                    handAddType = 0;
                }
                else if (PlayerStatus.IsTurn)
                {
                    handAddType = 0;
                }
            }
            else if (PlayerStatus.upperActionID == PlayerDefine.UpperActionID.MeleeAttackLoop)
            {
                if (PlayerStatus.IsMove)
                {
                    handAddType = 2;
                }
                else if (PlayerStatus.IsTurn)
                {
                    handAddType = 1;
                }
            }
            else if (PlayerStatus.IsTurn)
            {
                handAddType = 1;
            }

            // On a type change the blend restarts from the offset currently applied, not from the
            // old target, so a change in mid-blend doesn't jump.
            if (HandAddType != handAddType)
            {
                HandAddType = handAddType;
                InterpolationStartHandAddPosition = HandAddPosition;
                InterpolationStartHandAddRotation = HandAddRotation;
                InterpolationTimer.set(0.3f, false, TinyTimer.Mode.Up);
            }

            mat4 handAddMatrix = calcHandAddBlend(handAddType, 1f);
            vec3 targetHandAddPosition = MathEx.getPosition(handAddMatrix);
            Quaternion targetHandAddRotation = MathEx.getRotation(handAddMatrix);
            // Once InterpolationTimer.checkUpdate(false) reports true the offset tracks the target
            // directly; before that, position eases with easeInOutQuad while rotation slerps on
            // the plain timer ratio.
            if (InterpolationTimer.checkUpdate(false))
            {
                HandAddPosition = targetHandAddPosition;
                HandAddRotation = targetHandAddRotation;
            }
            else
            {
                HandAddPosition = curve.easeInOutQuad(InterpolationStartHandAddPosition, targetHandAddPosition, InterpolationTimer.timerRatio);
                HandAddRotation = quaternion.slerp(InterpolationStartHandAddRotation, targetHandAddRotation, InterpolationTimer.timerRatio);
            }

            // 右手から見た左手
            mat4 lHandFromRHand = mat4.Identity;
            // The left hand's pose relative to the right hand is kept here so the left hand can be
            // rebuilt after the right hand gets its offsets, holding the two hands in the same
            // relation.
            if (isLArmPlaying)
            {
                lHandFromRHand = lHandMatrix * MathEx.inverse(rHandMatrix);
            }

            vec3 handAddPPosition = vec3.Zero;
            Quaternion handAddPRotation = Quaternion.Identity;
            vec3 handAddOPosition = vec3.Zero;
            Quaternion handAddORotation = Quaternion.Identity;
            // HandAdd_P and HandAdd_O add only the channels Motion animates; the rest stay zero or
            // identity.
            if (Motion != null)
            {
                if (Motion.isPositionAnimated(HandAddPJointIndex))
                {
                    handAddPPosition = Motion.getCalculatedLocalPosition(HandAddPJointIndex);
                }
                if (Motion.isRotationAnimated(HandAddPJointIndex))
                {
                    handAddPRotation = Motion.getCalculatedLocalRotation(HandAddPJointIndex);
                }
                if (Motion.isPositionAnimated(HandAddOJointIndex))
                {
                    handAddOPosition = Motion.getCalculatedLocalPosition(HandAddOJointIndex);
                }
                if (Motion.isRotationAnimated(HandAddOJointIndex))
                {
                    handAddORotation = Motion.getCalculatedLocalRotation(HandAddOJointIndex);
                }
            }

            // Right hand position gains the blended hand-add offset and both HandAdd offsets in
            // world axes; the rotation multiplies in HandAddRotation, then HandAdd_P, HandAdd_O
            // and HandRotationByCamera on the left in that order.
            vec3 rHandPosition = MathEx.getPosition(rHandMatrix) + HandAddPosition;
            Quaternion rHandRotation = MathEx.getRotation(rHandMatrix) * HandAddRotation;
            rHandPosition = rHandPosition + handAddPPosition + handAddOPosition;
            rHandRotation = HandRotationByCamera * handAddORotation * handAddPRotation * rHandRotation;
            rHandMatrix = MathEx.makeMatrixTRS(rHandPosition, rHandRotation, vec3.One);
            if (isLArmPlaying)
            {
                lHandMatrix = lHandFromRHand * rHandMatrix;
            }

            // Hands are stored relative to layer 9's shoulders so they can be re-anchored to the
            // shoulder matrices built further down.
            mat4 lHandFromLShoulder = lHandMatrix * MathEx.inverse(upperLayer.getWorldMatrix(LShoulderJointIndex));
            mat4 rHandFromRShoulder = rHandMatrix * MathEx.inverse(upperLayer.getWorldMatrix(RShoulderJointIndex));

            // ひねりの比率
            if (isTwistDisable != IsOldTwistDisable)
            {
                // When the disable state flips, the fade restarts from the current TwistRate.
                TwistRateTimer.set(TwistRateChangeSec, false, TinyTimer.Mode.Up);
                OldTwistRate = TwistRate;
                IsOldTwistDisable = isTwistDisable;
            }
            else
            {
                TwistRateTimer.update();
            }
            // Disabled fades Old toward 0 and enabled lifts Old toward 1 along the timer ratio:
            // with Old 0.4 and ratio 0.5 the fade gives 0.2 and the lift 0.4 + 0.5 × 0.6 = 0.7.
            if (isTwistDisable)
            {
                TwistRate = OldTwistRate * (1f - TwistRateTimer.timerRatio);
            }
            else
            {
                TwistRate = TwistRateTimer.timerRatio * (1f - OldTwistRate) + OldTwistRate;
            }
            TwistRate = MathEx.clamp01(TwistRate);

            // 横方向のひねり
            if (TwistRate > 0f)
            {
                // Layer 8 and 9 poses go onto the spine first, and the yaw correction below is
                // measured from that result.
                transformFromWaistToHead();

                // Each yaw step is the remaining gap × that joint's posture rate × transformRate ×
                // TwistRate, measured again after the previous joint has turned.
                float waistRate = CurrentPostureParam.TwistingWaistRate;
                float stomachRate = CurrentPostureParam.TwistingStomachRate;
                float chestRate = CurrentPostureParam.TwistingChestRate;

                float chestYawDeg = MathEx.xzAngleDeg(MathEx.getAxisZ(ChestJoint.WorldMatrix));
                // bodyYawDiffDeg, the difference between body and chest yaw, is taken once before
                // any joint turns and subtracted from every later chest measurement, so it is not
                // re-evaluated as the waist and stomach turn the chest.
                float bodyYawDeg = math.rad2deg(GameObject.Transform.EulerAngle.y);
                float bodyYawDiffDeg = MathEx.diffAngleDeg(bodyYawDeg, chestYawDeg);

                float yawDiffDeg = MathEx.diffAngleDeg(chestYawDeg - bodyYawDiffDeg, cameraYawDeg);
                // World up is brought into the joint's frame through its inverse rotation before
                // the twist quaternion is built and applied on the left.
                vec3 waistAxis = MathEx.multiplyNormal(MathEx.inverse(WaistJoint.Rotation), vec3.AxisY);
                Quaternion waistTwist = quaternion.makeRotationAxis(waistAxis, math.deg2rad(yawDiffDeg) * waistRate * transformRate * TwistRate);
                WaistJoint.Rotation = waistTwist * WaistJoint.Rotation;

                chestYawDeg = MathEx.xzAngleDeg(MathEx.getAxisZ(ChestJoint.WorldMatrix));
                yawDiffDeg = MathEx.diffAngleDeg(chestYawDeg - bodyYawDiffDeg, cameraYawDeg);
                vec3 stomachAxis = MathEx.multiplyNormal(MathEx.inverse(StomachJoint.Rotation), vec3.AxisY);
                Quaternion stomachTwist = quaternion.makeRotationAxis(stomachAxis, math.deg2rad(yawDiffDeg) * stomachRate * transformRate * TwistRate);
                StomachJoint.Rotation = stomachTwist * StomachJoint.Rotation;

                chestYawDeg = MathEx.xzAngleDeg(MathEx.getAxisZ(ChestJoint.WorldMatrix));
                yawDiffDeg = MathEx.diffAngleDeg(chestYawDeg - bodyYawDiffDeg, cameraYawDeg);
                vec3 chestAxis = MathEx.multiplyNormal(MathEx.inverse(ChestJoint.Rotation), vec3.AxisY);
                Quaternion chestTwist = quaternion.makeRotationAxis(chestAxis, math.deg2rad(yawDiffDeg) * chestRate * transformRate * TwistRate);
                ChestJoint.Rotation = chestTwist * ChestJoint.Rotation;
            }

            // 肩の外し具合
            vec3 cameraEuler = matrix.eulerAngleZXY(CameraRotationMatrix);
            float shoulderTransformRate = 0f;
            // Shoulder transform rate from camera pitch: negative pitch goes from the Forward rate
            // toward the Upper rate by |pitch / upper limit|, otherwise toward the Lower rate by
            // the lower limit. Forward 0.1, Upper 0.5, pitch -30° and limit 60° give 0.1 + 0.4 ×
            // 0.5 = 0.3. The ratio isn't clamped, so pitch past a limit goes beyond that rate.
            float shoulderRateUpper = CurrentActionParam.TransformShoulderRateUpper;
            float shoulderRateForward = CurrentActionParam.TransformShoulderRateForward;
            float shoulderRateLower = CurrentActionParam.TransformShoulderRateLower;
            if (cameraEuler.x < 0f)
            {
                float upperRatio = math.abs(math.rad2deg(cameraEuler.x) / PlayerCamera.currentXRotateUpperLimit);
                shoulderTransformRate = (shoulderRateUpper - shoulderRateForward) * upperRatio + shoulderRateForward;
            }
            else
            {
                float lowerRatio = math.abs(math.rad2deg(cameraEuler.x) / PlayerCamera.currentXRotateLowerLimit);
                shoulderTransformRate = (shoulderRateLower - shoulderRateForward) * lowerRatio + shoulderRateForward;
            }
            // Folded into [-180, 180) degrees as in transformShoulder; the rate above used the
            // unfolded value.
            cameraEuler.x = math.rad2deg(cameraEuler.x);
            cameraEuler.x = MathEx.repeat(cameraEuler.x, 360f);
            cameraEuler.x = cameraEuler.x < 180f ? cameraEuler.x : cameraEuler.x - 360f;
            cameraEuler.x = math.deg2rad(cameraEuler.x);
            Quaternion shoulderRotation = quaternion.makeRotationRollPitchYaw(cameraEuler);
            shoulderRotation = ArmRotationByCamera * shoulderRotation;

            bool isLeftShoulderTransformed = true;
            mat4 cameraRotTrans = matrix.makeRotTransQuaternion(CameraRotation, CameraPosition);

            // 縦方向のひねり
            float cameraPitchDeg = MathEx.xAngleDeg(MathEx.getAxisZ(CameraRotationMatrix));
            // Pitch is measured along the camera's yaw-only forward expressed in chest space and
            // mapped back through the chest after each joint moves. Each joint turns about the
            // camera's right axis in its own frame by -pitchDiff × PlayerCamera's rate for that
            // joint × transformRate × TwistRate.
            vec3 cameraYawForward = MathEx.multiplyNormal(quaternion.makeRotationAxis(vec3.AxisY, math.deg2rad(cameraYawDeg)), vec3.AxisZ);
            vec3 chestLocalForward = MathEx.multiplyNormal(MathEx.inverse(ChestJoint.WorldMatrix), cameraYawForward);
            vec3 cameraRight = MathEx.getAxisX(CameraRotationMatrix);
            float chestPitchDeg = MathEx.xAngleDeg(MathEx.multiplyNormal(ChestJoint.WorldMatrix, chestLocalForward));
            float bodyPitchDeg = math.rad2deg(GameObject.Transform.EulerAngle.x);
            // As with yaw, this offset is fixed once and subtracted from each later chest pitch
            // measurement.
            float bodyPitchDiffDeg = MathEx.diffAngleDeg(bodyPitchDeg, chestPitchDeg);

            float pitchDiffDeg = MathEx.diffAngleDeg(chestPitchDeg - bodyPitchDiffDeg, cameraPitchDeg);
            vec3 waistPitchAxis = MathEx.multiplyNormal(MathEx.inverse(WaistJoint.Rotation), cameraRight);
            // This pass isn't skipped when TwistRate is 0; the factor makes the angles zero
            // instead.
            Quaternion waistPitch = quaternion.makeRotationAxis(waistPitchAxis, math.deg2rad(-pitchDiffDeg) * PlayerCamera.currentWaistRotationRate * transformRate * TwistRate);
            WaistJoint.Rotation = waistPitch * WaistJoint.Rotation;

            chestPitchDeg = MathEx.xAngleDeg(MathEx.multiplyNormal(ChestJoint.WorldMatrix, chestLocalForward));
            pitchDiffDeg = MathEx.diffAngleDeg(chestPitchDeg - bodyPitchDiffDeg, cameraPitchDeg);
            vec3 stomachPitchAxis = MathEx.multiplyNormal(MathEx.inverse(StomachJoint.Rotation), cameraRight);
            Quaternion stomachPitch = quaternion.makeRotationAxis(stomachPitchAxis, math.deg2rad(-pitchDiffDeg) * PlayerCamera.currentStomachRotationRate * transformRate * TwistRate);
            StomachJoint.Rotation = stomachPitch * StomachJoint.Rotation;

            chestPitchDeg = MathEx.xAngleDeg(MathEx.multiplyNormal(ChestJoint.WorldMatrix, chestLocalForward));
            pitchDiffDeg = MathEx.diffAngleDeg(chestPitchDeg - bodyPitchDiffDeg, cameraPitchDeg);
            vec3 chestPitchAxis = MathEx.multiplyNormal(MathEx.inverse(ChestJoint.Rotation), cameraRight);
            Quaternion chestPitch = quaternion.makeRotationAxis(chestPitchAxis, math.deg2rad(-pitchDiffDeg) * transformRate * PlayerCamera.currentChestRotationRate * TwistRate);
            ChestJoint.Rotation = chestPitch * ChestJoint.Rotation;

            // 左手
            float ikPushDistance = 0f;
            vec3 lHandTargetPosition = vec3.Zero;
            // The left shoulder pose here uses layer 9's chest world rotation rather than the
            // chest local rotation transformShoulder uses, and serves to place the hand; the joint
            // receives it only with IsUseTransShoulderOnIK.
            Quaternion lShoulderTargetRotation = LShoulderJoint.LocalRotation * chestRotation * shoulderRotation;
            vec3 lShoulderChestPosition = vector.transformCoord(chestToLShoulder, ChestJoint.WorldMatrix);
            vec3 lShoulderCameraOffset = cameraToLShoulder + lShoulderOffset;
            vec3 lShoulderCameraPosition = vector.transformCoord(lShoulderCameraOffset, cameraRotTrans);
            // Same rate rule as transformShoulder: a Force rate above 0 overrides _Rate ×
            // transformRate.
            float lRate = _Rate;
            lRate *= transformRate;
            if (0f < _ForceRateLeft)
            {
                lRate = _ForceRateLeft;
            }
            lRate = MathEx.clamp01(lRate);
            if (MathEx.approximate(lRate, 0f, 0.0001f))
            {
                isLeftShoulderTransformed = false;
            }
            float lBlend = math.lerp(0f, 1f, lRate);
            Quaternion lShoulderRotation = quaternion.lerp(LShoulderJoint.Rotation, lShoulderTargetRotation, lBlend);
            vec3 lShoulderPosition = vector.lerp(lShoulderChestPosition, lShoulderCameraPosition, lBlend);
            mat4 lShoulderMatrix = MathEx.makeMatrixTRS(lShoulderPosition, lShoulderRotation, vec3.One);
            // The layer 9 hand pose relative to the shoulder is re-attached to the new shoulder
            // matrix.
            mat4 lHandTargetMatrix = lHandFromLShoulder * lShoulderMatrix;
            // Height is the absolute camera-space y of the re-attached hand, the input to
            // heightRate.
            float lHandHeight = math.abs(MathEx.multiply(cameraInverseMatrix, MathEx.getPosition(lHandTargetMatrix)).y);
            if (LArmTreeLayer != null)
            {
                // In use, the weight rises by ElapsedSecond / IKStartSec and is capped by
                // heightRate = (h - 0.7) / (0.4 - 0.7): h 0.55 gives 0.5, h 0.4 or less gives 1, h
                // 0.7 or more gives 0. The capped value is also stored as Old, so the next frame
                // rises from it.
                if (isLeftIKUsed)
                {
                    LeftIKRate += Application.ElapsedSecond / IKStartSec;
                    LeftIKRate = MathEx.clamp01(LeftIKRate);
                    float heightRate = (lHandHeight - ikZeroHeight) / (ikFullHeight - ikZeroHeight);
                    heightRate = MathEx.clamp01(heightRate);
                    LeftIKRate = math.min(LeftIKRate, heightRate);
                    OldLeftIKRate = LeftIKRate;
                }
                else
                {
                    // Out of use, the weight is Old scaled by the arm layer's InterpolationRate;
                    // it stays unchanged when the layer is missing.
                    LeftIKRate = OldLeftIKRate * LArmTreeLayer.InterpolationRate;
                }
            }
            if (IsUseTransShoulderOnIK)
            {
                // Shoulders follow the computed pose only by shoulderTransformRate × IK weight,
                // e.g. 0.3 × 0.5 moves them 15% of the way.
                LShoulderJoint.Rotation = quaternion.slerp(LShoulderJoint.Rotation, lShoulderRotation, shoulderTransformRate * LeftIKRate);
                LShoulderJoint.Position = vector.lerp(LShoulderJoint.Position, lShoulderPosition, shoulderTransformRate * LeftIKRate);
            }
            vec3 lHandIKPosition = MathEx.getPosition(lHandTargetMatrix);
            // The action preset's IKOffset shifts the target along the camera's Z axis before the
            // reach test.
            lHandIKPosition += MathEx.multiplyNormal(cameraRotTrans, vec3.AxisZ * CurrentActionParam.IKOffset);
            MathEx.setPosition(ref lHandTargetMatrix, lHandIKPosition);
            vec3 lUpperArmPosition = LUpperArmJoint.Position;
            lHandTargetPosition = MathEx.getPosition(lHandTargetMatrix);
            vec3 lArmVector = lUpperArmPosition - lHandTargetPosition;
            // Squared reach is scaled by the IK weight before the reach test, so at weight 0.5 the
            // arm must be about 1.41× the limit to count; an overshoot makes ikPushDistance
            // negative by the gap between the limit and that weighted length.
            float lArmLengthSq = MathEx.lengthSq(lArmVector) * LeftIKRate;
            float lArmMaxLength = IKHandL.TotalLength * ArmMaxRatio;
            if (lArmLengthSq >= lArmMaxLength * lArmMaxLength)
            {
                float lArmLength = math.sqrtf(lArmLengthSq);
                ikPushDistance = lArmMaxLength - lArmLength;
            }
            // Left IK rotation and weight are set now; its position waits for the push and VR
            // shifts below.
            if (IKHandL != null && IsUseIK)
            {
                if (isKeepHandLocalRotation)
                {
                    IKHandL.EffectorRotationType = IKBase.EffectorRotation.KeepLocalRotation;
                }
                else
                {
                    IKHandL.EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
                }
                IKHandL.Target.Rotation = MathEx.getRotation(lHandTargetMatrix);
                IKHandL.Transition = LeftIKRate;
            }

            // An untouched left shoulder makes the right shoulder use no chest offset.
            if (!isLeftShoulderTransformed)
            {
                shoulderChestRotation = Quaternion.Identity;
                lShoulderOffset = vec3.Zero;
                rShoulderOffset = vec3.Zero;
            }

            // 右手
            Quaternion rShoulderTargetRotation = RShoulderJoint.LocalRotation * chestRotation * shoulderRotation;
            vec3 rShoulderChestPosition = vector.transformCoord(chestToRShoulder, ChestJoint.WorldMatrix);
            vec3 rShoulderCameraOffset = cameraToRShoulder + rShoulderOffset;
            vec3 rShoulderCameraPosition = vector.transformCoord(rShoulderCameraOffset, cameraRotTrans);
            float rRate = _Rate;
            rRate *= transformRate;
            if (_ForceRateRight > 0f)
            {
                rRate = _ForceRateRight;
            }
            rRate = MathEx.clamp01(rRate);
            float rBlend = math.lerp(0f, 1f, rRate);
            Quaternion rShoulderRotation = quaternion.lerp(RShoulderJoint.Rotation, rShoulderTargetRotation, rBlend);
            vec3 rShoulderPosition = vector.lerp(rShoulderChestPosition, rShoulderCameraPosition, rBlend);
            mat4 rShoulderMatrix = MathEx.makeMatrixTRS(rShoulderPosition, rShoulderRotation, vec3.One);
            mat4 rHandTargetMatrix = rHandFromRShoulder * rShoulderMatrix;
            vec3 rHandTargetPosition = MathEx.getPosition(rHandTargetMatrix);
            float rHandHeight = math.abs(MathEx.multiply(cameraInverseMatrix, rHandTargetPosition).y);
            // Same weight rules as the left hand, using the right arm layer.
            if (RArmTreeLayer != null)
            {
                if (isRightIKUsed)
                {
                    RightIKRate += Application.ElapsedSecond / IKStartSec;
                    RightIKRate = MathEx.clamp01(RightIKRate);
                    float heightRate = (rHandHeight - ikZeroHeight) / (ikFullHeight - ikZeroHeight);
                    heightRate = MathEx.clamp01(heightRate);
                    RightIKRate = math.min(RightIKRate, heightRate);
                    OldRightIKRate = RightIKRate;
                }
                else
                {
                    RightIKRate = OldRightIKRate * RArmTreeLayer.InterpolationRate;
                }
            }
            if (IsUseTransShoulderOnIK)
            {
                RShoulderJoint.Rotation = quaternion.slerp(RShoulderJoint.Rotation, rShoulderRotation, shoulderTransformRate * RightIKRate);
                RShoulderJoint.Position = vector.lerp(RShoulderJoint.Position, rShoulderPosition, shoulderTransformRate * RightIKRate);
            }
            vec3 rUpperArmPosition = RUpperArmJoint.Position;
            vec3 rHandIKPosition = MathEx.getPosition(rHandTargetMatrix);
            // The IKOffset shift goes onto both the position used for the reach test and the IK
            // matrix.
            rHandTargetPosition += MathEx.multiplyNormal(cameraRotTrans, vec3.AxisZ * CurrentActionParam.IKOffset);
            rHandIKPosition += MathEx.multiplyNormal(cameraRotTrans, vec3.AxisZ * CurrentActionParam.IKOffset);
            MathEx.setPosition(ref rHandTargetMatrix, rHandIKPosition);
            // The weighted squared length decides whether to push, but the push uses the full
            // length and keeps the more negative of the left and right pushes. TotalLength 0.6 and
            // ArmMaxRatio 0.99 give a 0.594 limit; a 0.65 reach at weight 1 gives -0.056.
            float rArmLengthSq = MathEx.lengthSq(rUpperArmPosition - rHandTargetPosition);
            float rArmRatedLengthSq = rArmLengthSq * RightIKRate;
            float rArmMaxLength = IKHandR.TotalLength * ArmMaxRatio;
            if (rArmRatedLengthSq >= rArmMaxLength * rArmMaxLength)
            {
                float rArmLength = math.sqrtf(rArmLengthSq);
                ikPushDistance = math.min(rArmMaxLength - rArmLength, ikPushDistance);
            }
            // The minimum test runs only while ikPushDistance is still 0 and ignores the IK
            // weight: ArmMinRatio 0.2 with TotalLength 0.6 gives 0.12, and a 0.1 reach yields
            // +0.02.
            if (ikPushDistance == 0f)
            {
                float rArmMinLength = IKHandR.TotalLength * ArmMinRatio;
                if (rArmLengthSq <= rArmMinLength * rArmMinLength)
                {
                    float rArmLength = math.sqrtf(rArmLengthSq);
                    ikPushDistance = rArmMinLength - rArmLength;
                }
            }
            // Both hand targets shift by the same amount along the camera's Z axis, so two-handed
            // grips keep their spacing.
            if (ikPushDistance != 0f)
            {
                rHandTargetPosition += MathEx.multiplyNormal(cameraRotTrans, vec3.AxisZ * ikPushDistance);
                lHandTargetPosition += MathEx.multiplyNormal(cameraRotTrans, vec3.AxisZ * ikPushDistance);
            }

            // VR中の特殊な手のオフセット
            if (VrManager.IsStereoModeWithInstanceCheck && IsTrackingApplyDisable)
            {
                // During codex, inventory picks the inventory offset and otherwise the codex
                // offset; a reload with the left arm cut overrides either. With none of these the
                // offset stays zero. Offsets are camera-space and added to both hands.
                vec3 vrHandOffset = vec3.Zero;
                if (IsCodexAction)
                {
                    if (PlayerStatus.isInventory)
                    {
                        vrHandOffset = MathEx.multiplyNormal(cameraRotTrans, VrLeftHandOffsetWithInventory);
                    }
                    else
                    {
                        vrHandOffset = MathEx.multiplyNormal(cameraRotTrans, VrLeftHandOffsetWithCodex);
                    }
                }
                if (PlayerStatus.isLArmCut && PlayerStatus.isReload)
                {
                    vrHandOffset = MathEx.multiplyNormal(cameraRotTrans, VrLeftHandOffsetWithHandCut);
                }
                rHandTargetPosition += vrHandOffset;
                lHandTargetPosition += vrHandOffset;
            }

            if (IKHandR != null && IsUseIK)
            {
                // Timebomb in the right hand adds fixed camera-space position and rotation offsets
                // to the right target.
                bool isTimeBomb = EquipManager != null && EquipManager.equipWeaponIdRight == WeaponID.Timebomb;
                vec3 offsetPosition = vec3.Zero;
                if (isTimeBomb)
                {
                    offsetPosition = TimeBombOffsetPosition;
                }
                IKHandR.Target.Position = rHandTargetPosition + MathEx.multiplyNormal(cameraRotTrans, offsetPosition);
                if (isKeepHandLocalRotation)
                {
                    IKHandR.EffectorRotationType = IKBase.EffectorRotation.KeepLocalRotation;
                }
                else
                {
                    IKHandR.EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
                }
                Quaternion offsetRotation = Quaternion.Identity;
                if (isTimeBomb)
                {
                    offsetRotation = TimeBombOffsetRotation;
                }
                IKHandR.Target.Rotation = offsetRotation * MathEx.getRotation(rHandTargetMatrix);
                IKHandR.Transition = RightIKRate;
                // The right solver runs before the left one; the left target position is assigned
                // only here.
                IKHandR.calc();
            }
            if (IKHandL != null && IsUseIK)
            {
                IKHandL.Target.Position = lHandTargetPosition;
                IKHandL.calc();
            }
        }

        // 上半身レイヤーの姿勢を腰から頭へ反映する
        private void transformFromWaistToHead()
        {
            // Called from transformUpperBody when TwistRate is above 0. Pulls waist, stomach and
            // chest toward layer 9 (normal) and layer 8 (aim) poses, each with a weight that ramps
            // in while its layer qualifies and decays afterwards, and under aim also neck and
            // head. Returns without changes when the layer list has 8 or fewer entries or either
            // layer is null.
            if (Motion.Layer.Count <= 8)
            {
                return;
            }
            TreeLayer weaponUpperLayer = Motion.Layer[8];
            if (weaponUpperLayer == null)
            {
                return;
            }
            TreeLayer upperLayer = Motion.Layer[9];
            if (upperLayer == null)
            {
                return;
            }

            // The aim weight rises only while layer 8 plays motion ID 3000; any other or empty ID
            // fades it as OldUpperBodyAimOverrideRate × the layer's InterpolationRate.
            if (weaponUpperLayer.MotionID == Motion.EmptyMotionID || weaponUpperLayer.MotionID != 3000u)
            {
                UpperBodyAimOverrideRate = OldUpperBodyAimOverrideRate * weaponUpperLayer.InterpolationRate;
            }
            else
            {
                UpperBodyAimOverrideRate += Application.ElapsedSecond / UpperBodyOverrideSec;
                UpperBodyAimOverrideRate = MathEx.clamp01(UpperBodyAimOverrideRate);
                OldUpperBodyAimOverrideRate = UpperBodyAimOverrideRate;
            }

            // The normal weight rises while layer 9 plays any motion and decays the same way
            // otherwise.
            if (upperLayer.MotionID == Motion.EmptyMotionID)
            {
                UpperBodyNormalOverrideRate = OldUpperBodyNormalOverrideRate * upperLayer.InterpolationRate;
            }
            else
            {
                UpperBodyNormalOverrideRate += Application.ElapsedSecond / UpperBodyOverrideSec;
                UpperBodyNormalOverrideRate = MathEx.clamp01(UpperBodyNormalOverrideRate);
                OldUpperBodyNormalOverrideRate = UpperBodyNormalOverrideRate;
            }

            // Rotations come from layer 8 while it plays; otherwise the cached ones stand in,
            // identity until it first plays.
            Quaternion waistRot = OldWeaponUpperWaistRot;
            Quaternion stomachRot = OldWeaponUpperStomachRot;
            Quaternion chestRot = OldWeaponUpperChestRot;
            Quaternion chestLocalRot = OldWeaponUpperChestLocalRot;
            if (weaponUpperLayer.MotionID != Motion.EmptyMotionID)
            {
                waistRot = weaponUpperLayer.getWorldRotation(WaistJointIndex);
                stomachRot = weaponUpperLayer.getWorldRotation(StomachJointIndex);
                chestRot = weaponUpperLayer.getWorldRotation(ChestJointIndex);
                chestLocalRot = weaponUpperLayer.getLocalRotation(ChestJointIndex);
                OldWeaponUpperWaistRot = waistRot;
                OldWeaponUpperStomachRot = stomachRot;
                OldWeaponUpperChestRot = chestRot;
                OldWeaponUpperChestLocalRot = chestLocalRot;
            }

            // Layer rotations are multiplied by the object's rotation to give world targets.
            Quaternion waistTarget = waistRot * GameObject.Transform.Rotation;
            Quaternion stomachTarget = stomachRot * GameObject.Transform.Rotation;
            Quaternion upperChestLocalRot = upperLayer.getLocalRotation(ChestJointIndex);
            // The chest target takes layer 8's chest local angles but swaps in layer 9's chest yaw
            // (ZXY order), then stacks that on the stomach and object rotations.
            vec3 chestEuler = quaternion.eulerAngle(chestLocalRot, math.RotationOrder.ZXY);
            chestEuler.y = quaternion.eulerAngle(upperChestLocalRot, math.RotationOrder.ZXY).y;
            Quaternion chestTarget = quaternion.makeEuler(chestEuler, math.RotationOrder.ZXY) * stomachRot * GameObject.Transform.Rotation;

            // Waist, stomach and chest go 1/3, 2/3 and the whole weight toward their targets; with
            // every rate at 1, the waist moves a third of the way and the chest lands on its
            // target.
            Quaternion waistNormal = quaternion.slerp(WaistJoint.Rotation, waistTarget, 0.333f * UpperBodyNormalOverrideRate * transformRate * TwistRate);
            Quaternion stomachNormal = quaternion.slerp(StomachJoint.Rotation, stomachTarget, 0.666f * UpperBodyNormalOverrideRate * transformRate * TwistRate);
            Quaternion chestNormal = quaternion.slerp(ChestJoint.Rotation, chestTarget, UpperBodyNormalOverrideRate * transformRate * TwistRate);

            // While any aim weight remains, the normal results start a second slerp toward layer
            // 8's own poses (chest without the yaw swap), neck and head follow layer 8's local
            // rotations, and the method returns before the normal-only writes.
            if (UpperBodyAimOverrideRate > 0f)
            {
                Quaternion waistAim = waistRot;
                Quaternion stomachAim = stomachRot;
                Quaternion chestAim = chestRot;
                Quaternion neckLocalRot = weaponUpperLayer.getLocalRotation(NeckJointIndex);
                Quaternion headLocalRot = weaponUpperLayer.getLocalRotation(HeadJointIndex);
                Quaternion bodyRotation = GameObject.Transform.Rotation;
                waistAim = waistAim * bodyRotation;
                stomachAim = stomachAim * bodyRotation;
                chestAim = chestAim * bodyRotation;
                WaistJoint.Rotation = quaternion.slerp(waistNormal, waistAim, 0.333f * UpperBodyAimOverrideRate * transformRate * TwistRate);
                StomachJoint.Rotation = quaternion.slerp(stomachNormal, stomachAim, 0.666f * UpperBodyAimOverrideRate * transformRate * TwistRate);
                ChestJoint.Rotation = quaternion.slerp(chestNormal, chestAim, UpperBodyAimOverrideRate * transformRate * TwistRate);
                NeckJoint.LocalRotation = quaternion.slerp(NeckJoint.LocalRotation, neckLocalRot, UpperBodyAimOverrideRate * transformRate * TwistRate);
                HeadJoint.LocalRotation = quaternion.slerp(HeadJoint.LocalRotation, headLocalRot, UpperBodyAimOverrideRate * transformRate * TwistRate);
                return;
            }

            WaistJoint.Rotation = waistNormal;
            StomachJoint.Rotation = stomachNormal;
            ChestJoint.Rotation = chestNormal;
        }

        /// <summary>
        /// Moves rate toward 1 when enable is true and toward 0 otherwise by ElapsedSecond /
        /// _RateChangeSec, then clamps to [0,1]. With 0.2 s at 60 fps each frame adds or removes
        /// about 0.083, so a full swing takes 12 frames.
        /// </summary>
        private void updateRate(bool enable, ref float rate)
        {
            if (enable)
            {
                rate = rate + Application.ElapsedSecond / _RateChangeSec;
            }
            else
            {
                rate = rate - Application.ElapsedSecond / _RateChangeSec;
            }
            rate = MathEx.clamp01(rate);
        }

        /// <summary>
        /// Skipped when either shoulder is missing, leaving the previous values, zero and identity
        /// at first.
        /// </summary>
        private void saveOriginalTransform()
        {
            if (LShoulderJoint == null || RShoulderJoint == null)
            {
                return;
            }
            OldLShoulderPos = LShoulderJoint.LocalPosition;
            OldLShoulderRot = LShoulderJoint.LocalRotation;
            OldRShoulderPos = RShoulderJoint.LocalPosition;
            OldRShoulderRot = RShoulderJoint.LocalRotation;
        }

        /// <summary>
        /// When a Stand preset exists, Current starts as a copy and Old as the preset itself, so
        /// the first Lerp is between identical presets; without it both are defaults, Next stays
        /// null and Lerp returns Old. The timer is set to 0 s.
        /// </summary>
        private void initializePostureParam()
        {
            applyPostureParam("Stand");
            if (NextPostureParam != null)
            {
                CurrentPostureParam = NextPostureParam.Clone();
                OldPostureParam = NextPostureParam;
            }
            else
            {
                CurrentPostureParam = new PostureParam();
                OldPostureParam = new PostureParam();
            }
            PostureParamTransitionTimer.set(0f, false, TinyTimer.Mode.Up);
        }

        /// <summary>
        /// Takes the first preset with that name; an unknown name, or the preset already chosen,
        /// leaves NextPostureParam as it was.
        /// </summary>
        private void applyPostureParam(string name)
        {
            PostureParam param = PostureParams.Find(p => p.Name == name);
            if (param != null && param != NextPostureParam)
            {
                NextPostureParam = param;
            }
        }

        /// <summary>
        /// Priority is supine, prone, crouch, then stand. When the chosen preset changes, Old
        /// becomes the previous target and a 0.333 s blend starts; Current is recomputed every
        /// frame from the timer ratio, e.g. ratio 0.5 between waist rates 0.5 and 0.3 gives 0.4.
        /// </summary>
        private void updatePostureParam()
        {
            PostureParam prevParam = NextPostureParam;
            if (PlayerStatus.isSupine)
            {
                applyPostureParam("Supine");
            }
            else if (PlayerStatus.isProne)
            {
                applyPostureParam("Prone");
            }
            else if (PlayerStatus.isCrouch)
            {
                applyPostureParam("Crouch");
            }
            else
            {
                applyPostureParam("Stand");
            }

            if (NextPostureParam != prevParam)
            {
                OldPostureParam = prevParam;
                PostureParamTransitionTimer.set(PostureParamTransitionSec, false, TinyTimer.Mode.Up);
            }
            PostureParamTransitionTimer.update();
            CurrentPostureParam = PostureParam.Lerp(OldPostureParam, NextPostureParam, PostureParamTransitionTimer.timerRatio);
        }

        /// <summary>
        /// Same start-up as initializePostureParam, for ActionParams.
        /// </summary>
        private void initializeActionParam()
        {
            applyActionParam("Stand");
            if (NextActionParam != null)
            {
                CurrentActionParam = NextActionParam.Clone();
                OldActionParam = NextActionParam;
            }
            else
            {
                CurrentActionParam = new ActionParam();
                OldActionParam = new ActionParam();
            }
            ActionParamTransitionTimer.set(0f, false, TinyTimer.Mode.Up);
        }

        /// <summary>
        /// Same lookup rules as applyPostureParam.
        /// </summary>
        private void applyActionParam(string name)
        {
            ActionParam param = ActionParams.Find(p => p.Name == name);
            if (param != null && param != NextActionParam)
            {
                NextActionParam = param;
            }
        }

        /// <summary>
        /// Priority: melee attack, then supine (guard variant), prone, crouch (guard, then a
        /// specific right-hand weapon, then plain), standing guard and stand; blending works as in
        /// updatePostureParam.
        /// </summary>
        private void updateActionParam()
        {
            ActionParam prevParam = NextActionParam;
            if (PlayerStatus.isMeleeAttack)
            {
                applyActionParam("MeleeAttack");
            }
            else if (PlayerStatus.isSupine)
            {
                if (PlayerStatus.isGuard)
                {
                    applyActionParam("SupineGuard");
                }
                else
                {
                    applyActionParam("Supine");
                }
            }
            else if (PlayerStatus.isProne)
            {
                applyActionParam("Prone");
            }
            else if (PlayerStatus.isCrouch)
            {
                if (PlayerStatus.isGuard)
                {
                    applyActionParam("CrouchGuard");
                }
                else if (EquipManager.equipWeaponIdRight == WeaponID.EvelynRadar)
                {
                    applyActionParam("CrouchEvelynRadar");
                }
                else
                {
                    applyActionParam("Crouch");
                }
            }
            else if (PlayerStatus.isGuard)
            {
                applyActionParam("StandGuard");
            }
            else
            {
                applyActionParam("Stand");
            }

            if (NextActionParam != prevParam)
            {
                OldActionParam = prevParam;
                ActionParamTransitionTimer.set(ActionParamTransitionSec, false, TinyTimer.Mode.Up);
            }
            ActionParamTransitionTimer.update();
            CurrentActionParam = ActionParam.Lerp(OldActionParam, NextActionParam, ActionParamTransitionTimer.timerRatio);
        }

        private void initializeRotationByCameraParameter()
        {
            // Sets both camera-parameter blend timers to 0.3 s before the first update.
            HandRotationByCameraParameterInterpTimer.set(0.3f, true, TinyTimer.Mode.Up);
            ArmRotationByCameraParameterInterpTimer.set(0.3f, true, TinyTimer.Mode.Up);
        }

        private void updateRotationByCameraParameter()
        {
            // Aim covers semi-aim and aim, Normal covers ready, anything else is Unknown; the
            // lookup key combines this with the right-hand weapon.
            PlayerUpperVerticalRotateParameter.ActionType actionType = PlayerUpperVerticalRotateParameter.ActionType.Unknown;
            if (PlayerStatus.isGunSemiAim || PlayerStatus.IsAim)
            {
                actionType = PlayerUpperVerticalRotateParameter.ActionType.Aim;
            }
            else if (PlayerStatus.isReady)
            {
                actionType = PlayerUpperVerticalRotateParameter.ActionType.Normal;
            }

            int weaponActionID = PlayerUpperVerticalRotateParameter.makeWeaponActionID(EquipManager.equipWeaponIdRight, actionType);
            // A new key triggers a parameter lookup; otherwise the current blend targets stay.
            if (weaponActionID != PrevWeaponActionID)
            {
                PrevWeaponActionID = weaponActionID;
                PlayerUpperVerticalRotateParameter.RotationByCameraParameter handParameter = null;
                PlayerUpperVerticalRotateParameter.RotationByCameraParameter armParameter = null;
                PlayerUpperVerticalRotateParameter.getRotationByCameraParameter(weaponActionID, ref handParameter, ref armParameter);
                // A blend restarts only when the looked-up parameter is a different object,
                // starting from the current blended values so the 0.3 s blend doesn't jump.
                if (handParameter != HandRotationByCameraParameterInterpEnd)
                {
                    HandRotationByCameraParameterInterpStart.copy(HandRotationByCameraParameter);
                    HandRotationByCameraParameterInterpEnd = handParameter;
                    HandRotationByCameraParameterInterpTimer.reset();
                }
                if (armParameter != ArmRotationByCameraParameterInterpEnd)
                {
                    ArmRotationByCameraParameterInterpStart.copy(ArmRotationByCameraParameter);
                    ArmRotationByCameraParameterInterpEnd = armParameter;
                    ArmRotationByCameraParameterInterpTimer.reset();
                }
            }

            // Each blend advances only while its timer moves, writing the blended parameter in
            // place.
            if (HandRotationByCameraParameterInterpTimer.isMove)
            {
                HandRotationByCameraParameterInterpTimer.update();
                HandRotationByCameraParameter.setLerp(HandRotationByCameraParameterInterpStart, HandRotationByCameraParameterInterpEnd, HandRotationByCameraParameterInterpTimer.timerRatio);
            }
            if (ArmRotationByCameraParameterInterpTimer.isMove)
            {
                ArmRotationByCameraParameterInterpTimer.update();
                ArmRotationByCameraParameter.setLerp(ArmRotationByCameraParameterInterpStart, ArmRotationByCameraParameterInterpEnd, ArmRotationByCameraParameterInterpTimer.timerRatio);
            }

            // Camera rotation speed, zero without a PlayerCamera, drives the two 2D followers with
            // tension and inertia from the blended parameters; each followed value then selects a
            // rotation through getRotation.
            vec2 rotationSpeed = vec2.Zero;
            if (PlayerCamera != null)
            {
                rotationSpeed.x = PlayerCamera.normalizedHorizontalRotationSpeed;
                rotationSpeed.y = PlayerCamera.normalizedVerticalRotationSpeed;
            }

            // Test mode feeds the followers and rotations from the Test parameters and skips the
            // blended ones.
            if (IsRotationByCameraTestMode)
            {
                HandRotationByCameraBlendRate.update(rotationSpeed, TestHandRotationByCameraParameter.tension, TestHandRotationByCameraParameter.inertia, -1f);
                ArmRotationByCameraBlendRate.update(rotationSpeed, TestArmRotationByCameraParameter.tension, TestArmRotationByCameraParameter.inertia, -1f);
                HandRotationByCamera = TestHandRotationByCameraParameter.getRotation(HandRotationByCameraBlendRate.value);
                ArmRotationByCamera = TestArmRotationByCameraParameter.getRotation(ArmRotationByCameraBlendRate.value);
                return;
            }

            HandRotationByCameraBlendRate.update(rotationSpeed, HandRotationByCameraParameter.tension, HandRotationByCameraParameter.inertia, -1f);
            ArmRotationByCameraBlendRate.update(rotationSpeed, ArmRotationByCameraParameter.tension, ArmRotationByCameraParameter.inertia, -1f);
            HandRotationByCamera = HandRotationByCameraParameter.getRotation(HandRotationByCameraBlendRate.value);
            ArmRotationByCamera = ArmRotationByCameraParameter.getRotation(ArmRotationByCameraBlendRate.value);
        }

        /** 要求レイヤー更新イベント  
         *  アニメーション反映直後に呼ばれるので、本クラスのLateUpdateより後に呼ばれる  
         */
        private void layerUpdatedEvent(Motion motion, TreeLayer layer)
        {
            // Layer 0 updates store its chest local rotation; layer 1 updates, if not jacked and
            // transformRate × TwistRate is below 1, replace layer 1's chest with a blend from that
            // stored rotation toward layer 1's own. Weight 0.25 keeps 25% of layer 1's chest and
            // 75% of layer 0's; at 1 or more layer 1 is left alone. Both rates are the values the
            // last late update left.
            if (layer.LayerNo == 0)
            {
                // ベースレイヤーの回転情報を記憶しておく  
                BaseLayerChestLocalRotation = layer.getLocalRotation(ChestJointIndex);
                return;
            }
            if (layer.LayerNo == 1)
            {
                if (layer.Jacked == false)
                {
                    float rate = transformRate * TwistRate;
                    if (rate < 1)
                    {
                        Quaternion orgRot = layer.getLocalRotation(ChestJointIndex);
                        Quaternion newRot = quaternion.lerp(BaseLayerChestLocalRotation, orgRot, rate);
                        layer.setLocalRotation(ChestJointIndex, newRot);
                    }
                }
                return;
            }
        }

    }
}
