/*
 * Em2000ActionController extends EnemyActionController to drive one enemy's actions. At awake it
 * caches its sibling components and registers the enemy's command action types. Each update it
 * drives head and eye look-at, the press collider offset and the wall raycasts. Each late update
 * it retries pending death requests, steers the FBIK attack target, reads cancel rates from
 * sequence tracks and blends in the effect height adjustment. Damage, resist and death hooks pick
 * chapter-specific actions from the current think state, and the nested ActionDebug applies
 * editor-tuned overrides and later restores the original values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.attribute;
using via.hid;
using via.motion;
using via.physics;
using via.render;
using app.SequenceTrackObject;
using app.AI;
using app.Em2000.Action;
using app.Command;
using app.Collision;

namespace app.Em2000
{
    /// <summary>
    /// Em2000Action.??????
    /// </summary>
    [MenuCategory("Behavior/Enemy/Em2000/")]
    public class Em2000ActionController : EnemyActionController
    {
        /// <summary>
        /// Debug settings exposed through the actionDebug property; doStart passes this
        /// controller's GameObject to its setup, and its process method applies or restores the
        /// overrides whenever it is called.
        /// </summary>
        [DataMember]ActionDebug ActionDebugParam = new ActionDebug();

        /// <summary>
        /// Editor-serialized debug block. When process runs with IsDebugEnable set, it saves the
        /// real motion speed and root scales once, then pushes the slider values, the right-hand
        /// weapon and the look-at choices. When IsDebugEnable is cleared, it writes the saved
        /// values back once. The private IsSwitchEnable field records which of the two states was
        /// last applied, so each switch happens only on the edge.
        /// </summary>
        [Serializable]
        public class ActionDebug
        {
            /// <summary>
            /// ??????????????????
            /// </summary>
            [DataMember, Description("デバッグ有効")]bool IsDebugEnable;

            /// <summary>
            /// ???????????????????????????????????
            /// </summary>
            [DataMember, Description("プログラムでの回転を無効させるか")]public bool IsDisableProgramRotation;

            /// <summary>
            /// ??????????????????ID
            /// </summary>
            [DataMember, Description("右手装備中の武器ID")]WeaponID EquipWeaponIdRight;
               
            /// <summary>
            /// ???????????????????????
            /// </summary>
            [DataMember, Description("自動アクションを有効するか")] public bool IsEnableAutoAction;

            /// <summary>
            /// Read by process only while debugging is enabled: true makes the look-at controller
            /// aim at the player's head joint, and false clears the look-at target.
            /// </summary>
            [DataMember, Description("自動プレイヤーに注視する")] public bool IsEnableLookAtPlayer;

            /// <summary>
            /// Eye-only counterpart of the flag above, applied in process by setLookAtTargetEyeOnly
            /// or clearTargetEyeOnly. It is independent of head look-at, so both can be on at once.
            /// </summary>
            [DataMember, Description("自動プレイヤーに注視する")] public bool IsEnableEyeLookAtPlayer;


            /// <summary>
            /// ?????????????
            /// </summary>
            [SliderAttribute(0, 5), DataMember, Description("速度の倍率")]float MotionPlaySpeed = 1.0f;

            /// <summary>
            /// ???????????????
            /// </summary>
            [SliderAttribute(0, 5), DataMember, Description("ルート移動の倍率")]float RootTransScale = 1.0f;

            /// <summary>
            /// ????????????
            /// </summary>
            [SliderAttribute(0, 5), DataMember, Description("ルート回転の倍率")]float RootRotationScale = 1.0f;


            /// <summary>
            /// ????????????????????????
            /// </summary>
            [DataMember, Description("自動アクションの向き角度オフセット")]public float AutoActionTargetAngleOffset = 45;

            /// <summary>
            /// ??????????????????
            /// </summary>
            [DataMember, Description("自動アクション命令")]public ActionNo AutoAction = ActionNo.Chapter1Battle4WalkStrafe;

            /// <summary>
            /// ??????????????????????0=-1??
            /// </summary>
            [DataMember, Description("自動アクションタイプ（デフォルト=-1）")]public int AutoActionType = -1;

            /// <summary>
            /// ?????????????
            /// </summary>
            [DataMember, Description("スティックアクション")]public ActionNo StickAction = ActionNo.Chapter1Battle4WalkStrafe;

            /// <summary>
            /// ???????????????????0=-1??
            /// </summary>
            [DataMember, Description("スティックアクションタイプ（デフォルト=-1）")]public int StickActionType = -1;


            /// <summary>
            /// ?????????????
            /// </summary>
            [DataMember, Description("スティック押すアクション")]public ActionNo StickPushAction = ActionNo.Chapter1Battle4Run;

            /// <summary>
            /// ???????????????????0=-1??
            /// </summary>
            [DataMember, Description("スティックアクションタイプ（デフォルト=-1）")]public int StickPushActionType= -1;


            /// <summary>
            /// L????????
            /// </summary>
            [DataMember, Description("Lトリガーアクション")]public ActionNo LTriggerAction = ActionNo.Chapter1Battle4SlashAttack;

            /// <summary>
            /// L???????????????0=-1??
            /// </summary>
            [DataMember, Description("Lトリガーアクションタイプ（デフォルト=-1）")]public int LTriggerActionType = -1;

            /// <summary>
            /// R????????
            /// </summary>
            [DataMember, Description("Rトリガーアクション")]public ActionNo RTriggerAction = ActionNo.Chapter1Battle4SlashAttack;

            /// <summary>
            /// R???????????????0=-1??
            /// </summary>
            [DataMember, Description("Rトリガーアクションタイプ（デフォルト=-1）")]public int RTriggerActionType = -1;


            /// <summary>
            /// ???
            /// </summary>
            GameObject Owner;

            /// <summary>
            /// Owner components are cached by setup. process dereferences them with no null checks,
            /// so setup must run before the first process call.
            /// </summary>
            Motion Motion;

            MovementController MovementController;

            EquipManager EquipManager;

            Em2000LookAtController LookAtController;

            /// <summary>
            /// ???????????????
            /// </summary>
            bool IsSwitchEnable;

            /// <summary>
            /// ???????????????????
            /// </summary>
            float OriginalMotionPlaySpeed = 1.0f;

            /// <summary>
            /// ?????????????????
            /// </summary>
            float OriginalRootTransScale = 1.0f;

            /// <summary>
            /// ?????????????????
            /// </summary>
            float OriginalRootRootRotationScale = 1.0f;


            /// <summary>
            /// ?????
            /// </summary>
            public void setup(GameObject owner)
            {
                // Every lookup goes through the given owner, so passing a different GameObject
                // retargets all cached components at once.
                Owner = owner;
                Motion = Owner.getComponent<Motion>();
                MovementController = Owner.getComponent<MovementController>();
                EquipManager = Owner.getComponent<EquipManager>();
                LookAtController = Owner.getComponent<Em2000LookAtController>();
                // Clearing the switch state means the next process call with debugging enabled is
                // treated as a fresh switch-on and captures the current values as the originals.
                IsSwitchEnable = false;
            }

            /// <summary>
            /// ???s
            /// </summary>
            public void process()
            {
                // While debug is enabled, the slider values, the weapon and the look-at choices
                // are written again on every call, so editor changes take effect immediately.
                if (IsDebugEnable)
                {
                    // The originals are captured only on the first enabled call. Without this
                    // check, later calls would copy the debug values over the saved originals.
                    // Example: PlaySpeed is 1.0 and the slider is 2.0. The first call saves 1.0
                    // and sets 2.0, later calls keep setting 2.0, and disabling debugging writes
                    // 1.0 back.
                    if (IsDebugEnable != IsSwitchEnable)
                    {
                        // The three originals are taken from the live components, not from the
                        // serialized defaults, so any value that another system set earlier is the
                        // one that comes back.
                        OriginalMotionPlaySpeed = Motion.PlaySpeed;
                        OriginalRootTransScale = MovementController.RootTransScale;
                        OriginalRootRootRotationScale = MovementController.RootRotationScale;
                        IsSwitchEnable = true;
                    }

                    Motion.PlaySpeed = MotionPlaySpeed;
                    MovementController.RootTransScale = RootTransScale;
                    MovementController.RootRotationScale = RootRotationScale;

                    // equipWeapon is called on every enabled process call with the serialized
                    // weapon ID, not only on the switch-on frame.
                    EquipManager.equipWeapon(EquipWeaponIdRight, CharacterDefine.Hand.Right);

                    if (IsEnableLookAtPlayer)
                    {
                        // The target is whatever GameManager.getPlayer returns, aimed at its head
                        // joint hash; the -1f argument is passed through unchanged.
                        LookAtController.setLookAtTarget(GameManager.getPlayer(), HumanJoint.Hash.Head, -1f);
                    }
                    else
                    {
                        // Clearing here also removes any look-at target set by other code, because
                        // the debug flag owns head look-at while debugging is enabled.
                        LookAtController.clearTarget();
                    }

                    // ???????????????????????????
                    if (IsEnableEyeLookAtPlayer)
                    {
                        LookAtController.setLookAtTargetEyeOnly(GameManager.getPlayer(), HumanJoint.Hash.Head);
                    }
                    else
                    {
                        LookAtController.clearTargetEyeOnly();
                    }
                }
                else
                {
                    // ??????????????
                    if (IsDebugEnable != IsSwitchEnable)
                    {
                        // The restore runs only once, on the first call after debugging is turned
                        // off, and then IsSwitchEnable is cleared so later disabled calls leave
                        // the components alone.
                        Motion.PlaySpeed = OriginalMotionPlaySpeed;
                        MovementController.RootTransScale = OriginalRootTransScale;
                        MovementController.RootRotationScale = OriginalRootRootRotationScale;
                        IsSwitchEnable = false;
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to true. While it is true, updateFBIKAttack returns before writing any target
        /// position, so FBIK guidance stays inactive unless this is cleared in the editor.
        /// </summary>
        [DataMember, Description("攻撃上下調整を停止する")]bool IsDebugNoGuideAttack = true;

        #region ????

        /// <summary>
        /// ?????????????
        /// </summary>
        public float moveSpeed
        {
            get
            {
                // Plain accessor over the private MoveSpeed field; nothing in this class reads the
                // value itself.
                return MoveSpeed;
            }
            set
            {
                MoveSpeed = value;
            }

        }

        public bool isIdle
        {
            get
            {
                // Idle is reported by asking the inherited command action container whether the
                // entry selected by 0 is active; the meaning of 0 is decided by the container.
                return MyCommandActionContainer.isActive(0);
            }
        }


        /// <summary>
        /// ??????????
        /// </summary>
        public bool isCrawling
        {
            get
            {
                // Plain read/write flag; the controller itself never changes it, so the states it
                // stands for are set by external callers.
                return IsCrawling;
            }

            set
            {
                IsCrawling = value;
            }
        }

        /// <summary>
        /// ???????????????
        /// </summary>
        public bool isDamageRun
        {
            get
            {
                // Set only by collectDamageInfo: true when the movement controller's ActualSpeed
                // was 1 or more at the moment of the last hit or death.
                return IsDamageRun;
            }

            private set
            {
                IsDamageRun = value;
            }
        }

        /// <summary>
        /// ??????????
        /// </summary>
        public bool isDamageFromRight
        {
            get
            {
                // Set by collectDamageInfo from checkDamageDirection on each recorded hit, so it
                // always describes the most recent damage.
                return IsDamageFromRight;
            }

            private set
            {
                IsDamageFromRight = value;
            }
        }

        /// <summary>
        /// ??????????????????????
        /// </summary>
        public bool isDamageToWalkFromRight
        {
            get
            {
                // Unlike isDamageFromRight, this flag has a public setter and is never written by
                // the damage path in this class.
                return IsDamageToWalkFromRight;
            }

            set
            {
                IsDamageToWalkFromRight = value;
            }
        }

        /// <summary>
        /// ???????????????????????
        /// </summary>
        public override bool isForbidDamageReaction
        {
            get
            {
                // When true, giveDamage returns before recording or forwarding the hit, so no
                // damage reaction or health change happens through this controller.
                return IsForbidDamageReaction;
            }

            set
            {
                IsForbidDamageReaction = value;
            }
        }

        /// <summary>
        /// ???????????
        /// </summary>
        public bool isEnableDie
        {
            get
            {
                // NPC mode vetoes death before any think-state rule is checked.
                if (MyStatus != null && MyStatus.isNpcMode == true)
                {
                    return false;
                }

                // Think-state rules take priority over the stored IsEnableDie flag, which is
                // returned only when MyThink is null or no listed state matches.
                if (MyThink != null)
                {
                    // In Chapter1Battle1 and Chapter1Battle3 (below) death is never allowed.
                    if (MyThink.thinkState.isState(ThinkState.Chapter1Battle1))
                    {
                        return false;
                    }

                    // Chapter1Battle2 and Chapter4Battle allow death only during a grapple that
                    // also has isGrappleEnableDie set. Example: IsGrapple true with
                    // isGrappleEnableDie false returns false.
                    if (MyThink.thinkState.isState(ThinkState.Chapter1Battle2)
                        || MyThink.thinkState.isState(ThinkState.Chapter4Battle))
                    {
                        if (MyStatus.IsGrapple == true && MyStatus.isGrappleEnableDie == true)
                        {
                            return true;
                        }

                        return false;
                    }

                    if (MyThink.thinkState.isState(ThinkState.Chapter1Battle3))
                    {
                        return false;
                    }

                    // Chapter1Battle4 allows death unless an external motion task is set, and this
                    // ignores the stored IsEnableDie flag entirely.
                    if (MyThink.thinkState.isState(ThinkState.Chapter1Battle4))
                    {
                        if (MyStatus.isSetMotionExternalTask == true)
                        {
                            return false;
                        }

                        return true;
                    }

                    if (MyThink.thinkState.isState(ThinkState.Chapter4_3Illusion))
                    {
                        return false;
                    }
                }

                return IsEnableDie;
            }

            set
            {
                // The setter only stores the fallback flag; the getter may still override it by
                // think state.
                IsEnableDie = value;
            }
        }

        /// <summary>
        /// ?????????????????
        /// </summary>
        public HitController.DamageInfo currentDamageInfo
        {
            get
            {
                // Returns the object most recently stored by collectDamageInfo, which starts as an
                // empty DamageInfo until the first hit.
                return CurrentDamageInfo;
            }
        }

        /// <summary>
        /// ???????????????????
        /// </summary>
        public bool isLastAttackToLeft
        {
            get
            {
                // Plain flag with a public setter; nothing in this class reads or writes it
                // internally.
                return IsLastAttackToLeft;
            }

            set
            {
                IsLastAttackToLeft = value;
            }
        }

        public bool isWoodChipRunAttack
        {
            get
            {
                // Plain flag; like the other attack-kind flags below, it is stored here for
                // external action code and is not interpreted by this class.
                return IsWoodChipRunAttack;
            }

            set
            {
                IsWoodChipRunAttack = value;
            }
        }

        /// <summary>
        /// ???????????????
        /// </summary>
        public bool isStabAttack
        {
            get
            {
                // Plain flag read and written by external callers; this class keeps no rule that
                // ties it to the slash flag.
                return IsStabAttack;
            }

            set
            {
                IsStabAttack = value;
            }
        }

        /// <summary>
        /// ????????????
        /// </summary>
        public bool isSlashAttack
        {
            get
            {
                // Independent of isStabAttack; both can be true at once because each setter stores
                // only its own field.
                return IsSlashAttack;
            }

            set
            {
                IsSlashAttack = value;
            }
        }

        /// <summary>
        /// ????????(?)
        /// </summary>
        public bool isChainsawRunAttack
        {
            get
            {
                // Plain flag; the controller does not reset it on damage, death or clear.
                return IsChainsawRunAttack;
            }

            set
            {
                IsChainsawRunAttack = value;
            }
        }

        /// <summary>
        /// ?Grapple??????
        /// </summary>
        public bool isAttackToGrapple
        {
            get
            {
                // Read-only outside: only startCheckAttackToGrapple and endCheckAttackToGrapple
                // change it.
                return IsAttackToGrapple;
            }
        }

        public bool isHitAttackToGrapple
        {
            get
            {
                // Cleared by both the start and the end of an attack-to-grapple check; in between,
                // external code reports hits through the setter.
                return IsHitAttackToGrapple;
            }

            set
            {
                IsHitAttackToGrapple = value;
            }
        }

        public bool isGuardAttackToGrapple
        {
            get
            {
                // Same lifetime as the hit flag: both are reset to false when a check starts and
                // when it ends.
                return IsGuardAttackToGrapple;
            }

            set
            {
                IsGuardAttackToGrapple = value;
            }
        }

        /// <summary>
        /// Attack-???????
        /// </summary>
        public bool isAttack
        {
            get
            {
                // Each null case counts as not attacking, so the property is usable before the
                // command controller has a current action.
                if (myCommandActionController == null)
                {
                    return false;
                }

                if (myCommandActionController.currentAction == null)
                {
                    return false;
                }

                // Only actions derived from Base carry a Category; any other action type is
                // treated as not attacking.
                Base currentAction = myCommandActionController.currentAction as Base;
                if (currentAction == null)
                {
                    return false;
                }

                // The action must be both active and in the Attack category; an attack that is
                // queued but not yet active does not count.
                if (currentAction.isActive == true && currentAction.Category == (int)app.Em2000.Action.Base.Category_t.Attack)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// ??
        /// </summary>
        public bool isEvading
        {
            get
            {
                return IsEvading;
            }

            private set
            {
                // The motion variable is written only on a real change, so setting the same value
                // again costs nothing and sends no redundant update to the motion graph.
                if (IsEvading != value)
                {
                    IsEvading = value;

                    if (myMotionManager != null)
                    {
                        // The flag is mirrored into the motion graph so that motion transitions
                        // can branch on the evading state.
                        myMotionManager.setBoolToMotionVariable(Em2000MotionHash.Param.Motion.bIsEvading, IsEvading);
                    }
                }
            }
        }

        /// <summary>
        /// ??????
        /// </summary>
        public bool isAutoLookAtTarget
        {
            get
            {
                return IsAutoLookAtTarget;
            }

            set
            {
                // On a change, head look-at is applied immediately through setLookAtTarget, and
                // updateLookAt then keeps reapplying it every frame while the flag stays true.
                if (IsAutoLookAtTarget != value)
                {
                    IsAutoLookAtTarget = value;
                    setLookAtTarget(IsAutoLookAtTarget);
                }
            }
        }

        /// <summary>
        /// ??????????
        /// </summary>
        public bool isAutoEyeLookAtTarget
        {
            get
            {
                return IsAutoEyeLookAtTarget;
            }

            set
            {
                if (IsAutoEyeLookAtTarget != value)
                {
                    // The setter only stores the flag; updateLookAt applies it to the eye look-at
                    // on its next run.
                    IsAutoEyeLookAtTarget = value;
                }
            }
        }

        /// <summary>
        /// ??
        /// </summary>
        public bool isLeftWall
        { 
            // Written by updateRayCast from the ray cast along the body's +X axis.
            get;
            private set;
        }

        /// <summary>
        /// ??
        /// </summary>
        public bool isRightWall
        { 
            // Written by updateRayCast from the ray cast along the body's -X axis.
            get;
            private set;
        }

        /// <summary>
        /// ??
        /// </summary>
        public bool isFowardWall
        {
            // Written by updateRayCast: the ray points toward the target when one exists,
            // otherwise along the body's forward axis.
            get;
            private set;
        }

        /// <summary>
        /// ???
        /// </summary>
        public bool isBackWall
        {
            // Written by updateRayCast: the ray points away from the target when one exists,
            // otherwise along the body's backward axis.
            get;
            private set;
        }

        /// <summary>
        /// ????????
        /// </summary>
        public bool isWallBetweenTarget
        { 
            // Updated only while a target is within 4 units; at larger distances it keeps its last
            // value.
            get; 
            private set;
        }

        /// <summary>
        /// ?????
        /// </summary>
        public bool isWallBetweenTargetLeft
        {
            // Side-offset line-of-sight check updated under the same 4-unit rule as
            // isWallBetweenTarget.
            get;
            private set;
        }

        /// <summary>
        /// ?????
        /// </summary>
        public bool isWallBetweenTargetRight
        {
            // Mirror of the left check, using the offset on the opposite side of both bodies.
            get;
            private set;
        }

        public bool checkWallBetweenTarget
        {
            get
            {
                // True when any of the three line-of-sight rays is blocked. Example: if only the
                // left offset ray hits, the result is still true.
                return isWallBetweenTarget
                    || isWallBetweenTargetLeft
                    || isWallBetweenTargetRight;
            }
        }

        /// <summary>
        /// ???????
        /// </summary>
        public bool isUpdateRayCast
        {
            // Set by requestRayCast and cleared by removeRayCast; updateRayCast does nothing while
            // it is false.
            get;
            private set;
        }

        /// <summary>
        /// ???????????????????
        /// </summary>
        public Joint damagedJoint
        {
            get
            {
                // Joint taken from DamageJointA of the last damage recorded by collectDamageInfo.
                return DamagedJoint;
            }
        }

        /// <summary>
        /// ??????
        /// </summary>
        public bool cancelToAttack
        {
            get
            {
                // The rate comes from the current sequence track and the random value from
                // generateActionCancelValue. Example: rate 0.6 with a draw of 0.55 allows the
                // cancel, and a draw of 0.7 does not. A rate of 0, which is the default every late
                // update when no track is set, always blocks it.
                return CancelToAttackRate > 0.0f && CancelToAttackRand <= CancelToAttackRate;
            }
        }

        /// <summary>
        /// ???????
        /// </summary>
        public bool cancelToMove
        {
            get
            {
                // Same rule as cancelToAttack with its own rate and its own random draw, so moving
                // and attacking can be allowed or blocked independently.
                return CancelToMoveRate > 0.0f && CancelToMoveRand <= CancelToMoveRate;
            }
        }



        /// <summary>
        /// ???????
        /// </summary>
        public ActionDebug actionDebug
        {
            get
            {
                // Returns the live instance, so changes made through it affect the object that
                // doStart passed to setup.
                return ActionDebugParam;
            }
        }

        public int timeLineStateNo
        {
            set
            {
                // The setter has no getter, and writes are silently dropped when the
                // TimeLineStateInfo component was not found at awake.
                if (TimeLineStateInfo == null)
                {
                    return;
                }

                TimeLineStateInfo.timeLineStateNo = value;
            }
        }

        public TimeLineKicker deadTimelineKicker
        {
            get
            {
                // Found at awake by searching child objects; it is null if no child has a
                // TimeLineKicker.
                return DeadTimelineKicker;
            }
        }

        #endregion

        #region ??

        /// <summary>
        /// ??GrapplePullAhead???
        /// </summary>
        public event System.Action<EnemyActionController.ResistResultSet> OnGrapplePullAheadHandler = delegate { };

        /// <summary>
        /// ??????????????
        /// </summary>
        public bool isEffectAdjustHeight
        {
            get
            {
                return IsEffectAdjustHeight;
            }
            // Turning the adjustment off resets the blend rate to 0, so the next time it is
            // enabled updateAdjustHeightWithEffect starts the height blend from zero again.
            set
            {
                IsEffectAdjustHeight = value;
                if (IsEffectAdjustHeight != true)
                {
                    EffectAdjustHeightRate = 0.0f;
                }
            }
        }

        public float ThrowTargetDeg
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Components cached in doAwake from the same GameObject; most are dereferenced later
        /// without null checks, so they must exist on this object.
        /// </summary>
        Motion Motion;

        Em2000Think MyThink;

        /// <summary>
        /// Obtained through Util.getCharacterStatus rather than getComponent, typed as the Em2000
        /// status interface.
        /// </summary>
        IEm2000Status MyStatus;

        Em2000DamageController MyDamageController;

        Em2000OverrideActionController MyOverrideActionController;

        Em2000Grapple MyGrapple;

        EquipManager EquipManager;

        MovementController MovementController;

        CommandRequester CommandRequester;

        SequenceController SequenceController;

        FBIKAttackController FBIKAttackController;

        Em2000LookAtController Em2000LookAtController;

        Em2000HitStopController HitStopController;

        /// <summary>
        /// May be null; only the timeLineStateNo setter guards against that.
        /// </summary>
        TimeLineStateInfo TimeLineStateInfo;

        TimeLineKicker DeadTimelineKicker;

        GameEventActionController MyGameEventActionController;

        float MoveSpeed;

        bool IsDamageRun;

        bool IsDamageFromRight;

        bool IsDamageToWalkFromRight;

        bool IsForbidDamageReaction;

        /// <summary>
        /// Set by giveDie and selfDie. updateDeadActionRequest keeps calling requestDeadAction
        /// every late update until a state-specific dead action is actually requested.
        /// </summary>
        bool RequestDeadActionFlag;

        bool IsAttackToGrapple;

        bool IsHitAttackToGrapple;

        bool IsGuardAttackToGrapple;

        bool IsCrawling;

        bool IsLastAttackToLeft;

        bool IsStabAttack;

        bool IsSlashAttack;

        bool IsWoodChipRunAttack;

        bool IsChainsawRunAttack;

        bool IsEvading;

        bool IsAutoLookAtTarget;

        bool IsAutoEyeLookAtTarget;

        /// <summary>
        /// Enabled by setupFBIKAttack only when FBIK append data is found, and cleared by
        /// endFBIKAttack.
        /// </summary>
        bool IsUpdateFBIKAttack;

        /// <summary>
        /// When null, updateFBIKAttack falls back to FBIKTargetPos, which the vec3 overload of
        /// setupFBIKAttack fills.
        /// </summary>
        GameObject FBIKTarget;

        vec3 FBIKTargetPos;

        /// <summary>
        /// Found by name under the think component's GameObject in doStart; neither is read
        /// elsewhere in this class.
        /// </summary>
        IK2Bone IKHandL;

        IK2Bone IKHandR;

        Joint DamagedJoint;

        /// <summary>
        /// ?????
        /// </summary>
        HitController.DamageInfo CurrentDamageInfo = new HitController.DamageInfo();

        /// <summary>
        /// ????????
        /// </summary>
        bool IsEnableDie = true;

        /// <summary>
        /// FBIKAttackData
        /// </summary>
        FBIKAttackData FBIKAttackData = new FBIKAttackData();

        /// <summary>
        /// Passed to the sequence controller in updateSequenceParam as the track argument when
        /// reading the highest-weight EnemyCommonTrack.
        /// </summary>
        SequenceTrackObject.EnemyCommonTrack EnemyCommonTrack = new SequenceTrackObject.EnemyCommonTrack();

        /// <summary>
        /// ???????????
        /// </summary>
        float CancelToAttackRate;

        /// <summary>
        /// ???????????
        /// </summary>
        float CancelToMoveRate;

        /// <summary>
        /// ??0.0f??1.0f??
        /// ???????????
        /// </summary>
        float CancelToAttackRand;

        /// <summary>
        /// ??0.0f??1.0f??
        /// ???????????
        /// </summary>
        float CancelToMoveRand;

        /// <summary>
        /// Together with EffectAdjustHeightRate, this drives updateAdjustHeightWithEffect; the rate
        /// rises from 0 to 1 over one second of elapsed time while the flag is set.
        /// </summary>
        bool IsEffectAdjustHeight;

        float EffectAdjustHeightRate;

        /// <summary>
        /// Base awake runs first, then the components and action types this class depends on are
        /// set up.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            // Every lookup below targets this GameObject except DeadTimelineKicker, which is
            // searched among the children.
            Motion = GameObject.getComponent<Motion>();
            MyThink = GameObject.getComponent<Em2000Think>();
            MyStatus = Util.getCharacterStatus<IEm2000Status>(GameObject);
            MyDamageController = GameObject.getComponent<Em2000DamageController>();
            MyOverrideActionController = GameObject.getComponent<Em2000OverrideActionController>();
            MyGrapple = GameObject.getComponent<Em2000Grapple>();
            EquipManager = GameObject.getComponent<EquipManager>();
            MovementController = GameObject.getComponent<MovementController>();
            CommandRequester = GameObject.getComponent<CommandRequester>();
            SequenceController = GameObject.getComponent<SequenceController>();
            FBIKAttackController = GameObject.getComponent<FBIKAttackController>();
            Em2000LookAtController = GameObject.getComponent<Em2000LookAtController>();
            HitStopController = GameObject.getComponent<app.Em2000.Action.Em2000HitStopController>();
            TimeLineStateInfo = GameObject.getComponent<TimeLineStateInfo>();
            DeadTimelineKicker = Util.getComponentInChildren<TimeLineKicker>(GameObject);

            // Registers each action type this enemy can run in the inherited container; reactivate
            // later re-registers the same container with the command controller.
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle1Crawl>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle1ThrowStairs>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle1Idle>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle1Mount>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle1Run>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle1Finish>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle2Damage>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle2Dead>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle2Counter>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle2KnifeStab>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle2KnifeRush>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle2Throw>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle2CloserSlow>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle2CloserFast>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle2Attack>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle4Dead>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle4Damage>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle4Run>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle4WalkStrafe>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle4StabGrapple>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle4BackStabGrapple>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle4SlashGrapple>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle4StabAttack>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle4RunAttack>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle4DestroyObject>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle4RunSlashGrapple>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle4CloseRange>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle4MountRun>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle4Mount>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle4Finish>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter1Battle4SlashAttack>();
            MyCommandActionContainer.add<app.Em2000.Action.Chapter43Sleep>();
            MyCommandActionContainer.add<app.Em2000.Action.Idle>();
        }

        protected override void doStart()
        {
            base.doStart();

            // Event processes are registered before anything else in start, so the wall and window
            // break handlers exist before any event action can begin.
            setupEventActionProcess();

            // The IK bones are searched under the think component's GameObject, so MyThink must be
            // non-null here.
            IKHandL = Util.getComponentInChildren<IK2Bone>(MyThink.GameObject, "IKHandL");
            IKHandR = Util.getComponentInChildren<IK2Bone>(MyThink.GameObject, "IKHandR");

            // Restarting the override controller at start mirrors what reactivate and recoveryAll
            // do.
            if (MyOverrideActionController != null)
            {
                MyOverrideActionController.restart();
            }

            // The debug block caches this object's components here, so its process method can be
            // used only after start.
            ActionDebugParam.setup(this.GameObject);
        }

        protected override void doUpdate()
        {
            // Order within the frame: look-at first, then the press collider offset from the head
            // joint, then the wall raycasts from the current transform.
            base.doUpdate();

            updateLookAt();
            updatePressColliderOffset();
            updateRayCast();
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            // The death request is retried before the FBIK, sequence and height updates, so a dead
            // action requested this frame exists before those updates run.
            updateDeadActionRequest();
            updateFBIKAttack();
            // Cancel rates are refreshed here every late update, so cancelToAttack and
            // cancelToMove reflect the sequence track state of this frame.
            updateSequenceParam();

            updateAdjustHeightWithEffect();
        }

        protected override EnemyActionController.ResistResultSet applyResistParts( HitController.DamageInfo damageInfo)
        {
            // Full resist evaluation from the base class applies only in Chapter1Battle4.
            if (MyThink.thinkState.isState(ThinkState.Chapter1Battle4) == true)
            {
                return base.applyResistParts(damageInfo);
            }
            // In every other state each hit resolves as plain damage on the chest with no resist
            // type, so the resist-based small reactions are not used there.
            return new EnemyActionController.ResistResultSet( EnemyActionController.ResistResult.Damaged ,  EnemyResistParameter.EnemyResistType.None ,  EnemyResistParameter.EnemyResistParts.Chest, false);
        }

        protected override void onGivePullAhead(HitController.DamageInfo damageInfo, EnemyActionController.ResistResultSet resultSet)
        {
            // Subscribers get the resist result after base handling, and then both the damage and
            // the pull-ahead state are forgotten so this hit is not processed again.
            base.onGivePullAhead(damageInfo, resultSet);

            if (OnGrapplePullAheadHandler != null)
            {
                OnGrapplePullAheadHandler(resultSet);
            }
            forgetDamage();
            forgetPullAhead();
        }

        public override void forgetPullAhead()
        {
            base.forgetPullAhead();
            // Besides the base reset, the small resist counter is cleared, so any build-up toward
            // the next small reaction starts over.
            enemyResistController.reset(EnemyResistParameter.EnemyResistType.Small);
        }

        protected override void requestResistAction(EnemyActionController.ResistResultSet resultSet)
        {
            // A damage action that is already running takes priority, and the resist request is
            // dropped without forgetting the damage.
            if (isDamageAction() == true)
            {
                return;
            }

            // The small reaction is an additive blend on top of the current motion, and it plays
            // only when the override controller currently allows animation overrides.
            if (MyOverrideActionController.canOverrideAnimation == true)
            {
                // The motion ID is chosen from the resisted body part; see setSmallDamage for the
                // mapping.
                int damageID = setSmallDamage(CurrentDamageInfo, resultSet.resistParts);
                MyOverrideActionController.setAddBlendAction(45, damageID);
                debug.infoLine("ResistParts: " + resultSet.resistParts.ToString());
            }
            // Damage is forgotten whether or not the blend played, so an unplayed resist reaction
            // is not retried.
            forgetDamage();
        }

        protected override void requestDamageAction(EnemyActionController.ResistResultSet resultSet)
        {
            // Returning here leaves the damage pending while a damage action is already running.
            if (isDamageAction() == true)
            {
                return;
            }

            // A grapple that cannot be interrupted swallows the damage reaction entirely.
            if (MyStatus.IsGrapple == true && MyGrapple.isDamageCancelable != true)   
            {
                forgetDamage();
                return;
            }

            // Damage action by state: Chapter1Battle2 and Chapter4Battle use
            // Chapter1Battle2Damage; Chapter1Battle3 and Chapter1Battle4 use
            // Chapter1Battle4Damage. Other states forget the damage. When an action is requested,
            // the damage is not forgotten here; onDamageExit clears it.
            if (MyThink.thinkState.isState(ThinkState.Chapter1Battle2) || MyThink.thinkState.isState(ThinkState.Chapter4Battle))
            {
                myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Chapter1Battle2Damage));
            }
            else if (MyThink.thinkState.isState(ThinkState.Chapter1Battle3))
            {
                myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Chapter1Battle4Damage));
            }
            else if (MyThink.thinkState.isState(ThinkState.Chapter1Battle4))
            {
                // The small resist counter is reset before the choice below, so a Chapter1Battle4
                // hit that takes the full damage path starts the small resist count over.
                enemyResistController.reset(EnemyResistParameter.EnemyResistType.Small);

                // While an external motion task owns the motion, only the additive resist reaction
                // is attempted, so the external motion keeps playing.
                if (MyStatus.isSetMotionExternalTask == true)
                {
                    requestResistAction(resultSet);
                }
                else
                {
                    myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Chapter1Battle4Damage));
                }
            }
            else
            {
                forgetDamage();
            }
        }

        protected override void requestDeadAction()
        {
            // If the dead action is already current, the pending flag stays set but nothing more
            // is requested.
            if (isDeadAction() == true)
            {
                return;
            }

            // During a grapple the request is deferred; the flag stays set, so
            // updateDeadActionRequest retries on the next late update.
            if (MyStatus.IsGrapple == true)
            {
                return;
            }

            // Dead action by state: Chapter1Battle2 and Chapter4Battle use Chapter1Battle2Dead,
            // and Chapter1Battle4 uses Chapter1Battle4Dead. In any other state the flag is left
            // set and the request is retried every frame.
            if (MyThink.thinkState.isState(ThinkState.Chapter1Battle2) || MyThink.thinkState.isState(ThinkState.Chapter4Battle))
            {
                myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Chapter1Battle2Dead));
                // The flag is cleared only once a request has been issued, so the retry loop ends
                // on success.
                RequestDeadActionFlag = false;
            }
            else if (MyThink.thinkState.isState(ThinkState.Chapter1Battle4))
            {
                myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Chapter1Battle4Dead));
                RequestDeadActionFlag = false;
            }
        }

        /// <summary>
        /// ???????????????
        /// </summary>
        public void reactivate()
        {
            // Everything is torn down by clear before the action container is registered again, so
            // no old action, damage or death state survives the reactivation.
            clear();

            myCommandActionController.regist(MyCommandActionContainer);
            if (MyOverrideActionController != null)
            {
                MyOverrideActionController.restart();
            }
        }

        /// <summary>
        /// ?????
        /// </summary>
        public void clear()
        {
            // Clears the command, basic animation and smooth animation controllers, then the
            // optional override controller, and finally forgets any pending damage, death and
            // pull-ahead.
            myCommandActionController.clear();
            myBasicAnimController.clear();
            mySmoothAnim.clear();

            if (MyOverrideActionController != null)
            {
                MyOverrideActionController.clear();
            }

            forgetDamage();
            forgetDie();
            forgetPullAhead();
        }

        /// <summary>
        /// ?????
        /// </summary>
        public override void recoveryAll()
        {
            // The command controller and the optional override controller are restarted after the
            // base recovery runs.
            base.recoveryAll();

            myCommandActionController.restart();

            if (MyOverrideActionController != null)
            {
                MyOverrideActionController.restart();
            }
        }

        /// <summary>
        /// ???????????????
        /// </summary>
        public override void onSetThinkStateSet(AIThinkStateSet thinkStateSet)
        {
            base.onSetThinkStateSet(thinkStateSet);

            // Think state sets of another type are ignored after the base handling.
            Em2000ThinkStateSet Em2000ThinkStateSet = thinkStateSet as Em2000ThinkStateSet;
            if (Em2000ThinkStateSet == null)
            {
                return;
            }
            switch (Em2000ThinkStateSet.ThinkState)
            {
                case ThinkState.Chapter1Battle1:
                    // setHealth gets the same directive value for both arguments. Chapter4Battle
                    // reuses the chapter1Battle2 directive, and Chapter1Battle3 leaves health
                    // unchanged.
                    MyDamageController.setHealth(MyThink.battleDirective.chapter1Battle1.Health, MyThink.battleDirective.chapter1Battle1.Health);
                    break;
                case ThinkState.Chapter1Battle2:
                case ThinkState.Chapter4Battle:
                    MyDamageController.setHealth(MyThink.battleDirective.chapter1Battle2.Health, MyThink.battleDirective.chapter1Battle2.Health);
                    break;
                case ThinkState.Chapter1Battle3:
                    break;
                case ThinkState.Chapter1Battle4:
                    MyDamageController.setHealth(MyThink.battleDirective.chapter1Battle4.Health, MyThink.battleDirective.chapter1Battle4.Health);

                    // Entering Chapter1Battle4 equips the chainsaw in the right hand before the
                    // hit stop controller's changeWeapon call, and then rolls a new evading state.
                    EquipManager.equipWeapon(WeaponID.ChainSaw, CharacterDefine.Hand.Right);
                    HitStopController.changeWeapon();
                    resetEvading();
                    break;
                case ThinkState.Chapter4_3Illusion:
                    // The illusion state keeps the current health and weapon, but still refreshes
                    // the hit stop weapon data and rerolls evading.
                    HitStopController.changeWeapon();
                    resetEvading();
                    break;
            }
        }

        /// <summary>
        /// ??????????????
        /// </summary>
        public void onAppear(Em2000Order.Appear.Type AppearType = Em2000Order.Appear.Type.Idle)
        {
        }

        /// <summary>
        /// ??????????
        /// </summary>
        /// <param name="damageInfo"></param>
        /// <param name="stunPartsByDamage"></param>
        public override void giveDamage(HitController.DamageInfo damageInfo, Dictionary<PartsType, float> stunPartsByDamage)
        {
            // A forbidden reaction blocks the whole hit, including the base damage handling, not
            // just the animation.
            if (IsForbidDamageReaction == true)
            {
                return;
            }

            // Damage info is recorded before the base call, so CurrentDamageInfo, DamagedJoint and
            // the direction and run flags already describe this hit while the base processing
            // runs.
            collectDamageInfo(damageInfo);

            base.giveDamage(damageInfo, stunPartsByDamage);
    
            // damageParts is inherited from the base controller and is logged after the base call
            // has handled the hit.
            debug.infoLine("DamageParts: " + damageParts);
        }

        /// <summary>
        /// Motion/????????
        /// </summary>
        /// <param name="arg"></param>
        public void onDamageEnter(MotionDelegate.HandlerArg arg = null)
        {
        }

        /// <summary>
        /// Motion/?????
        /// </summary>
        /// <param name="arg"></param>
        public void onDamageExit(MotionDelegate.HandlerArg arg = null)
        {
            // Ending the damage motion is what releases the damage state left pending by
            // requestDamageAction.
            forgetDamage();
        }

        /// <summary>
        /// ??????????
        /// </summary>
        public bool checkDamageDirection(HitController.DamageInfo info)
        {
            // Defaults to left (false), which is also the result when there is no attack owner.
            bool isRightSide = false;

            if (info.attackOwner != null)
            {
                var equip = info.attackOwner.getComponent<EquipManager>();
                if (equip != null)
                {
                    // A hand axe or bar swing takes its side from the player's swing direction
                    // instead of from positions.
                    if (equip.equipWeaponIdRight == WeaponID.HandAxe
                        || equip.equipWeaponIdRight == WeaponID.Bar)

                    {
                        var playerStatus = Util.getCharacterStatus<IPlayerStatus>(info.attackOwner);
                        if (playerStatus == null)
                        {
                            // An attacker without player status falls back to left and skips the
                            // geometric check.
                            return isRightSide;
                        }

                        // Player/?????
                        if (playerStatus.IsAttackRight)
                        {
                            isRightSide = true;
                        }

                        // Player/?????????(ChapterDefine.Chapter/Attack)
                        if (vector.dot(this.GameObject.Transform.AxisZ, info.attackOwner.Transform.AxisZ) > 0.0f)
                        {
                            isRightSide = !isRightSide;
                        }

                        return isRightSide;    
                    }
                }

                // For other weapons the side comes from where the attacking object sits relative
                // to this transform, using the 180 argument given to isRightDeg.
                isRightSide = MathEx.isRightDeg(this.GameObject.Transform,
                                                info.AttackGameObject.Transform.Position,
                                                180);
            }

            return isRightSide;
        }

        /// <summary>
        /// ??????
        /// </summary>
        /// <param name="damageInfo"></param>
        public override void giveDie(HitController.DamageInfo damageInfo)
        {
            // Death records the killing hit like ordinary damage, so the direction and run flags
            // describe the fatal blow.
            collectDamageInfo(damageInfo);

            // The flag makes updateDeadActionRequest try a dead action on each late update until
            // one is requested.
            RequestDeadActionFlag = true;

            if ( MyThink.thinkState.isState(ThinkState.Chapter1Battle4) == true)
            {
                // A death in Chapter1Battle4 turns off MansionAI for this enemy ID before the base
                // death handling runs.
                SingletonBehavior<MansionAI>.Instance.setEnableMansionAI(EnemyID.Em2000, false);
            }

            base.giveDie(damageInfo);
        }

        /// <summary>
        /// ????????????
        /// </summary>
        public override void selfDie(EnemyActionController.SelfDieReasonType reason)
        {
            // The base self-death handling runs first, and then the dead action request is flagged
            // just as giveDie does.
            base.selfDie(reason);
            RequestDeadActionFlag = true;
        }

        /// <summary>
        /// ??????
        /// </summary>
        /// <param name="needChangeDeadbody"></param>
        public override bool finishDead(bool needChangeDeadbody = true, bool needOccludedCheck = true)
        {
            // The meshes are hidden only on the first call that finds the death not yet finished,
            // and only when a dead body change is requested; the base call runs in every case.
            if (isFinishedDead == false)
            {
                if (needChangeDeadbody == true)
                {
                    Mesh[] meshes = Util.getComponentsInGameObjectOrChildren<Mesh>(GameObject);
                    foreach (var mesh in meshes)
                    {
                        // Meshes whose GameObject name contains "Hair" stay visible, and every
                        // other mesh on the object or its children is disabled.
                        if (mesh.GameObject.Name.Contains("Hair") == false)
                        {
                            mesh.Enabled = false;
                        }
                    }
                }
            }
            return base.finishDead(needChangeDeadbody, needOccludedCheck);
        }

        /// <summary>
        /// ??????
        /// </summary>
        public bool isDamageAction()
        {
            // Uses the same state-to-action mapping as requestDamageAction, so that method can
            // detect its own damage action. States not listed always return false.
            if (MyThink.thinkState.isState(ThinkState.Chapter1Battle2) == true)
            {
                if (myCommandActionController.isCurrentAction((int)ActionNo.Chapter1Battle2Damage) == true)
                {
                    return true;
                }
            }
            else if (MyThink.thinkState.isState(ThinkState.Chapter1Battle3) == true)
            {
                if (myCommandActionController.isCurrentAction((int)ActionNo.Chapter1Battle4Damage) == true)
                {
                    return true;
                }
            }
            else if (MyThink.thinkState.isState(ThinkState.Chapter1Battle4) == true)
            {
                if (myCommandActionController.isCurrentAction((int)ActionNo.Chapter1Battle4Damage) == true)
                {
                    return true;
                }
            }
            else if (MyThink.thinkState.isState(ThinkState.Chapter4Battle) == true)
            {
                if (myCommandActionController.isCurrentAction((int)ActionNo.Chapter1Battle2Damage) == true)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// ??????
        /// </summary>
        public bool isDeadAction()
        {
            // Chapter1Battle2 is checked together with its action here, so when the state matches
            // but the action does not, the later checks also fail and the result is false.
            if (MyThink.thinkState.isState(ThinkState.Chapter1Battle2) == true
                && myCommandActionController.isCurrentAction((int)ActionNo.Chapter1Battle2Dead) == true)
            {
                return true;
            }

            // Mirrors requestDeadAction's mapping: Chapter1Battle4 uses Chapter1Battle4Dead and
            // Chapter4Battle uses Chapter1Battle2Dead.
            if (MyThink.thinkState.isState(ThinkState.Chapter1Battle4) == true)
            {
                if (myCommandActionController.isCurrentAction((int)ActionNo.Chapter1Battle4Dead) == true)
                {
                    return true;
                }
            }
            else if (MyThink.thinkState.isState(ThinkState.Chapter4Battle) == true)
            {
                if (myCommandActionController.isCurrentAction((int)ActionNo.Chapter1Battle2Dead) == true)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// ???
        /// </summary>
        public void setupSubAdjust(vec3 offset)
        {
            // Only the offset is set; IsSubAdjust is not switched on here, while resetSubAdjust
            // turns it off and zeroes the offset.
            MovementController.SubAdjustOffset = offset;
        }

        /// <summary>
        /// ???
        /// </summary>
        public void resetSubAdjust()
        {
            MovementController.IsSubAdjust = false;
            MovementController.SubAdjustOffset = vec3.Zero;
        }

        /// <summary>
        /// ???????
        /// </summary>
        public void startCheckAttackToGrapple()
        { 
            // Starting a check clears both result flags, so results from an earlier check cannot
            // leak into this one; external code sets them through their public setters.
            IsAttackToGrapple = true;
            IsHitAttackToGrapple = false;
            IsGuardAttackToGrapple = false;
        }

        /// <summary>
        /// ??????
        /// </summary>
        public void endCheckAttackToGrapple()
        {
            // All three flags are cleared, so results read after the check has ended are always
            // false.
            IsAttackToGrapple = false;
            IsHitAttackToGrapple = false;
            IsGuardAttackToGrapple = false;
        }

        /// <summary>
        /// FBIK??????
        /// </summary>
        public void setupFBIKAttack(GameObject targetObject)
        {
            // The x component of the guide line is preset to -1 before the lookup, so data left
            // from an earlier setup is not kept.
            FBIKAttackData.GuideLinePos0.x = -1.0f;
            // FBIK data comes from the append data of the highest-weight motion node for the given
            // arguments. On success it is stored, the target is recorded and the update is enabled
            // with Ratio 0; updateFBIKAttack writes a target only after Ratio rises above 0.
            if (Motion.getHighestWeightMotionNodeAppendDataByID(0, 1,  FBIKAttackData))
            {
                FBIKAttackController.store(FBIKAttackData);
                FBIKTarget = targetObject;
                IsUpdateFBIKAttack = true;
                FBIKAttackController.Ratio = 0.0f;
            }
            else
            {
                // When no data is found, the update is not enabled, so an earlier FBIK target and
                // state are left as they were.
                debug.infoLine("Cannot find FBIKAttackData from this motion append data");
            }
        }

        /// <summary>
        /// FBIK??????
        /// </summary>
        public void setupFBIKAttack(vec3 targetPos)
        {
            // The position is stored first, and then the object overload runs with a null target,
            // which makes updateFBIKAttack use this fixed point.
            FBIKTargetPos = targetPos;
            setupFBIKAttack(null);
        }

        /// <summary>
        /// FBIK??????
        /// </summary>
        public void endFBIKAttack()
        {
            // Disabling the update and zeroing Ratio together stop the controller from steering
            // toward the old target.
            IsUpdateFBIKAttack = false;
            FBIKAttackController.Ratio = 0.0f;
        }

        /// <summary>
        /// ???????????0.0f ~ 1.0f??
        /// </summary>
        public void generateActionCancelValue()
        {
            // Both draws fall in [threshold, 1]. Example: a threshold of 0.3 yields values from
            // 0.3 to 1, so a track cancel rate below 0.3 can never allow a cancel.
            float cancelThreshold = MyThink.battleDirective.common.MotionCancelThreshold;
            CancelToAttackRand = Util.getRandF(cancelThreshold, 1.0f);
            CancelToMoveRand = Util.getRandF(cancelThreshold, 1.0f);
        }

        /// <summary>
        /// ??
        /// </summary>
        public void resetEvading()
        {
            // Evading is decided once per call from the Chapter1Battle4 directive.
            float evasiveWalkRate = MyThink.battleDirective.chapter1Battle4.EvasiveWalkRate;
            float randomValue = Util.getRandF(0.0f, 1.0f);

            // A rate of 1 or more always evades, and a rate of 0 or less never does. Example: with
            // a rate of 0.25, a draw of 0.1 evades and a draw of 0.4 does not.
            if (evasiveWalkRate >= 1.0f || randomValue < evasiveWalkRate)
            {
                // Assigning through the property updates the motion variable only when the value
                // actually changes.
                isEvading = true;
            }
            else
            {
                isEvading = false;
            }
        }

        /// <summary>
        /// ???????
        /// </summary>
        public void requestRayCast()
        {
            // ?
            SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em2000RayCast.KeyWords.FowardWall,
                this.GameObject,
                this.spawnerGUID,
                vec3.Zero,
                vec3.AxisZ,
                1.0f,
                CollisionSystem.Filter.TerrainCheckEnemy,
                CollisionSystem.AsyncCastRayMode.IsHit,
                0.2f,
                0,
                null);

            // ???
            SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em2000RayCast.KeyWords.BackWall,
                this.GameObject,
                this.spawnerGUID,
                vec3.Zero,
                vec3.AxisZ,
                1.0f,
                CollisionSystem.Filter.TerrainCheckEnemy,
                CollisionSystem.AsyncCastRayMode.IsHit,
                0.5f,
                0,
                null);

            // ??
            SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em2000RayCast.KeyWords.LeftWall,
                this.GameObject,
                this.spawnerGUID,
                vec3.Zero,
                vec3.AxisZ,
                1.0f,
                CollisionSystem.Filter.TerrainCheckEnemy,
                CollisionSystem.AsyncCastRayMode.IsHit,
                0.5f,
                0,
                null);

            // ??
            SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em2000RayCast.KeyWords.RightWall,
                this.GameObject,
                this.spawnerGUID,
                vec3.Zero,
                vec3.AxisZ,
                1.0f,
                CollisionSystem.Filter.TerrainCheckEnemy,
                CollisionSystem.AsyncCastRayMode.IsHit,
                0.5f,
                0,
                null);

            // ????????
            SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em2000RayCast.KeyWords.WallBetweenTarget,
                this.GameObject,
                this.spawnerGUID,
                vec3.Zero,
                vec3.AxisZ,
                1.0f,
                CollisionSystem.Filter.TerrainCheckEnemy,
                CollisionSystem.AsyncCastRayMode.IsHit,
                0.5f,
                0,
                null);

            // ?????
            SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em2000RayCast.KeyWords.WallBetweenTargetLeft,
                this.GameObject,
                this.spawnerGUID,
                vec3.Zero,
                vec3.AxisZ,
                1.0f,
                CollisionSystem.Filter.TerrainCheckEnemy,
                CollisionSystem.AsyncCastRayMode.IsHit,
                0.2f,
                0,
                null);

            // ?????
            SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em2000RayCast.KeyWords.WallBetweenTargetRight,
                this.GameObject,
                this.spawnerGUID,
                vec3.Zero,
                vec3.AxisZ,
                1.0f,
                CollisionSystem.Filter.TerrainCheckEnemy,
                CollisionSystem.AsyncCastRayMode.IsHit,
                0.2f,
                0,
                null);

            // Seven ray requests are registered with the shared holder under this spawner GUID,
            // each starting from a zero origin along +Z with length 1. updateRayCast later sets
            // each ray's real origin and direction every frame, and the flag set here enables that
            // update.
            isUpdateRayCast = true;
        }

        /// <summary>
        /// ???????
        /// </summary>
        public void removeRayCast()
        {
            // ?
            SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em2000RayCast.Hash.FowardWall, this.spawnerGUID);

            // ???
            SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em2000RayCast.Hash.BackWall, this.spawnerGUID);

            // ??
            SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em2000RayCast.Hash.LeftWall, this.spawnerGUID);

            // ??
            SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em2000RayCast.Hash.RightWall, this.spawnerGUID);

            // ????????
            SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em2000RayCast.Hash.WallBetweenTarget, this.spawnerGUID);

            // ?????
            SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em2000RayCast.Hash.WallBetweenTargetLeft, this.spawnerGUID);

            // ?????
            SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em2000RayCast.Hash.WallBetweenTargetRight, this.spawnerGUID);

            // Each request is removed by its hash and this spawner GUID, and clearing the flag
            // stops updateRayCast. The wall properties keep their last values after removal.
            isUpdateRayCast = false;
        }

        /// <param name="damageInfo"></param>
        private int setSmallDamage(HitController.DamageInfo damageInfo, EnemyResistParameter.EnemyResistParts damageParts)
        {
            // Maps the resisted part to an additive damage motion ID, with coin flips where two
            // IDs exist. Example: for the head, a draw below 0.5 gives 1110, otherwise 1120. Leg
            // and arm checks come before the grapple check, so a limb hit during a grapple still
            // uses the limb ID.
            int damageMotion = 0;

            if (damageParts == EnemyResistParameter.EnemyResistParts.Head)
            {
                damageMotion = random.genF32() < 0.5f ? 1110 : 1120;
            }
            else if (damageParts == EnemyResistParameter.EnemyResistParts.LeftLowerLeg
                    || damageParts == EnemyResistParameter.EnemyResistParts.LeftUpperLeg)
            {
                damageMotion = 1170;
            }
            else if (damageParts == EnemyResistParameter.EnemyResistParts.RightLowerLeg
                    || damageParts == EnemyResistParameter.EnemyResistParts.RightUpperLeg)
            {
                damageMotion = 1180;
            }
            else if (damageParts == EnemyResistParameter.EnemyResistParts.LeftLowerArm
                    || damageParts == EnemyResistParameter.EnemyResistParts.RightLowerArm)
            {
                damageMotion = random.genF32() < 0.5f ? 1150 : 1160;
            }
            else if (MyStatus.IsGrapple == true)
            {
                // Any other part during a grapple always uses 1140 rather than the coin flip used
                // outside a grapple.
                damageMotion = 1140;
            }
            else
            {
                damageMotion = random.genF32() < 0.5f ? 1130 : 1140;
            }
            return damageMotion;
        }

        /// <summary>
        /// FBIK????????????
        /// </summary>
        private void updateFBIKAttack()
        {
            // The update needs the controller, an active setup and IsDebugNoGuideAttack cleared,
            // and it writes a target only while Ratio is above 0.
            if (FBIKAttackController == null)
            {
                return;
            }

            if (IsUpdateFBIKAttack == false)
            {
                return;
            }

            if (IsDebugNoGuideAttack == true)
            {
                return;
            }

            if (FBIKAttackController.Ratio > 0.0f)
            {
                if (FBIKTarget != null)
                {
                    vec3 position = FBIKTarget.Transform.Position;
                    Joint headJoint = FBIKTarget.Transform.getJointByHash(HumanJoint.Hash.Head);
                    if (headJoint != null)
                    {
                        // ??????????????
                        vec3 offset = new vec3(0.0f, headJoint.Position.y - position.y, 0.0f);
                        // ??????????
                        offset.z = MathEx.length(position - GameObject.Transform.Position);
                        // ????????
                        offset = MathEx.multiply(GameObject.Transform.WorldMatrix, offset);
                        // If the head joint is missing, the target's root position is used as the
                        // aim point without the offset.
                        position = offset;
                    }
                    FBIKAttackController.TargetPosition = position;
                }
                else
                {
                    // With no target object, the fixed point given to the vec3 overload of
                    // setupFBIKAttack is used.
                    FBIKAttackController.TargetPosition = FBIKTargetPos;
                }
            }
        }

        /// <summary>
        /// ?????????
        /// </summary>
        private void updateDeadActionRequest()
        {
            // Runs each late update, so a death request blocked by a grapple or an unlisted think
            // state is retried every frame until it succeeds.
            if (RequestDeadActionFlag == true)
            {
                requestDeadAction();
            }
        }

        private void updateLookAt()
        {
            // An additive damage reaction takes priority: head and eye look-at are both cleared,
            // and eye look-at is not reapplied this frame.
            if (MyOverrideActionController.isAddBlendDamage == true)
            {
                setLookAtTarget(false);
                setLookAtTargetEyeOnly(false);
                return;
            }

            // Automatic look-at wins over the sequence tracks and returns early, so the eye-only
            // setting is not reapplied on those frames.
            if (isAutoLookAtTarget == true)
            {
                setLookAtTarget(true);
                return;
            }

            // ??????LookAt?????????IsAutoLookAtTarget???????
            if (myEnemyTrack != null)
            {
                // Look-at is allowed when any layer's highest-weight EnemyCommonTrack has IsLookAt
                // set; the flags are ORed together. When there is no enemy track, head look-at is
                // left unchanged this frame.
                bool permitLookAt = false;

                mySequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers<EnemyCommonTrack>(myEnemyTrack,
                    delegate( EnemyCommonTrack obj)
                { 
                    permitLookAt = permitLookAt || obj.IsLookAt;
                });

                setLookAtTarget(permitLookAt);
            }

            // Eye-only look-at follows the automatic eye flag whenever neither early return above
            // was taken.
            setLookAtTargetEyeOnly(isAutoEyeLookAtTarget);
        }

        /// <summary>
        /// ???????
        /// </summary>
        private void setLookAtTarget(bool enable)
        {
            // Nothing is changed while there is no think target or no look-at controller, so the
            // previous look-at state stays.
            if (MyThink.Target == null || Em2000LookAtController == null)
            {
                return;
            }

            if (enable == true)
            {
                // Even when enabled, the head looks at the player camera object only while
                // thinking is off, the enemy has discovered its target, or the state is
                // Chapter4Battle; otherwise the look-at is cleared.
                if (MyThink.isThinkOff == true
                    || MyStatus.isDiscovery == true)
                {
                    Em2000LookAtController.setLookAtTarget(SingletonBehavior<CameraManager>.Instance.playerCamera.camera.GameObject, 0, -1.0f);
                }
                else if (MyThink.thinkState.isState(ThinkState.Chapter4Battle))
                {
                    Em2000LookAtController.setLookAtTarget(SingletonBehavior<CameraManager>.Instance.playerCamera.camera.GameObject, 0, -1.0f);
                }
                else
                {
                    Em2000LookAtController.clearTarget();
                }
            }
            else
            {
                Em2000LookAtController.clearTarget();
            }
        }

        /// <summary>
        /// ?????????
        /// </summary>
        /// <param name="enable"></param>
        private void setLookAtTargetEyeOnly(bool enable)
        {
            // Same guard as setLookAtTarget, so a missing target leaves the eye state untouched.
            if (MyThink.Target == null || Em2000LookAtController == null)
            {
                return;
            }

            if (enable == true)
            {
                // The eyes aim at the player camera object rather than the think target, with no
                // state conditions.
                Em2000LookAtController.setLookAtTargetEyeOnly(SingletonBehavior<CameraManager>.Instance.playerCamera.camera.GameObject, 0);
            }
            else
            {
                Em2000LookAtController.clearTargetEyeOnly();
            }
        }

        /// <summary>
        /// ?????????????
        /// </summary>
        void updateSequenceParam()
        {
            // Both rates are reset each late update, so they fall back to 0, which blocks cancels,
            // unless a track on layer 0 is set.
            CancelToAttackRate = 0.0f;
            CancelToMoveRate = 0.0f;

            // Only the highest-weight EnemyCommonTrack on layer 0 is read, and only when its IsSet
            // flag is true.
            SequenceController.doSomethingFromHighestWeightTrackObj<EnemyCommonTrack>(0, EnemyCommonTrack, delegate ( EnemyCommonTrack obj)
                {
                    if (obj.IsSet == true)
                    {
                        CancelToAttackRate = obj.CancelToAttack;
                        CancelToMoveRate = obj.CancelToMove;
                    }
                }
             );
        }

        /// <summary>
        /// GPRAdjust/?????????
        /// </summary>
        private void updatePressColliderOffset()
        {
            // Both points are flattened to y 0, so the offset is purely horizontal.
            vec3 vA = GameObject.Transform.Position;
            vA.y = 0;

            vec3 vB = GameObject.Transform.getJointByHash(HumanJoint.Hash.Head).Position;
            vB.y = 0;

            vec3 value = vB - vA;
            // The root-to-head vector is moved into local space and scaled to 80%. Example: a head
            // 0.5 ahead of the root gives a local forward offset of 0.4 for the press collider.
            value = vector.transform(value, MathEx.inverse(GameObject.Transform.Rotation));
            value *= 0.8f;

            hitController.changePressOffset(value);
        }

        private void updateDebugActionTest()
        {
            // Debug action testing runs only when the think component's IsDebugActionTest flag is
            // set.
            if (MyThink.IsDebugActionTest == false)
            {
                return;
            }

            if (ActionDebugParam.IsEnableAutoAction == true)
            {
                // ????????????????
                GameObject playerGameObject = GameManager.getPlayer();
                vec3 targetDir = GameObject.Transform.AxisZ;
                if (playerGameObject != null)
                {
                    // The body faces the player when one exists; otherwise it faces its current
                    // forward axis.
                    targetDir =  playerGameObject.Transform.Position - GameObject.Transform.Position;
                }

                float targetAngle = ActionDebugParam.AutoActionTargetAngleOffset;
                // The serialized angle offset is made relative to the current yaw and then
                // normalized. Example: an offset of 45 with a yaw of 30 gives 15.
                targetAngle = MathEx.normalizeDeg(targetAngle - math.rad2deg(GameObject.Transform.EulerAngle.y));
                CommandRequester.addRequestWithStickLocal(CommonID.MoveDirection, 1.0f, targetAngle);
                CommandRequester.addRequestWithStickTargetDir(CommonID.BodyDirection, 1.0f, targetDir);

                myCommandActionController.requestCommandActionStickLocal(new ActionCode((int)ActionDebugParam.AutoAction, ActionDebugParam.AutoActionType),1.0f , targetAngle);
            }
            else
            {
                // ??????????????
                float xAxisL = MergeDevice.getAxisRaw_L().x;
                float yAxisL = MergeDevice.getAxisRaw_L().y;
                // The stick x value is negated when it is turned into a world direction vector.
                vec3 targetDir = new vec3(-xAxisL, 0.0f, yAxisL);
                float xAxisR = MergeDevice.getAxisRaw_R().x;
                float yAxisR = MergeDevice.getAxisRaw_R().y;
                vec3 bodyDir = new vec3(-xAxisR, 0.0f, yAxisR);

                // PlayerMoveDirection
                CommandRequester.addRequestWithStickTargetDir(CommonID.MoveDirection, 1.0f, targetDir);

                // PlayerBodyDirection
                if (math.abs(xAxisR + yAxisR) > 0.2f)
                {
                    CommandRequester.addRequestWithStickTargetDir(CommonID.BodyDirection, 1.0f, bodyDir);
                }

                // ??????????L
                if (MergeDevice.getButtonDown(GamePadButton.LTrigTop))
                {
                    myCommandActionController.requestCommandActionStickTargetDir(new ActionCode((int)ActionDebugParam.LTriggerAction, ActionDebugParam.LTriggerActionType), 1.0f, GameObject.Transform.AxisZ);
                }
                else if (MergeDevice.getButtonDown(GamePadButton.RTrigTop))
                {
                    myCommandActionController.requestCommandActionStickTargetDir(new ActionCode((int)ActionDebugParam.RTriggerAction, ActionDebugParam.RTriggerActionType), 1.0f, GameObject.Transform.AxisZ);
                }
                else if (math.abs(xAxisL + yAxisL) <= 0.01f)
                {
                    // At rest the command controller is restarted before Idle is requested, so the
                    // current action is dropped.
                    myCommandActionController.restart();
                    myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Idle));
                }
                else if (MergeDevice.getButton(GamePadButton.LStickPush))
                {
                    myCommandActionController.requestCommandActionStickTargetDir(new ActionCode((int)ActionDebugParam.StickPushAction, ActionDebugParam.StickPushActionType), 1.0f, targetDir);
                }
                else
                {
                    myCommandActionController.requestCommandActionStickTargetDir(new ActionCode((int)ActionDebugParam.StickAction, ActionDebugParam.StickActionType), 1.0f, targetDir);
                }
            }
        }

        /// <summary>
        /// ?????
        /// </summary>
        private float calculateBodyDirection(vec3 bodyDirection)
        {
            // Turns the body partway toward the desired direction, with a blend weight that
            // depends on how far off it is. Example: an angle difference of 100 gives 0.1 × 1.5 =
            // 0.15; 135 or more turns fully; under 90 gives 0.05.
            float fromAngle = matrix.eulerAngleZXY(GameObject.Transform.WorldMatrix).y;
            vec3 fromDir = vector.transformNormal(vec3.AxisZ, matrix.makeRotateY(fromAngle));
            float injectionRation = 0.1f;
            float angleRatio = MathEx.diffAngleDeg(math.rad2deg(fromAngle), MathEx.xzAngleDeg(bodyDirection));
            float absAngleRatio = math.abs(angleRatio);
            if (absAngleRatio >= 135.0f)
            {
                injectionRation = 1.0f;
            }
            else if (absAngleRatio >= 90.0f)
            {
                injectionRation *= 1.5f;
            }
            else
            {
                injectionRation *= 0.5f;
            }
            // The clamp keeps the blend weight within 0 to 1 before the two directions are
            // interpolated.
            injectionRation = MathEx.clamp01(injectionRation);
            bodyDirection = vector.lerp(fromDir,
                                                  bodyDirection,
                                                  injectionRation);
            return MathEx.xzAngleDeg(bodyDirection);
        }

        private void updateDebugGrappleTest()
        {
            // Grapple testing runs only when the think component's IsDebugGrappleTest flag is set.
            if (MyThink.IsDebugGrappleTest == false)
            {
                return;
            }

            // Both triggers must be held; a held left d-pad direction picks the group, and a right
            // face button press picks the action in that group.
            if (MergeDevice.getButton(GamePadButton.LTrigTop) == true
                && MergeDevice.getButton(GamePadButton.RTrigTop) == true)
            {
                if (MergeDevice.getButton(GamePadButton.LUp))
                {
                    // Grapple/Player???
                    if (MergeDevice.getButtonDown(GamePadButton.RLeft))
                    {
                        myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Chapter1Battle4StabGrapple));
                    }
                    else if (MergeDevice.getButtonDown(GamePadButton.RDown))
                    {
                        myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Chapter1Battle4StabGrapple));
                    }
                    else if (MergeDevice.getButtonDown(GamePadButton.RRight))
                    {
                        myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Chapter1Battle4BackStabGrapple));
                    }

                }
                else if (MergeDevice.getButton(GamePadButton.LRight))
                {
                    // Grapple/?????????????
                    if (MergeDevice.getButtonDown(GamePadButton.RLeft))
                    {
                        myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Chapter1Battle2Throw, 0));
                    }
                    else if (MergeDevice.getButtonDown(GamePadButton.RDown))
                    {
                        myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Chapter1Battle4SlashGrapple));
                    }
                    else if (MergeDevice.getButtonDown(GamePadButton.RRight))
                    {
                        myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Chapter1Battle4RunSlashGrapple, 1));
                    }
                }
                else if (MergeDevice.getButton(GamePadButton.LDown))
                {
                    // Grapple/?????????
                    if (MergeDevice.getButtonDown(GamePadButton.RLeft))
                    {
                        myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Chapter1Battle2KnifeStab));
                    }

                    // This branch uses two separate ifs, unlike the other groups, so both knife
                    // actions are requested when both buttons are pressed in the same frame.
                    if (MergeDevice.getButtonDown(GamePadButton.RDown))
                    {
                        myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Chapter1Battle2KnifeRush));
                    }
                }
                else if (MergeDevice.getButton(GamePadButton.LLeft))
                {
                    // Grapple/????????
                    if (MergeDevice.getButtonDown(GamePadButton.RLeft))
                    {
                        myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Chapter1Battle2Counter));
                    }
                    else if (MergeDevice.getButtonDown(GamePadButton.RDown))
                    {
                        myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Chapter1Battle2CloserSlow));
                    }
                    else if (MergeDevice.getButtonDown(GamePadButton.RRight))
                    {
                        myCommandActionController.requestCommandAction(new ActionCode((int)ActionNo.Chapter1Battle2CloserFast));
                    }
                }
            }
        }

        /// <summary>
        /// ?????
        /// </summary>
        /// <param name="damageInfo"></param>
        private void collectDamageInfo(HitController.DamageInfo damageInfo)
        {
            // The DamageInfo reference itself is stored, and the damaged joint is taken from its
            // DamageJointA.
            CurrentDamageInfo = damageInfo;
            DamagedJoint = damageInfo.DamageJointA;
            // Run state is judged at 1 unit of ActualSpeed: exactly 1 counts as running.
            if (MovementController.ActualSpeed >= 1)
            {
                IsDamageRun = true;
            }
            else
            {
                IsDamageRun = false;
            }

            // The side is recomputed for each recorded hit, so isDamageFromRight always matches
            // the latest damage or death.
            IsDamageFromRight = checkDamageDirection(damageInfo);
        }

        private void updateAdjustHeightWithEffect()
        {
            if (IsEffectAdjustHeight == false)
            {
                return;
            }

            // The rate grows by elapsed seconds and stops at 1, reaching full strength after one
            // second.
            EffectAdjustHeightRate += Application.ElapsedSecond;
            if (EffectAdjustHeightRate >= 1.0f)
            {
                EffectAdjustHeightRate = 1.0f;
            }

            vec3 shoulderPos = GameObject.Transform.getJointByHash(HumanJoint.Hash.R_Shoulder).Position;
            vec3 centerPos = GameObject.Transform.getJointByHash(HumanJoint.Hash.Hip).Position;

            vec3 PosShoulder = getEffectAdjustHeightPos(shoulderPos);
            vec3 PosCenter = getEffectAdjustHeightPos(centerPos);
            // The target height is the higher of the shoulder probe and the hip probe, so the body
            // is raised to the higher surface found.
            float addYValue = PosCenter.y;
            if (PosShoulder.y > PosCenter.y)
            {
                addYValue = PosShoulder.y;
            }

            vec3 pos = GameObject.Transform.Position;
            // Each frame the height moves from the current height, not from a fixed start, toward
            // the target by the rate. Example: at rate 0.5, from 0 toward 0.4 it moves to 0.2.
            pos.y = math.lerp(pos.y, addYValue, EffectAdjustHeightRate);
            GameObject.Transform.Position = pos;
        }

        private vec3 getEffectAdjustHeightPos(vec3 checkPos)
        {
            CollisionSystem.HitResult result = new CollisionSystem.HitResult();

            // A sphere of radius 0.2 is swept from 0.3 above the probe point to 0.3 below it; the
            // hit point minus the radius becomes the candidate height.
            float sphereRadius = 0.2f;
            vec3 headPos = checkPos + new vec3(0.0f, 0.3f, 0.0f);
            vec3 feetPos = checkPos +  new vec3(0.0f, -0.3f, 0.0f);
            if (SingletonBehavior<CollisionSystem>.Instance.castSphere(sphereRadius,
                                                                    headPos,
                                                                    feetPos,
                                                                    ref result,
                                                                    CollisionSystem.Filter.EffectCheckDefault) == true)
            {
                vec3 addPos = result.Position;
                addPos.y -= sphereRadius;
                return addPos;
            }

            // With no hit, the enemy's own position is returned, so that probe adds no lift beyond
            // the current height.
            return GameObject.Transform.Position;
        }

        private void updateRayCast()
        {
            if (isUpdateRayCast == false)
            {
                return;
            }

            // Rays stop updating while dead, and the wall flags keep their last values.
            if ( MyStatus.IsDead == true)
            {
                return;
            }

            // The rays start 0.2 up the body's Y axis; the side origins sit 0.25 along +X and -X
            // and are used only for the between-target rays.
            vec3 eyePos = GameObject.Transform.Position + GameObject.Transform.AxisY * 0.2f;
            vec3 leftPos = eyePos + (GameObject.Transform.AxisX * 0.25f);
            vec3 rightPos = eyePos - (GameObject.Transform.AxisX * 0.25f);

            // LeftWall looks along +X and RightWall along -X, each 2 units long.
            SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em2000RayCast.Hash.LeftWall,
                this.spawnerGUID,
                eyePos,
                GameObject.Transform.AxisX,
                2.0f);

            SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em2000RayCast.Hash.RightWall,
                this.spawnerGUID,
                eyePos,
                -GameObject.Transform.AxisX,
                2.0f);

            isLeftWall = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em2000RayCast.Hash.LeftWall, this.spawnerGUID);
            isRightWall = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em2000RayCast.Hash.RightWall, this.spawnerGUID);

            // With a target, the forward and back rays follow the line to the target (3 and 2
            // units long) instead of the body's axes.
            if (MyThink != null && MyThink.Target != null)
            {
                SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em2000RayCast.Hash.FowardWall,
                    this.spawnerGUID,
                    eyePos,
                    MyThink.Target.Transform.Position - (GameObject.Transform.Position),
                    3.0f);

                SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em2000RayCast.Hash.BackWall,
                    this.spawnerGUID,
                    eyePos,
                    GameObject.Transform.Position - (MyThink.Target.Transform.Position),
                    2.0f);

                isFowardWall = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em2000RayCast.Hash.FowardWall, this.spawnerGUID);
                isBackWall = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em2000RayCast.Hash.BackWall, this.spawnerGUID);

                float targetdist = MathEx.distance(GameObject.Transform.Position, MyThink.Target.Transform.Position);
                // Line-of-sight checks run only within 4 units of the target; beyond that the
                // three between-target flags keep their previous values.
                if ( targetdist <= 4.0f)
                {
                    // Each ray end is the target's matching point: 0.2 up its Y axis, and 0.25 to
                    // the side for the left and right rays.
                    vec3 targetEyePos = MyThink.Target.Transform.Position + (MyThink.Target.Transform.AxisY * 0.2f);
                    
                    SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em2000RayCast.Hash.WallBetweenTarget,
                        this.spawnerGUID,
                        eyePos,
                        targetEyePos);

                    isWallBetweenTarget = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em2000RayCast.Hash.WallBetweenTarget, this.spawnerGUID);

                    vec3 targetLeftEyePos = targetEyePos - (MyThink.Target.Transform.AxisX * 0.25f);
                    SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em2000RayCast.Hash.WallBetweenTargetLeft,
                        this.spawnerGUID,
                        leftPos,
                        targetLeftEyePos);

                    isWallBetweenTargetLeft = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em2000RayCast.Hash.WallBetweenTargetLeft, this.spawnerGUID);

                    vec3 targetRightEyePos = targetEyePos + (MyThink.Target.Transform.AxisX * 0.25f);
                    SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em2000RayCast.Hash.WallBetweenTargetRight,
                        this.spawnerGUID,
                        rightPos,
                        targetRightEyePos);

                    isWallBetweenTargetRight = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em2000RayCast.Hash.WallBetweenTargetRight, this.spawnerGUID);
                }
            }
            else
            {
                // Without a target, the forward and back rays follow the body's own Z axis, and
                // the between-target flags are not touched.
                SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em2000RayCast.Hash.FowardWall,
                    this.spawnerGUID,
                    eyePos,
                    GameObject.Transform.AxisZ,
                    3.0f);

                SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em2000RayCast.Hash.BackWall,
                    this.spawnerGUID,
                    eyePos,
                    -GameObject.Transform.AxisZ,
                    2.0f);

                isFowardWall = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em2000RayCast.Hash.FowardWall, this.spawnerGUID);
                isBackWall = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em2000RayCast.Hash.BackWall, this.spawnerGUID);
            }
        }

        private void setupEventActionProcess()
        {
            // Both break handlers are registered with the event action controller, which fills
            // each handler's tag hashes and callbacks.
            MyGameEventActionController = GameObject.getComponent<GameEventActionController>();
            MyGameEventActionController.addProcess(processWindowBreak);
            MyGameEventActionController.addProcess(processWallBreak);
        }

        private void processWindowBreak(MotionDelegate.AddTagHandlerParam param)
        {
            // Both tags route to the same three callbacks, and each callback checks the tag to
            // tell them apart.
            param.Hashes.Add(Em2000MotionHash.Tag.EventActionState.Battle4WindowBreak);
            param.Hashes.Add(Em2000MotionHash.Tag.EventActionState.Battle4WindowBreakFallEnd);

            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
                if (myMotion != null)
                {
                    float frame = myMotion.Layer[0].Frame;

                    // Entering the break tag starts destruction on the event owner's
                    // MotionDestruct at the current motion frame.
                    if (arg.TagHash == Em2000MotionHash.Tag.EventActionState.Battle4WindowBreak)
                    {
                        MotionDestruct d = MyGameEventActionController.ownerObj.getComponent<MotionDestruct>();
                        if (d != null)
                        {
                            d.setBreak(GameObject, 0, frame);
                        }
                    }
                }
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
                // The event ends once the fall motion is within its last 20 frames. Example: with
                // an end frame of 120, any frame above 100 sets isEventEnd.
                if (arg.TagHash == Em2000MotionHash.Tag.EventActionState.Battle4WindowBreakFallEnd)
                {
                    float frame = myMotion.Layer[0].Frame;
                    float endFrame = myMotion.Layer[0].EndFrame;

                    if (frame > endFrame - 20.0f)
                    {
                        MyGameEventActionController.isEventEnd = true;
                    }
                }
            };

            param.Exit = delegate (MotionDelegate.HandlerArg arg)
            {
            };
        }

        private void processWallBreak(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em2000MotionHash.Tag.EventActionState.Battle4WallBreak);
            // These locals are captured by the three callbacks, so they carry state from Enter
            // through Run to Exit within this registration.
            Em2000OverrideActionController Em2000OverrideActionController = null;
            string eventSettingName = string.Empty;
            GameObject combinedDoor = null;
            float removeDoorColliderFrame = 215.0f;
            bool isRemoveDoorCollider = false;

            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
                // The override controller is looked up again on each Enter and cached in the
                // captured local for Exit.
                Em2000OverrideActionController = GameObject.getComponent<Em2000OverrideActionController>();

                if (MyThink != null && MyThink.memory.wallBreakSetInfo != null)
                {
                    eventSettingName = MyThink.memory.wallBreakSetInfo.eventSettingType.ToString();
                }

                if (myMotion != null)
                {
                    float frame = myMotion.Layer[0].Frame;

                    MotionDestruct d = MyGameEventActionController.ownerObj.getComponent<MotionDestruct>();
                    if (d != null)
                    {
                        // ?????????????????GPU????????????
                        uint type = 0;
                        // The destruction type is 1 when the event setting name contains "Front",
                        // and 0 otherwise.
                        if (eventSettingName.Contains("Front"))
                        {
                            type = 1;
                        }
                        d.setBreak(MyThink.GameObject, type, frame);
                    }
                }

                // ??????
                GameObject combinedWall = MyGameEventActionController.ownerObj.Transform.Parent.GameObject;
                if (combinedWall != null)
                {
                    Door door = Util.getComponentInChildren<Door>(combinedWall);
                    if (door != null)
                    {
                        combinedDoor = combinedWall;
                        door.GameObject.DrawSelf = false;
                        MyGameEventActionController.ownerObj.DrawSelf = true;
                    }
                }

                if (Em2000OverrideActionController != null)
                {
                    Em2000OverrideActionController.canOverrideAnimation = true;
                }
                // Resetting here lets the door collider removal happen once on each playback.
                isRemoveDoorCollider = false;
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
                if (MyThink == null)
                {
                    return;
                }

                if (myMotion != null)
                {
                    float frame = myMotion.Layer[0].Frame;
                    float endFrame = myMotion.Layer[0].EndFrame;

                    // ???????????
                    if (isRemoveDoorCollider == false && frame > removeDoorColliderFrame && combinedDoor != null)
                    {
                        Door door = Util.getComponentInChildren<Door>(combinedDoor);
                        if (door != null)
                        {
                            // NOTE: Door.OnDisable????????EffectController.Enabled = false?????????
                            Util.setActive(door.GameObject, false);
                            Colliders[] colliders = Util.getComponentsInChildren<Colliders>(door.GameObject);
                            foreach (var collider in colliders)
                            {
                                collider.Enabled = false;
                            }
                             
                            via.havok.RigidBody[] rigids = Util.getComponentsInChildren<via.havok.RigidBody>(door.GameObject);
                            foreach (var rigid in rigids)
                            {
                                rigid.Enabled = false;
                            }
                        }
                        isRemoveDoorCollider = true;

                        // ????????????
                        Util.setActive(MyGameEventActionController.ownerObj, true);
                    }

                    // As in the window break, the event ends within the last 20 frames of the
                    // motion.
                    if (frame > endFrame - 20.0f)
                    {
                        MyGameEventActionController.isEventEnd = true;
                    }
                }
            };

            param.Exit = delegate (MotionDelegate.HandlerArg arg)
            {
                // Exit gives up the override permission that Enter granted, clears the wall break
                // info and the remembered door, and makes the think component sense its target
                // again.
                if (Em2000OverrideActionController != null)
                {
                    Em2000OverrideActionController.canOverrideAnimation = false;
                }
                MyThink.memory.wallBreakSetInfo = null;
                combinedDoor = null;

                MyThink.forceSensedTarget();
            };
        }
    }
}
