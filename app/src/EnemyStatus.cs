/*
 * Common enemy status that other systems query. doAwake caches the think, sequence, animator,
 * movement, action, strike and damage components from the same game object. Each property answers
 * from one of them and returns a fixed default when that component is missing. Many flags read the
 * EnemyCommonTrack objects yielded by the SequenceController: permission-style flags are OR-ed so
 * one object suffices, and prohibition-style flags are AND-ed so one object blocks. Derived enemy
 * classes add idle, walk and run sources through the FromDerived hooks, which are checked before
 * the animator. Two nested serializable classes hold save data and support shallow cloning.
 */
using System;
using System.Collections.Generic;
using via;
using app.SequenceTrackObject;

namespace app
{
    public abstract class EnemyStatus : CharacterCommonStatus
    {
        #region 定義

        /// <summary>
        /// データセーブ用 - Enemy版
        /// </summary>
        [Serializable]
        public class EnemySaveDataClass : ICloneable
        {
            public Guid SaveGUID;

            public float Health;

            public float MaxHealth;

            public vec3 Position;

            public Quaternion Rotation;

            public string Name = "";

            public string FolderName = "";

            public bool IsUpdate = true;

            public bool IsDraw = true;

            public bool RequestSetColliderEnable = true;

            public bool CollidersEnable = true;

            public List<bool> CollidersEnableList = new List<bool>();

            public AI.CommonThinkState CommonnThinkState;

            public string ThinkState = "";

            /// <summary>
            /// MemberwiseClone makes a shallow copy. Value fields are copied, but the clone and the
            /// original share the same CollidersEnableList instance, so editing the list through
            /// one changes it for both.
            /// </summary>
            public EnemySaveDataClass Clone()
            {
                return (EnemySaveDataClass)this.MemberwiseClone();
            }

            #region ICloneable メンバ

            /// <summary>
            /// Explicit interface implementation, so callers going through ICloneable get the same
            /// shallow copy while the public Clone stays strongly typed.
            /// </summary>
            object ICloneable.Clone()
            {
                return this.Clone();
            }
            #endregion
        }
        /// <summary>
        /// スタンプ保存データクラス
        /// Enemy独自対応
        /// </summary>
        [Serializable]
        public class EnemyStampSaveDataClass : ICloneable
        {
            /// <summary>保存データの識別番号</summary>
            public Guid SaveGUID;

            /// <summary>保存データ格納場所</summary>
            public string FolderName = "";

            /// <summary>対応するEnemyのID</summary>
            public EnemyID SaveEnemyID;

            /// <summary>テクスチャデータ</summary>
            public RenderTargetTextureSaveData StampData = null;


            /// <summary>
            /// Dataの中にある一時データを消す
            /// </summary>
            public void clearTempData()
            {
                // Null-checked because StampData starts as null and may never be assigned.
                if (StampData != null)
                    StampData.clear();
            }


            /// <summary>
            /// コピー
            /// </summary>
			public EnemyStampSaveDataClass Clone()
            {
                // Shallow copy: the clone refers to the same StampData object as the original, so
                // clearTempData on either copy acts on that shared object.
                return (EnemyStampSaveDataClass)this.MemberwiseClone();
            }

            #region ICloneable メンバ

            object ICloneable.Clone()
            {
                return this.Clone();
            }
            #endregion

        }
        #endregion

        /// <summary>
        /// These components are cached by doAwake. Each may stay null when the game object lacks
        /// it, which is why the getters below check them for null before use.
        /// </summary>
        protected EnemyThinkBase EnemyThink = null;
        protected SequenceController _SequenceController = null;
        EnemyOrder EnemyOrder = null;
        protected MovementController movementController { get; set; }
        protected EnemyActionController enemyActionController { get; set; }
        protected EnemyStrikeController enemyStrikeController { get; set; }
        protected EnemyDamageController enemyDamageController { get; set; }

        SmoothAnimator SmoothAnim = null;

        /// <summary>
        /// Virtual so a derived status can report another character type; the base answers Enemy.
        /// </summary>
        virtual public CharacterDefine.Type charType { get { return CharacterDefine.Type.Enemy; } }

        #region IAIStatus
        /// <summary>
        /// The derived hook is checked first and wins when true. Otherwise the SmoothAnimator's
        /// idle state decides, and with no animator the answer is false.
        /// </summary>
        public bool IsIdle { get { if (IsIdleFromDerived) return true; return SmoothAnim != null ? SmoothAnim.IsIdle : false; } }
        protected virtual bool IsIdleFromDerived { get { return false; } }

        /// <summary>
        /// Virtual so a derived class can redefine moving; by default, walking or running counts as
        /// moving.
        /// </summary>
        public virtual bool IsMove { get { return IsMoveWalk || IsMoveRun; } }
        /// <summary>
        /// Same precedence as IsIdle: derived hook, then the animator's walk state, then false.
        /// </summary>
        public bool IsMoveWalk { get { if (IsMoveWalkFromDerived) return true; return SmoothAnim != null ? SmoothAnim.IsWalk : false; } }
        protected virtual bool IsMoveWalkFromDerived { get { return false; } }

        /// <summary>
        /// Same precedence again: derived hook, then the animator's run state, then false.
        /// </summary>
        public bool IsMoveRun { get { if (IsMoveRunFromDerived) return true; return SmoothAnim != null ? SmoothAnim.IsRun : false; } }
        protected virtual bool IsMoveRunFromDerived { get { return false; } }

        public virtual bool isCrouch { get { return false; } }
        public virtual bool isProne { get { return false; } }
        public virtual bool isSupine { get { return false; } }
        public virtual bool IsTurn { get { return false; } }
        /// <summary>
        /// Disappearing is forbidden while the base status reports an active event action.
        /// </summary>
        public virtual bool isForbidDisappear { get { if (isEventActionActive) return true; return false; } }

        /// <summary>
        /// False when no EnemyActionController was found; otherwise whatever the action controller
        /// grants.
        /// </summary>
        public virtual bool hasAttackRight { get { if (enemyActionController == null) return false; else return enemyActionController.hasAttackRight; } }
        public virtual bool canSetupBomb { get { return false; } }

        public virtual EnemyActionController.HiddenType hiddenType { get { return EnemyActionController.HiddenType.Invalid; } }


        /// <summary>
        /// Instance passed to every track query below together with the EnemyCommonTrack type
        /// argument.
        /// </summary>
        EnemyCommonTrack EnemyTrack = new EnemyCommonTrack();
        /// <summary>
        /// Attacking is true if any track object on the highest-weight layer has Attacking above
        /// zero. EnemyTrack is initialised at construction; the default is also returned while
        /// no sequence controller is set.
        /// </summary>
        public virtual bool IsAttack
        {
            get
            {
                if (EnemyTrack != null && _SequenceController != null)
                {
                    bool isPermit = false;
                    // The track query runs only when _SequenceController is set, which doAwake
                    // does; before that the default is returned.
                    _SequenceController.doSomethingFromHighestWeightTrackObj<EnemyCommonTrack>(0, EnemyTrack,
                        delegate (EnemyCommonTrack obj)
                        {
                            // OR accumulation: one track object with Attacking above zero is
                            // enough. For example, weights 0 and 0.4 give true, while weights at
                            // or below zero never set it.
                            isPermit |= obj.Attacking > 0.0f;
                        });
                    return isPermit;
                }

                return false;
            }
        }
        /// <summary>
        /// Overrides the base damage flag with the action controller's value, and is false without
        /// one.
        /// </summary>
        public override bool IsDamage { get { if (enemyActionController == null) return false; else return enemyActionController.hasDamage; } }

        /// <summary>
        /// Maps the damage controller's normalized health to a band by testing the lowest threshold
        /// first. Since the tests are strict, 0.1 is Dying, 0.25 is Weak, 0.59 is Weak, 0.6 and
        /// 0.99 are Normal, and 1.0 or more falls through to Full.
        /// </summary>
        public CharacterDefine.Vitality vitality
        {
            get
            {
                if (enemyDamageController != null)
                {
                    if (enemyDamageController.normalizedHealth < vitalityDying)
                        return CharacterDefine.Vitality.Dying;

                    else if (enemyDamageController.normalizedHealth < vitalityWeak)
                        return CharacterDefine.Vitality.Weak;

                    else if (enemyDamageController.normalizedHealth < 1.0f)
                        return CharacterDefine.Vitality.Normal;
                }
                // Reached at full health and also when no EnemyDamageController was cached.
                return CharacterDefine.Vitality.Full;
            }
        }
        /// <summary>
        /// Fixed thresholds on normalized health. vitalityDying has to stay below vitalityWeak, or
        /// the Weak band in vitality could never be returned.
        /// </summary>
        public float vitalityWeak { get { return 0.6f; } }
        public float vitalityDying { get { return 0.25f; } }

        public virtual bool isPullAhead { get { if (enemyActionController == null) return false; else return enemyActionController.hasPullAhead; } }
        public virtual bool IsWander { get { return false; } }
        public virtual bool IsChase { get { return false; } }

        public bool IsHomingable
        {
            get
            {
                bool homing = false;
                if (EnemyTrack != null && _SequenceController != null)
                {
                    // もしトラック情報が無い場合は常にfalseを返す
                    _SequenceController.doSomethingFromHighestWeightTrackObj<EnemyCommonTrack>(0, EnemyTrack,
                        delegate (EnemyCommonTrack obj)
                        {
                            // Any one track object that allows homing makes the enemy homingable.
                            homing |= obj.IsHomingable;
                        });
                }

                return homing;
            }
        }
        /// <summary>
        /// Same OR rule as IsAttack, on the CancelToAttack weight: permitted when any track object
        /// has it above zero, and false without a sequence controller.
        /// </summary>
        public virtual bool IsCancelToAttack
        {
            get
            {
                if (EnemyTrack != null && _SequenceController != null)
                {
                    bool isPermit = false;
                    _SequenceController.doSomethingFromHighestWeightTrackObj<EnemyCommonTrack>(0, EnemyTrack,
                                delegate (EnemyCommonTrack obj)
                                {
                                    isPermit |= obj.CancelToAttack > 0.0f;
                                });
                    return isPermit;
                }

                return false;
            }
        }
        /// <summary>
        /// Same OR rule on the CancelToMove weight; false without a sequence controller.
        /// </summary>
        public virtual bool IsCancelToMove
        {
            get
            {
                if (EnemyTrack != null && _SequenceController != null)
                {
                    bool isPermit = false;
                    _SequenceController.doSomethingFromHighestWeightTrackObj<EnemyCommonTrack>(0, EnemyTrack,
                        delegate (EnemyCommonTrack obj)
                        {
                            isPermit |= obj.CancelToMove > 0.0f;
                        });
                    return isPermit;
                }

                return false;
            }
        }
        /// <summary>
        /// Opposite default to the cancel flags above. Cancelling into damage is allowed unless
        /// some track object has InvalidCancelToDamage above zero. It stays allowed when there is
        /// no sequence controller or no object reaches the callback. For example, weights 0 and 0.2
        /// give false.
        /// </summary>
        public bool IsCancelToDamage
        {
            get
            {
                if (EnemyTrack != null && _SequenceController != null)
                {
                    bool isPermit = true;
                    _SequenceController.doSomethingFromHighestWeightTrackObj<EnemyCommonTrack>(0, EnemyTrack,
                        delegate (EnemyCommonTrack obj)
                        {
                            isPermit &= !(obj.InvalidCancelToDamage > 0.0f);
                        });
                    return isPermit;
                }

                return true;
            }
        }
        /// <summary>
        /// Same AND rule as IsCancelToDamage, using InvalidCancelToGrapple; permitted by default.
        /// </summary>
        public bool IsCancelToGrapple
        {
            get
            {
                if (EnemyTrack != null && _SequenceController != null)
                {
                    bool isPermit = true;
                    _SequenceController.doSomethingFromHighestWeightTrackObj<EnemyCommonTrack>(0, EnemyTrack,
                        delegate (EnemyCommonTrack obj)
                        {
                            isPermit &= !(obj.InvalidCancelToGrapple > 0.0f);
                        });
                    return isPermit;
                }

                return true;
            }
        }
        /// <summary>
        /// OR rule on the CancelToAction weight; false by default.
        /// </summary>
        public bool IsCancelToAction
        {
            get
            {
                if (EnemyTrack != null && _SequenceController != null)
                {
                    bool isPermit = false;
                    _SequenceController.doSomethingFromHighestWeightTrackObj<EnemyCommonTrack>(0, EnemyTrack,
                        delegate (EnemyCommonTrack obj)
                        {
                            isPermit |= obj.CancelToAction > 0.0f;
                        });
                    return isPermit;
                }

                return false;
            }
        }

        /// <summary>
        /// AND over IsPermitToGrapple: every track object reached must permit it. With none
        /// reached, or with no sequence controller, grappling is permitted.
        /// </summary>
        public bool isPermitToGrapple
        {
            get
            {
                if (EnemyTrack != null && _SequenceController != null)
                {
                    bool isPermit = true;
                    _SequenceController.doSomethingFromHighestWeightTrackObj<EnemyCommonTrack>(0, EnemyTrack,
                        delegate (EnemyCommonTrack obj)
                        {
                            isPermit &= obj.IsPermitToGrapple;
                        });
                    return isPermit;
                }

                return true;
            }
        }
        /// <summary>
        /// False until an action controller exists and reports the end of its sequence.
        /// </summary>
        public bool isSeqEnd { get { return enemyActionController == null ? false : enemyActionController.isSeqEnd; } }
        /// <summary>
        /// Defaults to true without an action controller; otherwise it is the inverse of that
        /// controller's forbid flag.
        /// </summary>
        public bool isLoverBandForPosition { get { return enemyActionController == null ? true : !enemyActionController.isForbidLoverBand; } }

        /// <summary>
        /// OR over IsSuspendable: one track object allowing suspension is enough; false by default.
        /// </summary>
        public bool isSuspendable
        {
            get
            {
                if (EnemyTrack != null && _SequenceController != null)
                {
                    bool isPermit = false;
                    _SequenceController.doSomethingFromHighestWeightTrackObj<EnemyCommonTrack>(0, EnemyTrack,
                        delegate (EnemyCommonTrack obj)
                        {
                            isPermit |= obj.IsSuspendable;
                        });
                    return isPermit;
                }

                return false;
            }
        }

        /// <summary>
        /// True when any track object has a positive Free weight; fFreeTrack gives the weight
        /// itself.
        /// </summary>
        public bool isFreeTrack
        {
            get
            {
                if (EnemyTrack != null && _SequenceController != null)
                {
                    bool isFree = false;
                    _SequenceController.doSomethingFromHighestWeightTrackObj<EnemyCommonTrack>(0, EnemyTrack,
                        delegate (EnemyCommonTrack obj)
                        {
                            isFree |= obj.Free > 0.0f;
                        });
                    return isFree;
                }

                return false;
            }
        }
        /// <summary>
        /// Largest Free weight among the track objects, never below zero. Weights 0.3 and 0.7 give
        /// 0.7. A lone weight of -0.5 leaves the starting 0, because only values at least as large
        /// as the current one replace it.
        /// </summary>
        public float fFreeTrack
        {
            get
            {
                float fFree = 0.0f;
                if (EnemyTrack != null && _SequenceController != null)
                {
                    _SequenceController.doSomethingFromHighestWeightTrackObj<EnemyCommonTrack>(0, EnemyTrack,
                        delegate (EnemyCommonTrack obj)
                        {
                            if (fFree <= obj.Free)
                                fFree = obj.Free;
                        });
                }
                return fFree;
            }
        }

        /// <summary>
        /// These forward action-controller queries and answer false when no action controller was
        /// cached.
        /// </summary>
        public bool isNavigationCorrectable { get { return enemyActionController == null ? false : enemyActionController.isNavigationCorrectable; } }
        public bool isFinishedDead { get { return enemyActionController == null ? false : enemyActionController.isFinishedDead; } }
        public bool isInCamera { get { return enemyActionController == null ? false : enemyActionController.isInCamera; } }
        public bool isOccluded { get { return enemyActionController == null ? false : enemyActionController.isOccluded; } }
        public bool isNeedOccludedCheckForDeadEnd { get { return enemyActionController == null ? false : enemyActionController.isNeedOccludedCheck; } }

        public virtual bool isGuard { get { return false; } }
        public virtual bool isGuardSuccess { get { return false; } }
        /// <summary>
        /// Enemies report true here, overriding the base status.
        /// </summary>
        public override bool isSpoutRisotto { get { return true; } }

        /// <summary>
        /// Taken from the strike controller's latest strike result; without a strike controller,
        /// this and the next two flags are false.
        /// </summary>
        public virtual bool isTargetGuarded { get { if (enemyStrikeController == null) return false; else return enemyStrikeController.strikeResult.isTargetGuarded; } }
        public bool isStrikeHitted { get { if (enemyStrikeController == null) return false; else return enemyStrikeController.strikeResult.isStrikeHitted; } }
        public bool isStrikeDamaged { get { if (enemyStrikeController == null) return false; else return enemyStrikeController.strikeResult.isStrikeDamaged; } }
        /// <summary>
        /// Auto-property written from outside; nothing in this class assigns it.
        /// </summary>
        public bool isAppeared { get; set; }
        public virtual bool isSelfSuspended { get { return false; } }

        /// <summary>
        /// Counts as falling while the movement controller reports a fall, and also whenever it has
        /// found no ground, even if IsFall is false.
        /// </summary>
        public bool isFalling
        {
            get
            {
                if (movementController == null)
                    return false;

                return movementController.IsFall || !movementController.IsFoundGround;
            }
        }
        /// <summary>
        /// Plain flags set from outside; this class only exposes them.
        /// </summary>
        public bool isSlippingFire { get; set; }
        public bool isSlippingAcid { get; set; }

        /// <summary>
        /// Discovered means the think component exists and currently holds a target; if either is
        /// null, the enemy reads as not discovered.
        /// </summary>
        public virtual bool isDiscovery { get { return EnemyThink == null ? false : EnemyThink.Target == null ? false : true; } }
        /// <summary>
        /// The base enemy never reports battle mode; derived classes can override this.
        /// </summary>
        public virtual bool isBattleMode() { return false; }
        /// <summary>
        /// An enemy counts as an NPC unless its label carries the PlThreat attribute.
        /// </summary>
        public virtual bool isNpc
        {
            get
            {
                if (Label.hasAttribute(ObjectLabel.Attribute.PlThreat))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// OR over IsStepForwardStart across the track objects; false without a sequence
        /// controller.
        /// </summary>
        public bool isStepForwardStart
        {
            get
            {
                if (EnemyTrack != null && _SequenceController != null)
                {
                    bool stepForward = false;
                    _SequenceController.doSomethingFromHighestWeightTrackObj<EnemyCommonTrack>(0, EnemyTrack,
                        delegate (EnemyCommonTrack obj)
                        {
                            stepForward |= obj.IsStepForwardStart;
                        });
                    return stepForward;
                }

                return false;
            }
        }

        /// <summary>
        /// OR over IsNeedVerticalToGround: one track object asking for it is enough; false by
        /// default.
        /// </summary>
        public bool isNeedVerticalToGround
        {
            get
            {
                if (EnemyTrack != null && _SequenceController != null)
                {
                    bool variable = false;
                    _SequenceController.doSomethingFromHighestWeightTrackObj<EnemyCommonTrack>(0, EnemyTrack,
                        delegate (EnemyCommonTrack obj)
                        {
                            variable |= obj.IsNeedVerticalToGround;
                        });
                    return variable;
                }

                return false;
            }
        }

        /// <summary>
        /// OR over IsEnableVisionSensorInEvent: one track object enabling the vision sensor during
        /// an event is enough; false by default.
        /// </summary>
        public bool isEnableVisionSensorInEvent
        {
            get
            {
                if (EnemyTrack != null && _SequenceController != null)
                {
                    bool variable = false;
                    _SequenceController.doSomethingFromHighestWeightTrackObj<EnemyCommonTrack>(0, EnemyTrack,
                        delegate (EnemyCommonTrack obj)
                        {
                            variable |= obj.IsEnableVisionSensorInEvent;
                        });
                    return variable;
                }

                return false;
            }
        }

        /// <summary>
        /// Same OR rule for the hearing sensor during an event; false by default.
        /// </summary>
        public bool isEnableHearingSensorInEvent
        {
            get
            {
                if (EnemyTrack != null && _SequenceController != null)
                {
                    bool variable = false;
                    _SequenceController.doSomethingFromHighestWeightTrackObj<EnemyCommonTrack>(0, EnemyTrack,
                        delegate (EnemyCommonTrack obj)
                        {
                            variable |= obj.IsEnableHearingSensorInEvent;
                        });
                    return variable;
                }

                return false;
            }
        }
        #endregion

        /// <summary>
        /// Runs base.doAwake first, then looks up each component on this game object once. The
        /// getters above read these cached references, so queries made before doAwake find nulls
        /// and return their defaults.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            EnemyThink = GameObject.getComponent<EnemyThinkBase>();
            _SequenceController = GameObject.getComponent<SequenceController>();
            EnemyOrder = GameObject.getComponent<EnemyOrder>();
            SmoothAnim = GameObject.getComponent<SmoothAnimator>();
            movementController = GameObject.getComponent<MovementController>();
            enemyActionController = GameObject.getComponent<EnemyActionController>();
            enemyStrikeController = GameObject.getComponent<EnemyStrikeController>();
            enemyDamageController = GameObject.getComponent<EnemyDamageController>();
        }
    }
}
