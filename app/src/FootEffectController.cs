/*
 * Plays footstep, foot-lift, step, slide and hand-contact sounds and landing effects from contact
 * flags stored in the character's motion, checked once per lateUpdate. Each rising or falling edge
 * of a flag is placed by casting a short ray down from the matching foot or hand joint, and the
 * hit position and surface material feed callSE and, for feet, EPVExpertFootLanding. Slide sounds
 * come from frame ranges stored per motion, and the active range is remembered so that each range
 * fires once. The same pass keeps the Wwise properties current: a wet state that fades in steps
 * after leaving water, the water depth, and a material that collision callbacks can override for
 * the frame.
 */
using System;
using via;
using via.attribute;
using via.motion;
using via.physics;
using via.wwise;
using app.Collision;

namespace app
{
    public class FootEffectController : DoomsBehavior, IColliders
    {
        /// <summary>
        /// Read by Wwise as properties; callSE writes MaterialID just before each trigger, and
        /// lateUpdate keeps WaterDepth in centimetres.
        /// </summary>
        [WwisePropertyAttribute] public uint MaterialID;
        [WwisePropertyAttribute] public WwiseSpecialMaterialID SpecialMaterialID;
        [WwisePropertyAttribute] public float WaterDepth;

        /// <summary>
        /// Seconds spent in SoakingWet and then in LittleWet after leaving a water area.
        /// </summary>
        [DataMember] private float LittleWetSec = 3.0f;
        [DataMember] private float SoakingWetSec = 3.0f;

        /// <summary>
        /// Per-category mutes, where the contact mute also covers hand sounds; edge tracking keeps
        /// updating while these are set, so clearing one does not release a burst of stored sounds.
        /// </summary>
        [VolatileDataMember] public bool IsDisableContact;
        [VolatileDataMember] public bool IsDisableLift;
        [VolatileDataMember] public bool IsDisableSlide;
        [VolatileDataMember] public bool IsDisableStep;

        /// <summary>
        /// 音を完全に出さないようにする
        /// </summary>
        public bool isForceSilent { get; set; }

        private ICharacterStatus CharaStatus;
        /// <summary>
        /// Index of the slide range the foot is currently in, or -1 when there is none; kept so
        /// that a range sounds only once.
        /// </summary>
        private int CurrentLeftSlideIndex = -1;
        private int CurrentRightSlideIndex = -1;

        /// <summary>
        /// Flags from the previous lateUpdate, compared with the new ones to find edges.
        /// </summary>
        private bool IsLeftContact;
        private bool IsRightContact;
        private bool IsLeftStep;
        private bool IsRightStep;
        private bool IsLeftHandContact;
        private bool IsRightHandContact;

        /// <summary>
        /// Motion that the slide index belongs to; when a different motion has the highest weight,
        /// the search starts over.
        /// </summary>
        private string LeftSlideMotionName;
        private string RightSlideMotionName;
        private TinyTimer WetTimer = new TinyTimer();

        /// <summary>
        /// MotionAppendDataUtil.getFootStatus()で使う一時配列
        /// </summary>
        private AppendDataArrayInfo TempFootStatusArray = new AppendDataArrayInfo();
        /// <summary>
        /// Reused every frame instead of being created for each query or raycast.
        /// </summary>
        private AppendDataArrayInfo TempFootSlideArray = new AppendDataArrayInfo();
        private MotionInfo TempMotionInfo = new MotionInfo();
        private CollisionSystem.HitResult TempHitResult = new CollisionSystem.HitResult();
        /// <summary>
        /// Material of a Wwise material zone reported by onContact or onOverlapping; when set, it
        /// overrides the raycast material in callSE, and it is cleared at the end of each full
        /// lateUpdate pass, so a zone has to keep reporting to stay in effect.
        /// </summary>
        private uint? ZoneMaterialID = null;

        private Motion Motion;
        private EPVExpertFootLanding EMPVLanding;

        /// <summary>
        /// Row of SETriggerHash; doStart picks it from the object group, and for the player
        /// lateUpdate picks it again each frame from the run and crouch state.
        /// </summary>
        private enum SETriggerTargetEnum : int
        {
            Player,
            PlayerJog,
            PlayerCrouch,
            Enemy,
            Num
        }

        /// <summary>
        /// Column of SETriggerHash; the member order must match the column order of every row in
        /// that table.
        /// </summary>
        private enum SETriggerTypeEnum : int
        {
            LeftLegContact,
            RightLegContact,
            LeftLegSlide,
            RightLegSlide,
            LeftLegStep,
            RightLegStep,
            LeftHandContact,
            RightHandContact,
            Num
        }

        /// <summary>
        /// Stays Player, the first member, when the object is in neither the Player nor the Enemy
        /// group.
        /// </summary>
        private SETriggerTargetEnum SETarget;

        //水の特殊処理
        public enum WwiseSpecialMaterialID : int
        {
            /// <summary>
            /// Runs from dry to fully in water; after leaving the water, lateUpdate steps down from
            /// Water through SoakingWet and LittleWet to None.
            /// </summary>
            None,
            LittleWet,
            SoakingWet,
            Water
        }

        private WwiseContainerApp WwiseContainer;
        /// <summary>
        /// True only for the Player group; enables the per-frame choice between the three player
        /// rows.
        /// </summary>
        private bool IsPlayer;

        /// <summary>
        /// Filter for the normal ground ray; the water-area filter is tried only after that ray
        /// misses inside a water area.
        /// </summary>
        private FilterInfo CheckFilter;
        private FilterInfo CheckFilterForWaterArea;

        /// <summary>
        /// Extra-data ID passed to getAppendDataArrayByID when slide ranges are read.
        /// </summary>
        private static readonly uint ExtraDataId = 0;

        /// <summary>
        /// Hashed property names under which each motion stores its left and right slide ranges.
        /// </summary>
        private static readonly uint PropNameLeftFootSlideList = str.makeHash("LeftFootSlideList");
        private static readonly uint PropNameRightFootSlideList = str.makeHash("RightFootSlideList");

        //接地判定を探す際のレイキャストの情報
        //足の中心部から、少し高い位置にレイを撃つために RayOffsetHeight で高さを取る
        private static readonly float RayOffsetHeight = 0.15f;

        //足の先を基準点にして RayLength 先までレイを飛ばして地面に接地しているかどうか調べる
        private static readonly float RayLength = 1.0f; // 1m 

        //[対象, 種類] ごとのWwiseトリガー
        private static readonly uint[,] SETriggerHash = new uint[(int)SETriggerTargetEnum.Num, (int)SETriggerTypeEnum.Num]
        {
            {
                str.makeHash("SND_AUTO_PL_MTF_FS_L_NORMAL"),
                str.makeHash("SND_AUTO_PL_MTF_FS_R_NORMAL"),
                str.makeHash("SND_AUTO_PL_MTF_FS_L_SLIDE"),
                str.makeHash("SND_AUTO_PL_MTF_FS_R_SLIDE"),
                str.makeHash("SND_AUTO_PL_MTF_FS_L_STEP"),
                str.makeHash("SND_AUTO_PL_MTF_FS_R_STEP"),
                0,
                0
            },
            {
                str.makeHash("SND_AUTO_PL_MTF_FS_L_RUN"),
                str.makeHash("SND_AUTO_PL_MTF_FS_R_RUN"),
                str.makeHash("SND_AUTO_PL_MTF_FS_L_SLIDE"),
                str.makeHash("SND_AUTO_PL_MTF_FS_R_SLIDE"),
                str.makeHash("SND_AUTO_PL_MTF_FS_L_STEP"),
                str.makeHash("SND_AUTO_PL_MTF_FS_R_STEP"),
                0,
                0
            },
            {
                str.makeHash("SND_AUTO_PL_MTF_FS_L_CROUCH"),
                str.makeHash("SND_AUTO_PL_MTF_FS_R_CROUCH"),
                str.makeHash("SND_AUTO_PL_MTF_FS_L_SLIDE"),
                str.makeHash("SND_AUTO_PL_MTF_FS_R_SLIDE"),
                str.makeHash("SND_AUTO_PL_MTF_FS_L_STEP"),
                str.makeHash("SND_AUTO_PL_MTF_FS_R_STEP"),
                0,
                0
            },
            {
                str.makeHash("SND_AUTO_EM_MTF_FS_L_NORMAL"),
                str.makeHash("SND_AUTO_EM_MTF_FS_R_NORMAL"),
                str.makeHash("SND_AUTO_EM_MTF_FS_L_SLIDE"),
                str.makeHash("SND_AUTO_EM_MTF_FS_R_SLIDE"),
                str.makeHash("SND_AUTO_EM_MTF_FS_L_STEP"),
                str.makeHash("SND_AUTO_EM_MTF_FS_R_STEP"),
                str.makeHash("SND_AUTO_EM_MTF_FS_L_HAND_NORMAL"),
                str.makeHash("SND_AUTO_EM_MTF_FS_R_HAND_NORMAL")
            }
        };

        /// <summary>
        /// Motion layer whose highest-weight node supplies the contact flags and slide frames; 0
        /// when no character status was found.
        /// </summary>
        private int baseLayer
        {
            get
            {
                if (CharaStatus == null)
                {
                    return 0;
                }
                else
                {
                    return CharaStatus.baseLayer;
                }
            }
        }

        #region コリジョンイベント

        //接触
        public void onContact(CollisionInfo collisionInfo)
        {
            // Only colliders that carry a Wwise material zone are recorded; any other collider
            // leaves ZoneMaterialID as it is.
            WwiseUserDataMaterial wwiseUserDataMaterial = collisionInfo.CollidableB.UserData as WwiseUserDataMaterial;
            if (wwiseUserDataMaterial != null)
            {
                ZoneMaterialID = wwiseUserDataMaterial.Material.MaterialId;
            }
        }

        //重なった
        public void onOverlapping(CollisionInfo collisionInfo)
        {
            // Repeats the onContact handling, so the zone material is also recorded while the
            // colliders remain overlapped.
            WwiseUserDataMaterial wwiseUserDataMaterial = collisionInfo.CollidableB.UserData as WwiseUserDataMaterial;
            if (wwiseUserDataMaterial != null)
            {
                ZoneMaterialID = wwiseUserDataMaterial.Material.MaterialId;
            }
        }

        //離れた
        public void onSeparate(CollisionInfo collisionInfo)
        {
        }

        #endregion コリジョンイベント

        protected override void doAwake()
        {
            // Any of these lookups can come back null: lateUpdate stops when Motion is missing,
            // callSE stops when WwiseContainer is missing, and most status-dependent steps test
            // CharaStatus first.
            base.doAwake();
            WwiseContainer = this.GameObject.getComponent<WwiseContainerApp>();
            Motion = this.GameObject.getComponent<Motion>();
            CharaStatus = Util.getCharacterStatus<ICharacterStatus>(this.GameObject);
        }

        protected override void doStart()
        {
            base.doStart();

            CheckFilter = app.Collision.CollisionSystem.Filter.EffectCheckDefault;
            CheckFilterForWaterArea = app.Collision.CollisionSystem.Filter.TerrainCheckDefault;

            // The object group decides the sound row: Player also sets IsPlayer, Enemy uses the
            // enemy row, and any other group keeps the default Player row without the per-frame
            // player switching.
            ObjectLabel objectLabel = this.GameObject.getComponent<ObjectLabel>();
            if (objectLabel != null)
            {
                ObjectID objectID = objectLabel.objectID;
                if (objectID != null)
                {
                    if (objectID.group == Group.Player)
                    {
                        SETarget = SETriggerTargetEnum.Player;
                        IsPlayer = true;
                    }
                    else if (objectID.group == Group.Enemy)
                    {
                        SETarget = SETriggerTargetEnum.Enemy;
                    }
                }
            }

            // Optional; without it, feet still trigger sounds but no landing effect plays.
            EMPVLanding = this.GameObject.getComponent<EPVExpertFootLanding>();
        }

        public override void lateUpdate()
        {
            if (this.Motion == null)
            {
                return;
            }

            // clear resets every tracked flag, so once sound is allowed again, a foot that is
            // already down counts as a new contact and sounds on the first frame.
            if (isForceSilent)
            {
                clear();
                return;
            }

            // A dead character is silenced the same way.
            if (CharaStatus != null)
            {
                if (CharaStatus.IsDead)
                {
                    clear();
                    return;
                }
            }

            //水エリア内
            if (CharaStatus != null && CharaStatus.isInWaterArea)
            {
                SpecialMaterialID = WwiseSpecialMaterialID.Water;
            }
            else
            {
                // Example with both durations at 3 s: leaving water sets SoakingWet and starts the
                // timer; when it reports done, LittleWet starts a second 3 s timer; when that one
                // reports done, the state returns to None. Any other value drops straight to None.
                switch (SpecialMaterialID)
                {
                    case WwiseSpecialMaterialID.Water:
                        WetTimer.set(SoakingWetSec, false, TinyTimer.Mode.Up);
                        SpecialMaterialID = WwiseSpecialMaterialID.SoakingWet;
                        break;
                    case WwiseSpecialMaterialID.SoakingWet:
                        if (WetTimer.checkUpdate(false))
                        {
                            WetTimer.set(LittleWetSec, false, TinyTimer.Mode.Up);
                            SpecialMaterialID = WwiseSpecialMaterialID.LittleWet;
                        }
                        break;
                    case WwiseSpecialMaterialID.LittleWet:
                        if (WetTimer.checkUpdate(false))
                        {
                            SpecialMaterialID = WwiseSpecialMaterialID.None;
                        }
                        break;
                    default:
                        SpecialMaterialID = WwiseSpecialMaterialID.None;
                        break;
                }
            }

            //水深
            if (CharaStatus != null)
            {
                if (CharaStatus.isInWaterArea)
                {
                    // The depth is the highest water height reached minus the object's Y, clamped
                    // at zero; a surface at 2.5 with Y at 2.0 gives 0.5, which is stored as 50.
                    float newWaterDepth = CharaStatus.maxEnterWaterAreaHeight - this.GameObject.Transform.Position.y;
                    newWaterDepth = Math.Max(0, newWaterDepth);
                    //cm単位
                    newWaterDepth = newWaterDepth * 100.0f;

                    WaterDepth = newWaterDepth;
                }
                else
                {
                    WaterDepth = 0;
                }
            }

            // Running takes priority over crouching; the row is picked again every frame because
            // either state can change at any time.
            if (IsPlayer)
            {
                if (CharaStatus.IsMoveRun)
                {
                    SETarget = SETriggerTargetEnum.PlayerJog;
                }
                else if (CharaStatus.isCrouch)
                {
                    SETarget = SETriggerTargetEnum.PlayerCrouch;
                }
                else
                {
                    SETarget = SETriggerTargetEnum.Player;
                }
            }

            //接地情報
            MotionExtraData.ContactStatus? contactStatus = MotionAppendDataUtil.getFootStatus(Motion, baseLayer, TempMotionInfo, TempFootStatusArray);
            if (contactStatus == null)
            {
                return;
            }
            MotionExtraData.ContactStatus footStatus = (MotionExtraData.ContactStatus)contactStatus;

            {
                bool oldLeftContact = IsLeftContact;
                bool oldRightContact = IsRightContact;
                bool oldLeftHandContact = IsLeftHandContact;
                bool oldRightHandContact = IsRightHandContact;
                // Each flag is tested against its own bit, so several limbs can be in contact at
                // the same time.
                IsLeftContact = (footStatus & MotionExtraData.ContactStatus.LeftLegContact) == MotionExtraData.ContactStatus.LeftLegContact;
                IsRightContact = (footStatus & MotionExtraData.ContactStatus.RightLegContact) == MotionExtraData.ContactStatus.RightLegContact;
                IsLeftHandContact = (footStatus & MotionExtraData.ContactStatus.LeftHandContact) == MotionExtraData.ContactStatus.LeftHandContact;
                IsRightHandContact = (footStatus & MotionExtraData.ContactStatus.RightHandContact) == MotionExtraData.ContactStatus.RightHandContact;
                // An edge from false to true is a new contact and one from true to false is a
                // lift; a flag held true over many frames sounds only once. Hands have no lift
                // edge.
                bool updateLeftContact = (IsLeftContact && !oldLeftContact);
                bool updateRightContact = (IsRightContact && !oldRightContact);
                bool updatelLeftHandContact = (IsLeftHandContact && !oldLeftHandContact);
                bool updatelRightHandContact = (IsRightHandContact && !oldRightHandContact);
                bool updateLeftLift = (IsLeftContact == false && oldLeftContact);
                bool updateRightLift = (IsRightContact == false && oldRightContact);

                //足音/手音
                if (IsDisableContact == false)
                {
                    if (updateLeftContact) { callFootEffect(true, true); }
                    if (updateRightContact) { callFootEffect(false, true); }
                    if (updatelLeftHandContact) { callHandEffect(true); }
                    if (updatelRightHandContact) { callHandEffect(false); }
                }

                //足離れた音/離れた音
                if (IsDisableLift == false)
                {
                    if (updateLeftLift) { callFootEffect(true, false); }
                    if (updateRightLift) { callFootEffect(false, false); }
                }
            }
            {
                // Steps react only to the rising edge, and a failed ray skips the sound.
                bool oldLeftStep = IsLeftStep;
                bool oldRightStep = IsRightStep;
                IsLeftStep = (footStatus & MotionExtraData.ContactStatus.LeftLegStep) == MotionExtraData.ContactStatus.LeftLegStep;
                IsRightStep = (footStatus & MotionExtraData.ContactStatus.RightLegStep) == MotionExtraData.ContactStatus.RightLegStep;
                bool updateLeftStep = (IsLeftStep && !oldLeftStep);
                bool updateRightStep = (IsRightStep && !oldRightStep);
                if (IsDisableStep == false)
                {
                    if (updateLeftStep)
                    {
                        vec3 pos = vec3.Zero;
                        vec3 normal = vec3.Zero;
                        uint materialID = 0;
                        if (calcCallPosition(true, true, ref pos, ref normal, ref materialID))
                        {
                            this.callSE(SETriggerTypeEnum.LeftLegStep, pos, materialID);
                        }
                        else
                        {
                            errorCalcCallPosition("LeftLegStep");
                        }
                    }

                    if (updateRightStep)
                    {
                        vec3 pos = vec3.Zero;
                        vec3 normal = vec3.Zero;
                        uint materialID = 0;
                        if (calcCallPosition(false, true, ref pos, ref normal, ref materialID))
                        {
                            this.callSE(SETriggerTypeEnum.RightLegStep, pos, materialID);
                        }
                        else
                        {
                            errorCalcCallPosition("RightLegStep");
                        }
                    }
                }
            }
            {
                // The untrimmed frame of the base layer's highest-weight node is compared with the
                // slide ranges; if it cannot be read, both slide checks are skipped for this
                // frame.
                MotionNodeCtrl node = Motion.getHighestWeightMotionNode(baseLayer);
                float? frame = node.getMotionFrameBeforeTrimming(TempMotionInfo);
                if (frame == null)
                {
                    debug.errorLine("ノードのフレーム数が正しく取得できませんでした");
                }
                else
                {
                    // Left and right keep separate index and motion-name state, which is passed by
                    // reference and updated in place.
                    this.callFootSlideEffect(node, (int)frame, true, PropNameLeftFootSlideList, SETriggerTypeEnum.LeftLegSlide, ref CurrentLeftSlideIndex, ref LeftSlideMotionName);
                    this.callFootSlideEffect(node, (int)frame, false, PropNameRightFootSlideList, SETriggerTypeEnum.RightLegSlide, ref CurrentRightSlideIndex, ref RightSlideMotionName);
                }
            }

            // The zone material applies only to sounds fired in this pass; the collision callbacks
            // must set it again for the next one.
            ZoneMaterialID = null;
        }

        //足の音
        private void callFootEffect(bool isLeft, bool isContact)
        {
            vec3 pos = vec3.Zero;
            vec3 normal = vec3.Zero;
            uint materialID = 0;
            // Feet cast their ray from the foot joint; when no ground is found, neither the sound
            // nor the landing effect plays.
            if (calcCallPosition(isLeft, true, ref pos, ref normal, ref materialID) == false)
            {
                string typeName = "LeftLeg";
                if (isLeft == false)
                {
                    typeName = "RightLeg";
                }
                if (isContact)
                {
                    typeName = typeName + "Contact";
                }
                else
                {
                    typeName = typeName + "Lift";
                }

                errorCalcCallPosition(typeName);
                return;
            }

            // A contact fires the Wwise trigger and a Contact landing effect; a lift fires no
            // trigger and only passes Lift to the landing effect.
            var FootStepType = EPVExpertFootLandingData.FootStepType.Contact;
            if (isContact)
            {
                if (isLeft)
                {
                    this.callSE(SETriggerTypeEnum.LeftLegContact, pos, materialID);
                }
                else
                {
                    this.callSE(SETriggerTypeEnum.RightLegContact, pos, materialID);
                }
            }
            else
            {
                FootStepType = EPVExpertFootLandingData.FootStepType.Lift;
            }

            // The landing effect receives the object's backward direction, the negated Z axis.
            vec3 direction = -GameObject.Transform.AxisZ;
            if (EMPVLanding != null)
            {
                EMPVLanding.play(FootStepType, pos, normal, direction, 1.0f, materialID);
            }
        }

        //手の音
        //触れた時しか来ないので離れた時の判定(Lift)はない
        private void callHandEffect(bool isLeft)
        {
            // Uses the hand joints and fires only the Wwise trigger, with no landing effect.
            vec3 pos = vec3.Zero;
            vec3 normal = vec3.Zero;
            uint materialID = 0;
            if (calcCallPosition(isLeft, false, ref pos, ref normal, ref materialID) == false)
            {
                string typeName = "LeftHand";
                if (isLeft == false)
                {
                    typeName = "RightHand";
                }
                typeName = typeName + "Contact";

                errorCalcCallPosition(typeName);
                return;
            }
            if (isLeft)
            {
                this.callSE(SETriggerTypeEnum.LeftHandContact, pos, materialID);
            }
            else
            {
                this.callSE(SETriggerTypeEnum.RightHandContact, pos, materialID);
            }
        }

        private bool calcCallPosition(bool isLeft, bool isLeg, ref vec3 pos, ref vec3 normal, ref uint materialID)
        {
            // Side and limb together pick one of four joints; a missing joint fails the whole
            // placement.
            Joint joint = null;
            if (isLeft)
            {
                if (isLeg)
                {
                    joint = this.GameObject.Transform.getJointByHash(HumanJoint.Hash.L_Foot);
                }
                else
                {
                    joint = this.GameObject.Transform.getJointByHash(HumanJoint.Hash.L_Hand);
                }
            }
            else
            {
                if (isLeg)
                {
                    joint = this.GameObject.Transform.getJointByHash(HumanJoint.Hash.R_Foot);
                }
                else
                {
                    joint = this.GameObject.Transform.getJointByHash(HumanJoint.Hash.R_Hand);
                }
            }

            if (joint == null)
            {
                return false;
            }


            // The ray follows the object's own up axis rather than world up, so it stays aligned
            // when the object is tilted.
            vec3 rayDirection = this.GameObject.Transform.AxisY;

            // The ray starts 0.15 above the joint and runs 1.0 downward, so it covers the span
            // from 0.15 above to 0.85 below the joint.
            vec3 rayStart = joint.Position;
            rayStart += (rayDirection * RayOffsetHeight);

            if (CollisionSystem.Instance.castRay(
                    rayStart
                    , -rayDirection
                    , RayLength
                    , ref TempHitResult
                    , CheckFilter
                    , false))
            {
                pos = TempHitResult.Position;
                normal = TempHitResult.Normal;
                materialID = TempHitResult.MaterialId;
                return true;
            }
            else if (CharaStatus != null && CharaStatus.isInWaterArea)
            {
                //水エリア下のレイ
                if (CollisionSystem.Instance.castRay(
                        rayStart
                        , -rayDirection
                        , RayLength
                        , ref TempHitResult
                        , CheckFilterForWaterArea
                        , false))
                {
                    // This fallback runs only inside a water area, after the first ray has missed,
                    // and uses the terrain filter instead.
                    pos = TempHitResult.Position;
                    normal = TempHitResult.Normal;
                    //水にぶつかったかどうかを調べたいので0で返す
                    materialID = 0;
                    return true;
                }
            }
            // On failure, pos, normal and materialID keep the values the caller passed in.
            return false;
        }

        private void callSE(SETriggerTypeEnum type, vec3 pos, uint materialID)
        {
            // Without a Wwise container, nothing is written and nothing sounds, not even
            // MaterialID.
            if (WwiseContainer == null)
            {
                return;
            }

            // A zone material from the collision callbacks takes precedence over the ray's
            // material; either one is written into the MaterialID property before the trigger.
            if (ZoneMaterialID != null)
            {
                this.MaterialID = (uint)ZoneMaterialID;
            }
            else
            {
                this.MaterialID = materialID;
            }
            // The row is the current target and the column is the event type; in the three player
            // rows, the two hand columns hold 0.
            uint wwiseId = SETriggerHash[(int)SETarget, (int)type];
            WwiseContainer.trigger(this.GameObject, wwiseId, this.GameObject);
        }

        private void callFootSlideEffect(MotionNodeCtrl node, int frame, bool isLeft, uint propName, SETriggerTypeEnum trigger, ref int currentIndex, ref string motionName)
        {
            // Reads this motion's slide ranges; a missing or empty list resets the tracking so
            // that the next motion starts fresh.
            TempFootSlideArray.Clear();
            bool result = node.getAppendDataArrayByID(ExtraDataId, propName, TempFootSlideArray);
            if (result == false)
            {
                motionName = null;
                currentIndex = -1;
                return;
            }

            if (TempFootSlideArray.Count == 0)
            {
                motionName = null;
                currentIndex = -1;
                return;
            }
            bool changeInfoAll = false;

            // A motion change discards the old index, because it pointed into the previous
            // motion's list.
            if (motionName != node.MotionName)
            {
                motionName = node.MotionName;
                currentIndex = -1;
                changeInfoAll = true;
            }

            // Example with ranges [10, 20] and [40, 55]: frame 12 finds range 0 and sounds; frames
            // 13 to 20 keep index 0 and stay silent; at frame 21 the range is left, the state
            // resets, and every frame searches again until frame 40 picks range 1 and sounds.
            if (currentIndex >= 0)
            {
                int start 
                    , end;
                float maxSpeed;
                getFootSlideInfo(TempFootSlideArray, (uint)currentIndex, out start, out end, out maxSpeed);
                if (frame < start || end < frame)
                {
                    motionName = null;
                    currentIndex = -1;
                    changeInfoAll = true;
                }
            }
            else
            {
                changeInfoAll = true;
            }

            // The first range that contains the frame wins; its index is stored before any sound
            // is attempted, so a muted slide or a failed ray still marks the range as used, and it
            // will not sound later within the same range.
            if (changeInfoAll)
            {
                for (int i = 0; i < TempFootSlideArray.Count; i++)
                {
                    int start
                        , end;
                    float maxSpeed;
                    getFootSlideInfo(TempFootSlideArray, (uint)i, out start, out end, out maxSpeed);
                    if (start <= frame && frame <= end)
                    {
                        currentIndex = i;
                        if (IsDisableSlide)
                        {
                            break;
                        }

                        vec3 pos = vec3.Zero;
                        vec3 normal = vec3.Zero;
                        uint materialID = 0;
                        if (calcCallPosition(isLeft, true, ref pos, ref normal, ref materialID) == false)
                        {
                            string typeName = "LeftLeg";
                            if (isLeft == false)
                            {
                                typeName = "RightLeg";
                            }
                            typeName = typeName + "Slide";
                            errorCalcCallPosition(typeName);
                            return;
                        }

                        this.callSE(trigger, pos, materialID);
                        break;
                    }
                }
            }

        }

        private void getFootSlideInfo(AppendDataArrayInfo array, uint index, out int start, out int end, out float maxSpeed)
        {
            // Each 64-bit entry packs the end frame in bits 0 to 14, the start frame in bits 15 to
            // 28, and the speed in hundredths from bit 30 upward; for example, start 20, end 45
            // and speed 500 give maxSpeed 5.0.
            ulong data = array.getU64(index);
            end = (int)(data & 32767);    //15bit
            start = (int)((data >> 15) & 16383);    //14bit
            long speed = (long)(data >> 30);  //34bit
            maxSpeed = speed / 100f;      //10^-2 = 0.01の精度
        }

        private void clear()
        {
            // Returns to a dry state with no tracked contacts, steps or slides, and also drops the
            // wet fade and any zone material.
            MaterialID = 0;
            SpecialMaterialID = WwiseSpecialMaterialID.None;
            IsLeftContact = false;
            IsRightContact = false;
            IsLeftStep = false;
            IsRightStep = false;
            IsLeftHandContact = false;
            IsRightHandContact = false;
            CurrentLeftSlideIndex = -1;
            CurrentRightSlideIndex = -1;
            LeftSlideMotionName = null;
            RightSlideMotionName = null;
            WetTimer.clear();
            ZoneMaterialID = null;
        }

        private void errorCalcCallPosition(string typeName)
        {
            
        }
    }
}
