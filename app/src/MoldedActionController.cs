/*
 * Runs per-frame battle logic for one enemy on top of EnemyActionController, keeping its shared
 * state in a BattleConditionBase object that doAwake builds through an overridable factory.
 * doUpdate counts down the attack and grapple intervals and advances the target-sighting timers
 * that canSelfSuspend reads. It also scales root motion by distance, records target distances and
 * forwards queued actions. doLateUpdate rebuilds event flags from the sequence track objects and
 * kills the enemy after a large height change. recoveryAll and setSpawnInfo reset and configure
 * that state. Calls that can come from elsewhere take LockObject around their writes to the queue
 * or the condition.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using app.Collision;
using app.Havok;
using app.AI;
using app.SequenceTrackObject;

namespace app
{
    /// <summary>
    /// Subclasses extend this controller through virtual hooks: createBattleCondition,
    /// wantToAttackRight, the Loverband range getters, processLoverband and processFoundTarget. The
    /// base versions return neutral values such as false, 0 or 1.
    /// </summary>
    public class MoldedActionController : EnemyActionController
    {
        /// <summary>
        /// Holds mutable per-enemy state that is read and written every frame. The constructor
        /// calls reset, so a new instance and one cleared by recoveryAll start from the same
        /// values.
        /// </summary>
        public class BattleConditionBase
        {
            //欠損
            public bool isLostLeftArm;
            public bool isLostRightArm;
            public bool isLostLeftLeg;
            public bool isLostRightLeg;
            public bool isLostHead;

            //ダメージ

            public bool isLostLeftArmByDamage;
            public bool isLostRightArmByDamage;
            public bool isLostLeftLegByDamage;
            public bool isLostRightLegByDamage;
            public bool isLostHeadByDamage;

            //自己硬直
            public SuspendStatusType suspendStatus;
            /// <summary>
            /// Set together with isSafeZoneSituation by requestSafeZoneSituation; only reset clears
            /// it.
            /// </summary>
            public bool isSelfSuspended;
            public bool isUseSelfSuspend;
            /// <summary>
            /// canSelfSuspend compares foundSightToTargetElapsedTimer against this value. A
            /// negative value removes the wait, so self-suspend can pass as soon as sight is on.
            /// </summary>
            public float selfSuspendTime;
            /// <summary>
            /// processFoundTarget adds sight time only after elapsedReserveTimer reaches this
            /// value; zero or below skips the wait. setSpawnInfo picks which spawn parameter fills
            /// it.
            /// </summary>
            public float selfSuspendReserveTime;

            //安置
            public bool isSafeZoneSituation;

            //アニメーション速度
            public float suspendAnimationSpeedRate;
            public float resumeAnimationSpeedRate;
            
            //インターバル
            public float attackIntervalTimer;
            /// <summary>
            /// doUpdate decrements both interval timers by the frame time and clamps them at zero.
            /// </summary>
            public float grappleIntervalTimer;

            //失敗遷移
            public bool isSucceededAttackToGrapple;

            //ラグドール
            public bool isTriggeredStartRagdoll;

            //プレイヤー認識
            //プレイヤーの視線が思考対象に向いた
            public bool isFoundSightToTarget;
            //プレイヤーの視線が思考対象に向いている時間
            public float foundSightToTargetElapsedTimer;
            //思考対象を見つけたことがあるが、プレイヤーの視線が思考対象の視線に向いたことがまだない
            public bool isNotFoundTargetAndSightToTargetEvenOnce;
            //思考対象を見つけたことがあるか
            public bool isFoundTargetEvenOnce;
            //思考対象を見つけた時間
            public float foundTargetElapsedTimer;
            //猶予時間
            public float elapsedReserveTimer;

            //現在プレイヤーを視認しているか
            public bool isFoundSightToPlayer;

            public bool isFoundSightToPlayerCompleted;

            //着地標準　着地してからは遷移をスキップ
            public bool isCheckLanding;

            //次に直立に入る前に起き上がりモーションをさせる
            public bool isNeedTransitionToStandup;

            //リクエスト遷移用
            public bool isNeedTransitionToNext;

            //顔の向き
            public FaceDirectionType faceDirection;

            //イベント
            public StandingType standingType;
            public bool isForceCancel;
            public bool isUpdatableHearing;
            /// <summary>
            /// Grows in giveDamage by StunMax times stunRate for every hit and is cleared only by
            /// reset.
            /// </summary>
            public float counterStunValue;
            public bool isHeadKillServiceTiming;

            /// <summary>
            /// Grows only while the target's status is a PlayerStatus with isGunAim set and
            /// isOccluded is false.
            /// </summary>
            public float aimedTimer;
            public uint cancelTiming;
            public uint counterChanceTiming;

            /// <summary>
            /// Written together with isSucceededAttackToGrapple in successAttackToGrapple, under
            /// LockObject.
            /// </summary>
            public int transitionGrappleType;

            /// <summary>
            /// Besides false and zero, this restores the two animation speed rates to 1,
            /// isUpdatableHearing to true, faceDirection to Upward and standingType to Standing.
            /// recoveryAll calls it through baseBattleCondition, so an override in a derived
            /// condition type also runs there.
            /// </summary>
            public virtual void reset()
            {
                isLostLeftArm = false;
                isLostRightArm = false;
                isLostLeftLeg = false;
                isLostRightLeg = false;
                isLostHead = false;
                isLostLeftArmByDamage = false;
                isLostRightArmByDamage = false;
                isLostLeftLegByDamage = false;
                isLostRightLegByDamage = false;
                isLostHeadByDamage = false;
                suspendStatus = SuspendStatusType.None;
                isSelfSuspended = false;
                isUseSelfSuspend = false;
                selfSuspendTime = 0f;
                selfSuspendReserveTime = 0f;
                isSafeZoneSituation = false;
                suspendAnimationSpeedRate = 1f;
                resumeAnimationSpeedRate = 1f;
                attackIntervalTimer = 0f;
                grappleIntervalTimer = 0f;
                isSucceededAttackToGrapple = false;
                isTriggeredStartRagdoll = false;
                isFoundSightToTarget = false;
                isNotFoundTargetAndSightToTargetEvenOnce = false;
                foundSightToTargetElapsedTimer = 0f;
                isFoundTargetEvenOnce = false;
                foundTargetElapsedTimer = 0f;
                elapsedReserveTimer = 0f;
                isFoundSightToPlayer = false;
                isFoundSightToPlayerCompleted = false;
                isCheckLanding = false;
                isNeedTransitionToStandup = false;
                isNeedTransitionToNext = false;
                faceDirection = FaceDirectionType.Upward;
                standingType = StandingType.Standing;
                isForceCancel = false;
                isUpdatableHearing = true;
                counterStunValue = 0f;
                isHeadKillServiceTiming = false;
                aimedTimer = 0f;
                cancelTiming = 0;
                counterChanceTiming = 0;
                transitionGrappleType = 0;
            }

            public BattleConditionBase()
            {
                reset();
            }
        }

        /// <summary>
        /// Serialized configuration entry that pairs a part type with the prefab instantiated for
        /// it by remakeLostPartsList.
        /// </summary>
        [Serializable]
        public class LostPartsUnit
        {
            public enum Type
            {
                Head = 0,
                LeftArm,
                RightArm,
                LeftLeg,
                RightLeg,
                Body,
                Blade,
            }

            [DataMember]
            public Type PartsType = default(Type);

            [DataMember]
            public Prefab RigidbodyPrefab;
        }

        /// <summary>
        /// Runtime counterpart of a LostPartsUnit, holding the instantiated object or null when the
        /// unit has no valid prefab.
        /// </summary>
        public class LostPartsWork
        {
            public GameObject RigidbodyObject;
        }

        [DataMember]
        [Description("欠損情報")]
        protected List<LostPartsUnit> LostPartsList = new List<LostPartsUnit>();

        /// <summary>
        /// Keyed by part type. Dictionary.Add throws on a duplicate key, so LostPartsList must not
        /// hold two units with the same PartsType when remakeLostPartsList runs.
        /// </summary>
        protected Dictionary<LostPartsUnit.Type, LostPartsWork> LostPartsWorks = new Dictionary<LostPartsUnit.Type, LostPartsWork>();

        [IgnoreDataMember]
        public MoldedTrack moldedTrack = new MoldedTrack();

        [DataMember]
        [Description("デバッグ用に公開")]
        private BattleConditionBase BattleCondition;
        /// <summary>
        /// Returns null until doAwake has run createBattleCondition, so doUpdate and the other
        /// users depend on doAwake running first.
        /// </summary>
        public BattleConditionBase baseBattleCondition
        {
            get
            {
                return BattleCondition;
            }
        }

        [DataMember]
        [Description("スタンプ用レンダーターゲットの最大数")]
        private int RenderTargetNum = 1;

        protected AIVisionSensor visionSensor { get; private set; }

        protected AIHearingSensor hearingSensor { get; private set; }

        protected RagdollCharacter ragdollCharacter { get; private set; }

        /// <summary>
        /// Kept paused at PlaySpeed 0 after doStart; its frame is chosen only through
        /// setRenderTargetIndex.
        /// </summary>
        private via.timeline.Timeline RenderTargetTimeline;

        protected Joint subCharacterJoint;

        /// <summary>
        /// Guards reserveActions and the battle-condition writes made by requestAction,
        /// recoveryAll, setSpawnInfo and the grapple methods.
        /// </summary>
        private object LockObject = new object();

        /// <summary>
        /// Any of the three cached components may be absent and stay null. doUpdate and recoveryAll
        /// check visionSensor and hearingSensor before using them.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            BattleCondition = createBattleCondition();
            visionSensor = GameObject.getComponent<AIVisionSensor>();
            hearingSensor = GameObject.getComponent<AIHearingSensor>();
            ragdollCharacter = GameObject.getComponent<RagdollCharacter>();
        }

        /// <summary>
        /// Kicks the timeline once and then freezes it, so the displayed frame changes only through
        /// setRenderTargetIndex. Without a target object, an error is logged and
        /// setRenderTargetIndex does nothing.
        /// </summary>
        protected override void doStart()
        {
            base.doStart();
            GameObject timelineObject = RenderTargetTimelineObj.Target;
            if (timelineObject != null)
            {
                var kicker = timelineObject.getComponent<TimeLineKicker>();
                kicker.requestKick();
                RenderTargetTimeline = timelineObject.getComponent<via.timeline.Timeline>();
                if (RenderTargetTimeline != null)
                {
                    RenderTargetTimeline.PlaySpeed = 0f;
                }
            }
            else
            {
                via.debug.errorLine("MoldedActionController: スタンプ用レンダーターゲットの切り替えタイムラインを登録してください");
            }
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            //インターバルの処理
            baseBattleCondition.attackIntervalTimer -= Application.ElapsedSecond;
            // Clamping stops the value going negative. For example, 0.01 left minus a 0.016 frame
            // gives -0.006, which is stored as 0.
            if (baseBattleCondition.attackIntervalTimer <= 0)
            {
                baseBattleCondition.attackIntervalTimer = 0;
            }
            baseBattleCondition.grappleIntervalTimer -= Application.ElapsedSecond;
            if (baseBattleCondition.grappleIntervalTimer <= 0)
            {
                baseBattleCondition.grappleIntervalTimer = 0;
            }

            //targetの発見関連の更新処理
            if (enemyThink.Target != null)
            {
                // Latches true the first frame a target exists; only reset clears it.
                baseBattleCondition.isFoundTargetEvenOnce = true;
                baseBattleCondition.foundTargetElapsedTimer += Application.ElapsedSecond;

                var targetChara = enemyThink.targetStatus as PlayerStatus;
                if (targetChara != null && targetChara.isGunAim == true)
                {
                    if (isOccluded == false)
                    {
                        baseBattleCondition.aimedTimer += Application.ElapsedSecond;
                    }
                }
            }

            //ここからはリクエストの処理フロー
            //攻撃許可リクエスト
            if (wantToAttackRight())
            {
                // Sent every frame that wantToAttackRight holds. The base override returns false,
                // so only subclasses issue this request.
                AIWorldBlackBoard.Instance.requestAttackPermit(GameObject, enemyThink.Target, AttackPermitGroupID);
            }

            //lookatの禁止
            if (lookAtController != null)
            {
                // Each frame, the look-at forbid flag, vision updates and hearing stop state are
                // copied from their current flags. isUpdatableHearing was written by the previous
                // doLateUpdate.
                lookAtController.forbid = isPermitLookAt == false;
            }
            if (visionSensor != null)
            {
                visionSensor.isUpdatableVision = isUpdatableVision;
            }
            if (hearingSensor != null)
            {
                // IsStop receives the negation of isUpdatableHearing.
                hearingSensor.IsStop = !baseBattleCondition.isUpdatableHearing;
            }

            if(enemyThink.Target != null)
            {
                // Sighting timers advance only while a target exists; without one they keep their
                // values.
                processFoundTarget();
            }

            // Runs even with no target, because processLoverband decides through
            // isUpdatableLoverband whether to ramp the scale or restore the default.
            processLoverband();
            processDistanceHistory();

            //予約されたアクションを取得実行
            reserveActions.ForEach(code =>
            {
                myCommandActionController.requestCommandAction(code);
            });
            // Queued codes are forwarded in insertion order and the list is then emptied, so each
            // code is requested once.
            reserveActions.Clear();
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            if(moldedTrack != null)
            {
                // Each frame these four values fall back to their defaults before any track
                // objects are folded in. If no track object exists, the defaults stand.
                baseBattleCondition.standingType = StandingType.Standing;
                baseBattleCondition.isForceCancel = false;
                baseBattleCondition.isUpdatableHearing = true;
                baseBattleCondition.isHeadKillServiceTiming = false;

                // Standing takes the value of the last object visited. Force cancel and head-kill
                // timing are ORed, so any object that sets them turns them on. Hearing is ANDed,
                // so one object with IsUpdatableHearing false stops hearing.
                mySequenceController.doSomethingFromHighestWeightTrackObj(0, moldedTrack, (MoldedTrack obj) =>
                {
                    baseBattleCondition.standingType = obj.Standing;
                    baseBattleCondition.isForceCancel |= obj.IsForceCancel;
                    baseBattleCondition.isUpdatableHearing &= obj.IsUpdatableHearing;
                    baseBattleCondition.isHeadKillServiceTiming |= obj.IsHeadKillServiceTiming;
                });
            }
            //死ぬほど落下したら
            if (via.math.abs(GameObject.Transform.Position.y - spawnedPosition.y) >= 20.0f)
            {
                // Uses the absolute height change from spawnedPosition, so rising 20 units counts
                // as well as falling. For example, spawned at y 5 and now at -15.2 gives 20.2,
                // which calls finishDead(false).
                finishDead(false);
            }
        }

        /// <summary>
        /// Overridden to supply a derived condition type; doAwake calls it once.
        /// </summary>
        protected virtual BattleConditionBase createBattleCondition()
        {
            return new BattleConditionBase();
        }

        /// <summary>
        /// Destroys the previously instantiated part objects before rebuilding one work entry per
        /// configured unit. A unit without a valid prefab still gets an entry whose object is null.
        /// Instantiated objects are parented to this GameObject, and the three Wwise switches
        /// return to their ON values.
        /// </summary>
        protected void remakeLostPartsList()
        {
            foreach (var pair in LostPartsWorks)
            {
                if (pair.Value.RigidbodyObject != null)
                {
                    GameObject.destroy(pair.Value.RigidbodyObject);
                }
            }
            LostPartsWorks.Clear();

            LostPartsList.ForEach(unit =>
            {
                LostPartsWork work = new LostPartsWork();
                if (unit.RigidbodyPrefab != null && unit.RigidbodyPrefab.Valid)
                {
                    work.RigidbodyObject = unit.RigidbodyPrefab.instantiate();
                }
                if (work.RigidbodyObject != null)
                {
                    Util.connectParent(GameObject, work.RigidbodyObject);
                }
                LostPartsWorks.Add(unit.PartsType, work);
            });

            wwiseSwitchListForHead = WwiseSwitchList.HeadON;
            wwiseSwitchListForLeftArm = WwiseSwitchList.LeftArmON;
            wwiseSwitchListForRightArm = WwiseSwitchList.RightArmON;
        }

        protected virtual bool wantToAttackRight()
        {
            return false;
        }

        protected List<ActionCode> reserveActions = new List<ActionCode>();
        /// <summary>
        /// Only queues the code under LockObject; the next doUpdate forwards it to
        /// myCommandActionController.
        /// </summary>
        public virtual void requestAction(ActionCode actionCode)
        {
            lock (LockObject)
            {
                reserveActions.Add(actionCode);
            }
        }

        /// <summary>
        /// Clears movement flags, sensors, the battle condition, part objects, queued actions and
        /// the distance history. It then restores every MoldedMotionHash FSM variable to 0 before
        /// resetting the plain motion variables, and re-enables UpdateSelf on every volume
        /// occludee.
        /// </summary>
        public override void recoveryAll()
        {
            base.recoveryAll();

            lock (LockObject)
            {
                movementController.IsVerticalToGround = false;
                movementController.IsFall = false;
                if (visionSensor != null)
                {
                    visionSensor.clear();
                }
                if (hearingSensor != null)
                {
                    hearingSensor.clear();
                }
                if (baseBattleCondition != null)
                {
                    baseBattleCondition.reset();
                }
                remakeLostPartsList();
                reserveActions.Clear();
                distanceHistory.Clear();

                if (myMotionManager != null)
                {
                    MoldedMotionHash.Hashes.ForEach(hash =>
                    {
                        //マスターブレンドも以降の接続も初期値に戻す
                        myMotionManager.resetMotionFsmVariable(hash, 0);
                    });
                    MoldedMotionHash.Hashes.ForEach(hash =>
                    {
                        //変数を初期化
                        myMotionManager.resetMotionVariable(hash);
                    });
                }

                volumeOccludees.ForEach(o =>
                { 
                    o.GameObject.UpdateSelf = true; 
                });
            }
        }

        /// <summary>
        /// Copies the self-suspend switch and time from the spawn parameters. When
        /// IsSelfSuspendedEvenOnce is true, selfSuspendReserveTime is used; otherwise
        /// selfSuspendReserveTimeEvenOnce is.
        /// </summary>
        public override void setSpawnInfo(EnemySpawnInfo info, EnemySpawnInfoOptionBase option)
        {
            base.setSpawnInfo(info, option);

            lock (LockObject)
            {
                //自己硬直
                baseBattleCondition.isUseSelfSuspend = info.suspendParameter.isUseSelfSuspend;
                baseBattleCondition.selfSuspendTime = info.suspendParameter.selfSuspendTime;
                //一回でも見つけられていた場合と見つけられたことがない場合で、指定する予約時間
                if (info.IsSelfSuspendedEvenOnce == true)
                {
                    baseBattleCondition.selfSuspendReserveTime = info.suspendParameter.selfSuspendReserveTime;
                }
                else
                {
                    baseBattleCondition.selfSuspendReserveTime = info.suspendParameter.selfSuspendReserveTimeEvenOnce;
                }
            }
        }

        /// <summary>
        /// Adds the scaled stun, for example StunMax 10 with stunRate 0.5 adds 5. It also makes the
        /// vision sensor register the attacker directly. If any attacking object carries a Bomb
        /// component, releaseBomb is called once.
        /// </summary>
        public override void giveDamage(HitController.DamageInfo damageInfo, Dictionary<PartsType, float> stunPartsByDamage)
        {
            base.giveDamage(damageInfo, stunPartsByDamage);
            baseBattleCondition.counterStunValue += damageInfo.StunMax * stunRate;

            //攻撃者を確認している
            if (visionSensor != null)
            {
                visionSensor.senseDirect(damageInfo.attackOwner);
            }

            if (damageInfo.AttackGameObjectList.Find(g =>
            {
                var bomb = g.getComponent<Bomb>();
                if (bomb != null) return true;
                return false;
            }) != null)
            {
                releaseBomb();
            }
        }

        /// <summary>
        /// Repeats only the bomb check from giveDamage; there is no stun accumulation or sensing on
        /// death.
        /// </summary>
        public override void giveDie(HitController.DamageInfo damageInfo)
        {
            base.giveDie(damageInfo);
            if (damageInfo.AttackGameObjectList.Find(g =>
            {
                var bomb = g.getComponent<Bomb>();
                if (bomb != null) return true;
                return false;
            }) != null)
            {
                releaseBomb();
            }
        }

        /// <summary>
        /// All four checks must pass. With selfSuspendTime 2, a sight timer of exactly 2.0 still
        /// returns false and 2.01 returns true. Because processFoundTarget zeroes the timer on
        /// losing sight, the sight must be continuous.
        /// </summary>
        protected override bool canSelfSuspend()
        {
            //自己硬直をしない
            if (baseBattleCondition.isUseSelfSuspend == false)
            {
                return false;
            }

            //プレイヤーを見つけたことがない
            if (baseBattleCondition.isFoundTargetEvenOnce == false)
            {
                return false;
            }

            //プレイヤーの視線がない
            if (baseBattleCondition.isFoundSightToTarget == false)
            {
                return false;
            }

            //プレイヤーの視線がある時間が硬直する時間に達していない
            if (baseBattleCondition.foundSightToTargetElapsedTimer <= baseBattleCondition.selfSuspendTime && baseBattleCondition.selfSuspendTime >= 0.0f)
            {
                return false;
            }

            return true;
        }

        public override void requestSafeZoneSituation()
        {
            base.requestSafeZoneSituation();
            baseBattleCondition.isSafeZoneSituation = true;
            baseBattleCondition.isSelfSuspended = true;
        }

        [DataMember]
        [Description("スタンプ用レンダーターゲットの切り替えタイムライン入りGameObject")]
        private GameObjectRef RenderTargetTimelineObj;

        /// <summary>
        /// Ramping applies only with a target, when Loverband is not forbidden and the enemy is not
        /// grappling.
        /// </summary>
        protected virtual bool isUpdatableLoverband()
        {
            if (enemyThink.Target != null && isForbidLoverBand == false && enemyStatus.IsGrapple == false)
            {
                return true;
            }
            return false;
        }

        protected virtual bool canLoverbandRally()
        {
            float inScale = getLoverbandInRangeForRootTranslate();
            if (inScale <= 0f) return false;
            return false;
        }

        protected virtual float defaultScaleForLoverband()
        {
            return 1.0f;
        }

        /// <summary>
        /// With both base ranges at 0, processLoverband gives scale 0 only at zero distance and the
        /// default scale at any other distance.
        /// </summary>
        protected virtual float getLoverbandOutRangeForRootTranslate()
        {
            return 0f;
        }

        protected virtual float getLoverbandInRangeForRootTranslate()
        {
            return 0f;
        }

        /// <summary>
        /// Wraps the index into the frame count, for example index 7 with RenderTargetNum 3 gives
        /// frame 1. A negative index stays negative, because C# % keeps the sign of the dividend.
        /// </summary>
        protected void setRenderTargetIndex(Int32 index)
        {
            if (RenderTargetTimeline != null)
            {
                RenderTargetTimeline.Frame = index % RenderTargetNum;
            }
        }

        protected MessageSystem.Handle CurrentMessageHandle;

        /// <summary>
        /// Straight-line squared distance is used only when the navigation path is valid and has a
        /// single portal position. Any other case counts as far, as float.MaxValue. While grappling
        /// and not updatable, RootTransScale is left unchanged.
        /// </summary>
        protected virtual void processLoverband()
        {
            var outRange = getLoverbandOutRangeForRootTranslate();
            var inRange = getLoverbandInRangeForRootTranslate();
            if (isUpdatableLoverband() == true)
            {
                var sqDistance = enemyThink.navigation.valid ?
                    MathEx.sq(enemyThink.navigation.currentPathInfo.distance) : float.MaxValue;
                if (enemyThink.navigation.valid)
                {
                    //まだ経路は生きている
                    var potalPosInfo = enemyThink.navigation.currentPotalPosInfo;
                    if (potalPosInfo.potalPosList.Count == 1)
                    {
                        if (enemyThink.Target != null)
                        {
                            //現在経路の終着点が目標地点と同じであるときのみ直線移動で距離を測る
                            sqDistance = MathEx.distanceSq(enemyThink.Target.Transform.Position, GameObject.Transform.Position);
                        }
                        else
                        {
                            //ターゲットがいないから遠いという事で扱う
                            sqDistance = float.MaxValue;
                        }
                    }
                    else
                    {
                        //終着点が異なるので切り上げ
                        sqDistance = float.MaxValue;
                    }
                }
                // Within outRange movement stops, beyond inRange the default scale applies, and in
                // between the scale ramps up.
                if (sqDistance <= MathEx.sq(outRange))
                {
                    //目標移動量を0
                    movementController.RootTransScale = 0f;
                }
                else
                {
                    //目標移動量を調整
                    if (MathEx.sq(inRange) <= sqDistance)
                    {
                        //目標移動量
                        movementController.RootTransScale = defaultScaleForLoverband();
                    }
                    else
                    {
                        // sqDistance is compared with the squared ranges here, so the ramp stays
                        // in one unit. With outRange 2 and inRange 4, a squared distance of 10
                        // gives (10 - 4) / (16 - 4) = 0.5 of the default scale.
                        var subtract = sqDistance - MathEx.sq(outRange); //遅れた距離（inRangeに行き着かないと全力移動しない）
                        var leng = MathEx.sq(inRange) - MathEx.sq(outRange); //inRangeまでの距離
                        // Guards the division when the two squared ranges are equal.
                        if (leng > 0.0f)
                        {
                            movementController.RootTransScale = subtract / leng * defaultScaleForLoverband();
                        }
                        else
                        {
                            movementController.RootTransScale = defaultScaleForLoverband();
                        }
                    }
                }
            }
            else if (enemyStatus.IsGrapple == false)
            {
                movementController.RootTransScale = defaultScaleForLoverband();
            }
        }

        //targetの発見状況の設定処理
        protected virtual void processFoundTarget()
        {
            //targetを見ている
            if (baseBattleCondition.isFoundSightToTarget == true)
            {
                // This flag is set the first frame a target exists without sight. Until then,
                // sight time never accumulates even while sighted.
                if (baseBattleCondition.isNotFoundTargetAndSightToTargetEvenOnce == true)
                {
                    // For example, with a reserve time of 1.5, sight time starts adding only once
                    // 1.5 seconds have passed since the flag was set.
                    if (baseBattleCondition.elapsedReserveTimer >= baseBattleCondition.selfSuspendReserveTime || baseBattleCondition.selfSuspendReserveTime <= 0.0f)
                    {
                        baseBattleCondition.foundSightToTargetElapsedTimer += Application.ElapsedSecond;
                    }
                }
            }
            //targetを見ていない
            else
            {
                // Losing sight restarts the sight timer, so canSelfSuspend needs an unbroken
                // stretch of sight.
                baseBattleCondition.foundSightToTargetElapsedTimer = 0;
                //targetを発見したことがあるためフラグ更新
                baseBattleCondition.isNotFoundTargetAndSightToTargetEvenOnce = true;
            }

            //targetを発見したことがあることであれば処理
            if (baseBattleCondition.isNotFoundTargetAndSightToTargetEvenOnce == true)
            {
                // Once the flag is set, the reserve timer counts every frame with a target,
                // sighted or not, until reset.
                baseBattleCondition.elapsedReserveTimer += Application.ElapsedSecond;
            }
        }

        /// <summary>
        /// Squared target distances, oldest first, capped at 180 entries with one added per update
        /// that has a target. recoveryAll clears it.
        /// </summary>
        public List<float> distanceHistory = new List<float>();

        protected virtual void processDistanceHistory()
        {
            if (enemyThink.Target != null)
            {
                if (distanceHistory.Count >= 180)
                {
                    distanceHistory.RemoveAt(0);
                }
                distanceHistory.Add(enemyThink.getTargetDistanceSq());
            }
        }

        /// <summary>
        /// Walks from the newest sample back over at most range entries; x collects the minimum and
        /// y the maximum squared distance. With no samples or range 0 or below, it returns
        /// (float.MaxValue, float.MinValue).
        /// </summary>
        public virtual vec2 calcDistanceMinMax(int range)
        {
            var result = new vec2(float.MaxValue, float.MinValue);
            for (int i = distanceHistory.Count - 1, j = 0; 0 <= i && j < range; i--, j++)
            {
                var distance = distanceHistory[i];
                if (result.x >= distance)
                {
                    result.x = distance;
                }
                if (result.y <= distance)
                {
                    result.y = distance;
                }
            }
            return result;
        }

        /// <summary>
        /// Averages up to range newest squared distances. For example, samples 4, 9 and 16 with
        /// range 3 give 29 / 3, about 9.67. It returns 0 when there are no samples or the sum is
        /// not positive.
        /// </summary>
        public virtual float calcDistanceAverage(int range)
        {
            float total = 0f;
            int count = 0;
            for (int i = distanceHistory.Count - 1; 0 <= i && count < range; i--, count++)
            {
                total += distanceHistory[i];
            }
            if (count == 0 || total <= 0) return 0f;
            return total / count;
        }

        public enum CancelTimingType
        {
            HasAttackPermit = 0,
            NearPlayer,
            Guarded,
            FarPlayer,
            NearPlayerHasAttackPermit,
            FarPlayerHasAttackPermit,
        }

        public enum DodgeVariation
        {
            Left,
            LeftBack,
            Right,
            RightBack,
        }

        public enum SuspendStatusType
        {
            None = 0,
            Requested,
            Moving,
            Arrived,
            RequestedAction,
            Completed,
        }

        public enum Tension
        {
            Normal = 0,
            Excite,
            Anger,
        }

        public void clearAttackToGrapple()
        {
            lock (LockObject)
            {
                baseBattleCondition.isSucceededAttackToGrapple = false;
            }
        }

        public void successAttackToGrapple(int transitionType)
        {
            lock (LockObject)
            {
                baseBattleCondition.isSucceededAttackToGrapple = true;
                baseBattleCondition.transitionGrappleType = transitionType;
            }
        }

        /// <summary>
        /// Forwards straight to onSlipEnd with the given slip type.
        /// </summary>
        public void doForceSlipEnd(EnemySlipParameter.Type type)
        {
            onSlipEnd(type);
        }

        #region 欠損

        public enum WwiseSwitchList
        {
            HeadON,
            HeadOFF,
            LeftArmON,
            LeftArmOFF,
            RightArmON,
            RightArmOFF,
        }

        [WwiseProperty]
        public WwiseSwitchList wwiseSwitchListForHead = WwiseSwitchList.HeadON;

        [WwiseProperty]
        public WwiseSwitchList wwiseSwitchListForLeftArm = WwiseSwitchList.LeftArmON;

        [WwiseProperty]
        public WwiseSwitchList wwiseSwitchListForRightArm = WwiseSwitchList.RightArmON;

        /// <summary>
        /// Every part reported as lost first goes through onGiveLostParts. Then the first part in
        /// the priority order (legs, then head, then arms) that is present gets
        /// requestLostPartsAction, and the method returns false instead of the base result. For
        /// example, losing LeftUpperArm and Head requests the action for Head. Without a Lost entry
        /// or a priority match, the base result is returned.
        /// </summary>
        protected override bool onMultiResist(HitController.DamageInfo damageInfo, EnemyResistController.MultiResistResultSet multiResistResultSet)
        {
            var ans = base.onMultiResist(damageInfo, multiResistResultSet);
            if (multiResistResultSet.dict.ContainsKey(EnemyResistParameter.EnemyResistType.Lost) == true)
            {
                var lostParts = multiResistResultSet.dict[EnemyResistParameter.EnemyResistType.Lost];
                foreach (var part in lostParts)
                {
                    var set = new EnemyActionController.ResistResultSet(ResistResult.Lost, EnemyResistParameter.EnemyResistType.Lost, part);
                    onGiveLostParts(damageInfo, set);
                }

                //欠損アクションの優先順位
                var priorityParts = new List<EnemyResistParameter.EnemyResistParts>() { EnemyResistParameter.EnemyResistParts.LeftUpperLeg, EnemyResistParameter.EnemyResistParts.LeftLowerLeg, EnemyResistParameter.EnemyResistParts.RightUpperLeg, EnemyResistParameter.EnemyResistParts.RightLowerLeg, EnemyResistParameter.EnemyResistParts.Head, EnemyResistParameter.EnemyResistParts.LeftUpperArm, EnemyResistParameter.EnemyResistParts.LeftLowerArm, EnemyResistParameter.EnemyResistParts.RightUpperArm, EnemyResistParameter.EnemyResistParts.RightLowerArm };
                foreach (var priority in priorityParts)
                {
                    if (lostParts.Exists(unit => unit == priority) == true)
                    {
                        var set = new EnemyActionController.ResistResultSet(ResistResult.Lost, EnemyResistParameter.EnemyResistType.Lost, priority);
                        requestLostPartsAction(set);
                        return false;
                    }
                }
            }
            return ans;
        }
        #endregion
    }
}
