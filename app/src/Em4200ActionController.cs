using via;
using System.Collections.Generic;
using Em4200MotionHash = app.Em4000MotionHash;

#if REMASTER
namespace app
{
    [via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em4200/")]
    public class Em4200ActionController : MoldedActionController, IDrawDebugText
    {
        [via.attribute.IgnoreDataMemberAttribute]
        public SequenceTrackObject.Em4200Track em4200Track = new SequenceTrackObject.Em4200Track();

        // 状態
        public enum AngerStatus
        {
            Normal = 0,
            NeedAnger = 1,
            Anger = 2
        }
        public class BattleCondition : BattleConditionBase
        {
            public app.Em4200.ThinkAppearSet.Type appearType;
            public int angerLatestIndex;
            public AngerStatus angerStatus;
            public float angerTimer;
            public float rushIntervalTimer;
            public float mountRangeStayTimer;
            public bool isTriggeredExplosion;
            public bool isTriggeredBurst;
            public bool isTriggeredSetupBomb;
            public GameObject targetPoint;
            public Em4200ActionPoint targetActionPoint;
            public bool isFixedMovement;

            public override void reset()
            {
                base.reset();
                this.appearType = app.Em4200.ThinkAppearSet.Type.Default;
                this.angerLatestIndex = 0;
                this.angerStatus = AngerStatus.Normal;
                this.angerTimer = 0;
                this.rushIntervalTimer = 0;
                this.mountRangeStayTimer = 0;
                this.isTriggeredExplosion = false;
                this.isTriggeredBurst = false;
                this.isTriggeredSetupBomb = false;
                this.targetPoint = null;
                this.targetActionPoint = null;
                this.isFixedMovement = false;
            }
        }
        public BattleCondition battleCondition { get { return this.baseBattleCondition as BattleCondition; } }

        protected Em4200Status myStatus { get; private set; }

        protected Em4200Think myThink { get; private set; }

        [via.attribute.DataMemberAttribute]
        Em4200LostPartsUserData LostPartsUserData = new Em4200LostPartsUserData();
        [via.attribute.DataMemberAttribute]
        via.Prefab SplashAttackPrefab = new via.Prefab();
        [via.attribute.DataMemberAttribute]
        via.Prefab ExplosionAttackPrefab = new via.Prefab();

        public List<GameObject> actionPointList { get; private set; }

        private GameObject feedTarget;
        private object LockObject = new object();
        private via.physics.RequestSetCollider RequestSet;

        public static readonly int damageLayerNo = 1;
        public static readonly float damageEaseoutFrame = 5;

        public static readonly int deadVariationMaxForNormal = 3;
        public static readonly int deadVariationMaxForCrawl = 3;
        public static readonly int deadVariationMaxForDown = 2;

        private static readonly uint EffectCollisionStartID = 20;
        private static readonly uint EffectCollisionEndID   = 39;

        public override float returnAttackRightTimeLimit { get { return this.myThink.battleDirective.basic.returnAttackRightTimeLimit; } }

        protected override BattleConditionBase createBattleCondition()
        {
            return new BattleCondition();
        }

        protected override bool wantToAttackRight()
        {
            if (this.myThink.Target != null && !this.myStatus.IsDead && this.GameObject.DrawSelf && this.GameObject.UpdateSelf && !this.myStatus.IsGrapple && this.battleCondition.attackIntervalTimer <= 0 &&
                this.myCommandActionController.currentActionNo != 1 &&
                this.myCommandActionController.currentActionNo != 19 &&
                this.myCommandActionController.currentActionNo != 18)
            {
                return true;
            }

            return base.wantToAttackRight();
        }

        protected override void doAwake()
        {
            base.doAwake();

            // アクション登録
            this.MyCommandActionContainer.add<Em4200.Action.Appear>();
            this.MyCommandActionContainer.add<Em4200.Action.Dead>();
            this.MyCommandActionContainer.add<Em4200.Action.BlownAway>();
            this.MyCommandActionContainer.add<Em4200.Action.Damage>();
            this.MyCommandActionContainer.add<Em4200.Action.Suspend>();
            this.MyCommandActionContainer.add<Em4200.Action.Resume>();
            this.MyCommandActionContainer.add<Em4200.Action.Warp>();
            this.MyCommandActionContainer.add<Em4200.Action.ChanceCounter>();
            this.MyCommandActionContainer.add<Em4200.Action.LostParts>();
            this.MyCommandActionContainer.add<Em4200.Action.Grapple>();
            this.MyCommandActionContainer.add<Em4200.Action.Falling>();
            this.MyCommandActionContainer.add<Em4200.Action.Rush>();
            this.MyCommandActionContainer.add<Em4200.Action.Breath>();
            this.MyCommandActionContainer.add<Em4200.Action.BreathFirst>();
            this.MyCommandActionContainer.add<Em4200.Action.BreathForce>();
            this.MyCommandActionContainer.add<Em4200.Action.MountTry>();
            this.MyCommandActionContainer.add<Em4200.Action.Splash>();
            this.MyCommandActionContainer.add<Em4200.Action.Anger>();
            this.MyCommandActionContainer.add<Em4200.Action.SlipFire>();
            this.MyCommandActionContainer.add<Em4200.Action.SlipAcid>();
            this.MyCommandActionContainer.add<Em4200.Action.Wait>();
            this.MyCommandActionContainer.add<Em4200.Action.Move>();
            this.MyCommandActionContainer.add<Em4200.Action.Idle>();

            this.myStatus = this.GameObject.getComponent<Em4200Status>();
            this.myThink = this.GameObject.getComponent<Em4200Think>();

            this.subCharacterJoint = this.GameObject.Transform.getJointByName("Head");
        }

        void bootLostParts(Em4200LostPartsUserData.Unit data, vec3 direction)
        {
            var lostPartsWork = this.LostPartsWorks[data.lostPartsType];

            if (lostPartsWork == null)
            {
                return;
            }

            if (sku.SkuSettings.R5006_Molded_Cut)
            {
                var rigidbodyObject = lostPartsWork.RigidbodyObject;

                if (rigidbodyObject != null)
                {
                    Util.setActive(rigidbodyObject, true);

                    var enemyLostPartsController = rigidbodyObject.getComponent<EnemyLostPartsController>();

                    rigidbodyObject.DrawSelf = false;

                    if (enemyLostPartsController != null)
                    {
                        enemyLostPartsController.requestImpulse(direction);
                    }

                    var rigidBody = rigidbodyObject.getComponent<via.havok.RigidBody>();

                    if (rigidBody != null)
                    {
                        rigidBody.PhysicsActive = true;
                    }

                    lostPartsWork.RigidbodyObject = null;
                }
            }

            if (this.objectEffectManager != null)
            {
                data.vfxs.ForEach(v =>
                {
                    this.objectEffectManager.requestEffect(Em4200Effect.IDHolder.getID(v.@alias));
                });

                var blood = this.objectEffectManager.GameObject.getComponent<EPVExpertCharacterBlood>();

                if (blood != null)
                {
                    blood.requestFinishRelateToDisabledDamageCollider();
                }
            }

            var type = data.lostPartsType;

            if (type == MoldedActionController.LostPartsUnit.Type.Head)
            {
                this.wwiseContainerApp.trigger(1900364861);
            }

            this.wwiseContainerApp.trigger(3856803370);

            setLostParts(data);
        }

        void setLostParts(Em4200LostPartsUserData.Unit data)
        {
            if (sku.SkuSettings.R5006_Molded_Cut)
            {
                data.offPartsNo.ForEach(p => this.myMesh.PartsEnable[p] = false);
                data.onPartsNo.ForEach(p => this.myMesh.PartsEnable[p] = true);
            }

            data.requestSkipID.ForEach(r => this.hitController.addRequestSkipId(r));

            switch (data.lostPartsType)
            {
                case MoldedActionController.LostPartsUnit.Type.LeftLeg:
                    this.battleCondition.isLostLeftLeg = true;

                    this.enemyAimAssistController.setPermit("L_Shin", false);

                    if (sku.SkuSettings.R5006_Molded_Cut)
                    {
                        this.ragdollCharacter.disablePartsUnder(app.Havok.RagdollCharacter.PartsId.L_Shin, false);
                    }
                    break;
                case MoldedActionController.LostPartsUnit.Type.RightLeg:
                    this.battleCondition.isLostRightLeg = true;

                    this.enemyAimAssistController.setPermit("R_Shin", false);

                    if (sku.SkuSettings.R5006_Molded_Cut)
                    {
                        this.ragdollCharacter.disablePartsUnder(app.Havok.RagdollCharacter.PartsId.R_Shin, false);
                    }
                    break;
                case MoldedActionController.LostPartsUnit.Type.LeftArm:
                    this.battleCondition.isLostLeftArm = true;
                    this.wwiseSwitchListForLeftArm = MoldedActionController.WwiseSwitchList.LeftArmOFF;

                    this.enemyAimAssistController.setPermit("L_Forearm", false);
                    this.enemyAimAssistController.setPermit("L_UpperArm", false);

                    if (sku.SkuSettings.R5006_Molded_Cut)
                    {
                        this.ragdollCharacter.disablePartsUnder(app.Havok.RagdollCharacter.PartsId.L_Forearm, false);
                    }
                    else
                    {
                        this.ragdollCharacter.setLimbRagdoll(1);
                    }
                    break;
                case MoldedActionController.LostPartsUnit.Type.RightArm:
                    this.battleCondition.isLostRightArm = true;
                    this.wwiseSwitchListForRightArm = MoldedActionController.WwiseSwitchList.RightArmOFF;

                    this.enemyAimAssistController.setPermit("R_Forearm", false);
                    this.enemyAimAssistController.setPermit("R_UpperArm", false);

                    if (sku.SkuSettings.R5006_Molded_Cut)
                    {
                        this.ragdollCharacter.disablePartsUnder(app.Havok.RagdollCharacter.PartsId.R_Forearm, false);
                    }
                    else
                    {
                        this.ragdollCharacter.setLimbRagdoll(0);
                    }
                    break;
                case MoldedActionController.LostPartsUnit.Type.Head:
                    this.battleCondition.isLostHead = true;
                    this.selfDie(SelfDieReasonType.Force);
                    this.wwiseSwitchListForHead = MoldedActionController.WwiseSwitchList.HeadOFF;

                    this.enemyAimAssistController.setPermit("Head", false);

                    if (sku.SkuSettings.R5006_Molded_Cut)
                    {
                        this.ragdollCharacter.disablePartsUnder(app.Havok.RagdollCharacter.PartsId.Head, false);
                    }
                    break;

            }

            // 肢欠損
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isLostLeftLeg, battleCondition.isLostLeftLeg);
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isLostRightLeg, battleCondition.isLostRightLeg);
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isLostLeftArm, battleCondition.isLostLeftArm);
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isLostRightArm, battleCondition.isLostRightArm);
        }

        Em4200LostPartsUserData.Unit findLostPartsUnit(EnemyResistParameter.EnemyResistParts damageParts)
        {
            if (this.LostPartsUserData == null)
            {
                return null;
            }
            var foundUnit = this.LostPartsUserData.units.Find(
                (Em4200LostPartsUserData.Unit unit) =>
                {
                    for (int i = 0; i < System.Enum.GetNames(typeof(EnemyResistParameter.EnemyResistParts)).Length; ++i)
                    {
                        if ((unit.parts & (1 << i)) > 0)
                        {
                            if (i == (int)damageParts)
                            {
                                return true;
                            }
                        }
                    }

                    return false;
                });

            return foundUnit;
        }

        protected override bool isUpdatableLoverband()
        {
            if (!this.myThink.thinkState.isState<Em4200.ThinkStateSet.Type>(Em4200.ThinkStateSet.Type.Default) &&
                !this.myThink.thinkState.isState<Em4200.ThinkStateSet.Type>(Em4200.ThinkStateSet.Type.Elevator))
            {
                return false;
            }

            return base.isUpdatableLoverband();
        }

        protected override void doStart()
        {
            base.doStart();

            Em4200ActionTag.registerToBasicAnimationController(this.myBasicAnimController);
            this.RequestSet = this.GameObject.getComponent<via.physics.RequestSetCollider>();
            var callback = new System.Action<ISimpleEffectContainer>((container) =>
            {
                EffectSphereCollider.create(this.RequestSet, container, Em4200ActionController.EffectCollisionStartID, Em4200ActionController.EffectCollisionEndID, true);
            });
            this.objectEffectManager.addHandlerForEffectCreatedByFsmOrSequence(Em4200Effect.IDHolder.getID(Em4200Effect.IDAlias.StandSplashFromSequence), callback );
            this.objectEffectManager.addHandlerForEffectCreatedByFsmOrSequence(Em4200Effect.IDHolder.getID(Em4200Effect.IDAlias.WalkSplashFromSequence ), callback );
            this.objectEffectManager.addHandlerForEffectCreatedByFsmOrSequence(Em4200Effect.IDHolder.getID(Em4200Effect.IDAlias.CrawlSplashFromSequence), callback );
            this.objectEffectManager.addHandlerForEffectCreatedByFsmOrSequence(Em4200Effect.IDHolder.getID(Em4200Effect.IDAlias.SimpleSplashFromSequence), callback );
            this.objectEffectManager.addHandlerForEffectCreatedByFsmOrSequence(Em4200Effect.IDHolder.getID(Em4200Effect.IDAlias.GrappleSplashFromSequence), callback );
            this.objectEffectManager.addHandlerForEffectCreatedByFsmOrSequence(Em4200Effect.IDHolder.getID(Em4200Effect.IDAlias.SelfSplashFromSequence), callback );

        }

        protected override void doUpdate()
        {
            base.doUpdate();

            // ダメージレイヤークリア
            if (this.myMotionManager.isMotionEnd(Em4200ActionController.damageLayerNo))
            {
                this.myMotion.changeMotionAppToEmpty(Em4200ActionController.damageLayerNo, Em4200ActionController.damageEaseoutFrame);
            }

            this.battleCondition.rushIntervalTimer -= Application.ElapsedSecond;

            if (this.battleCondition.rushIntervalTimer <= 0)
            {
                this.battleCondition.rushIntervalTimer = 0;
            }

            if (this.myThink.isChangedTarget)
            {
                if (this.myThink.Target != null)
                {
                    this.lookAtController.setLookAtTarget(this.myThink.Target, HumanJoint.Hash.Head, -1f);
                }
                else
                {
                    this.lookAtController.clearTarget();
                }
            }

            // ターゲットポイントを探索する
            if (this.battleCondition.targetPoint == null && this.actionPointList != null)
            {
                this.actionPointList.ForEach((GameObject point) =>
                {
                    var targetPoint = point.getComponent<Em4200ActionPoint>();

                    if (targetPoint == null)
                    {
                        return;
                    }

                    if (targetPoint.type != Em4200ActionPoint.Type.Suspend)
                    {
                        return;
                    }

                    if (targetPoint.isApplicate)
                    {
                        return;
                    }

                    if (targetPoint.distanceToPlayer <= 0)
                    {
                        return;
                    }

                    this.battleCondition.targetPoint = point;
                    this.battleCondition.targetActionPoint = targetPoint;
                });
            }

            if (this.myThink.Target != null)
            {
                var pos = this.GameObject.Transform.Position;
                SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em4200RayCast.Keywords.SightToTarget, this.spawnerGUID, pos + new vec3(0, 1, -0.25f), this.myThink.Target.Transform.Position + new vec3(0, 1, -0.25f));

                var hit = new Collision.CollisionSystem.HitResult();

                this.battleCondition.isFoundSightToTarget = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em4200RayCast.Keywords.SightToTarget, this.spawnerGUID, ref hit);
            }

            // 上位コマンドからの要求をチェックして、アクションを発動する
            if (this.battleCondition.suspendStatus == SuspendStatusType.Arrived)
            {
                this.myCommandActionController.requestCommandAction(new ActionCode(21));
            }

            if (this.canSelfSuspend())
            {
                this.myCommandActionController.requestCommandAction(new ActionCode(21, 2));
            }

            if (this.battleCondition.isSafeZoneSituation)
            {
                this.myCommandActionController.requestCommandAction(new ActionCode(21, 2));
            }

            if (this.battleCondition.angerStatus == AngerStatus.NeedAnger)
            {
                this.myCommandActionController.requestCommandAction(new ActionCode(13));
            }
            else if (this.battleCondition.angerStatus == AngerStatus.Anger)
            {
                var invokeTime = this.myThink.battleDirective.anger.units[this.battleCondition.angerLatestIndex].time;

                if (invokeTime > 0)
                {
                    this.battleCondition.angerTimer += Application.ElapsedSecond;

                    if (this.battleCondition.angerTimer >= this.myThink.battleDirective.anger.units[this.battleCondition.angerLatestIndex].time)
                    {
                        ++this.battleCondition.angerLatestIndex;

                        this.battleCondition.angerStatus = AngerStatus.Normal;
                    }
                }
            }

            // マウント残留時間
            if (this.myThink.Target != null)
            {
                var distance = this.distanceHistory[this.distanceHistory.Count - 1];

                if (MathEx.sq(this.myThink.battleDirective.mountTry.limitRange.x) <= distance && distance <= MathEx.sq(this.myThink.battleDirective.mountTry.limitRange.y))
                {
                    this.battleCondition.mountRangeStayTimer += Application.ElapsedSecond;

                    if (this.myThink.battleDirective.mountTry.stayTime <= this.battleCondition.mountRangeStayTimer)
                    {
                        this.battleCondition.mountRangeStayTimer = this.myThink.battleDirective.mountTry.stayTime;
                    }
                }
            }

            if (this.battleCondition.isFixedMovement && !this.myStatus.IsGrapple)
            {
                // 移動しない
                this.movementController.RootTransScale = 0;
            }
        } // end of doUpdate()

        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            // シーケンスコントロール
            if (this.em4200Track != null)
            {
                this.battleCondition.counterChanceTiming             = 0;
                this.battleCondition.cancelTiming                    = 0;
                this.battleCondition.isTriggeredStartRagdoll         = false;
                this.battleCondition.isCheckLanding                  = false;
                this.battleCondition.isNeedTransitionToStandup       = false;
                this.battleCondition.isNeedTransitionToNext          = false;
                this.battleCondition.faceDirection                   = EnemyActionController.FaceDirectionType.Upward;
                this.battleCondition.isTriggeredExplosion            = false;
                this.battleCondition.isTriggeredBurst                = false;
                this.battleCondition.isTriggeredSetupBomb            = false;
                this.mySequenceController.doSomethingFromHighestWeightTrackObj<SequenceTrackObject.Em4200Track>(0, this.em4200Track, (app.SequenceTrackObject.Em4200Track obj) =>
                    {
                        this.battleCondition.cancelTiming                   |= obj.CancelTiming;
                        this.battleCondition.counterChanceTiming            |= obj.CounterChanceTiming;
                        this.battleCondition.isTriggeredStartRagdoll        |= obj.IsTriggeredStartRagdoll;
                        this.battleCondition.isCheckLanding                 |= obj.IsCheckLanding;
                        this.battleCondition.isNeedTransitionToStandup      |= obj.IsNeedTransitionToStandup;
                        this.battleCondition.isNeedTransitionToNext         |= obj.IsNeedTransitionToNext;
                        this.battleCondition.faceDirection                   = obj.FaceDirection;
                        this.battleCondition.isTriggeredExplosion           |= obj.IsTriggeredExplosion;
                        this.battleCondition.isTriggeredBurst               |= obj.IsTriggeredBurst;
                        this.battleCondition.isTriggeredSetupBomb           |= obj.IsTriggeredSetupBomb;
                    });
                this.myMotionManager.setIntegerToMotionVariable(Em4000MotionHash.iFaceDirectionType, (int)this.battleCondition.faceDirection);
            }

            // 足場落下をチェックして、突然空中に跳ね飛ばされたときの対策をいれる
            if (this.enemyStatus.isFalling)
            {
                if (this.GameObject.DrawSelf)
                {
                    this.myCommandActionController.requestCommandAction(new ActionCode(11));
                }
            }
        } // end of doLateUpdate()

        public override void recoveryAll()
        {
            lock (this.LockObject)
            {
                // レンダーターゲットを更新
                var index = SingletonBehavior<AI.AIWorldBlackBoard>.Instance.moldedCommonBoard.countUpRenderTargetIndexOfFat();
                this.setRenderTargetIndex(index);
            }

            base.recoveryAll();

            lock (this.LockObject)
            {
                // メッシュを有効化
                this.myMesh.PartsEnable[0] = true;
                this.myMesh.PartsEnable[1] = true;
                this.myMesh.PartsEnable[2] = true;
                this.myMesh.PartsEnable[3] = true;
                this.myMesh.PartsEnable[4] = true;
                this.myMesh.PartsEnable[5] = true;

                this.myMotion.changeMotionAppToEmpty(Em4200ActionController.damageLayerNo, 0);

                if (this.myMotionManager != null)
                {
                    Em4000MotionHash.Hashes.ForEach((uint hash) =>
                    {
                        this.myMotionManager.resetMotionFsmVariable(hash, 0u, false);
                    });
                    Em4000MotionHash.Hashes.ForEach((uint hash) =>
                    {
                        this.myMotionManager.resetMotionVariable(hash);
                    });

                    Em4200MotionHash.Hashes.ForEach((uint hash) =>
                    {
                        this.myMotionManager.resetMotionFsmVariable(hash, 0u, false);
                    });
                    Em4200MotionHash.Hashes.ForEach((uint hash) =>
                    {
                        this.myMotionManager.resetMotionVariable(hash);
                    });
                }

                this.feedTarget = null;
                var soukoObjectList = ObjectManager.findObjectListWithTag("Souko");
                if (soukoObjectList.Count > 0)
                {
                    this.feedTarget = soukoObjectList[0];
                }
            }
        } // end of recoveryAll()

        protected override bool finishDeadImplement(bool needChangeDeadbody, bool needOccludedCheck)
        {
            var result = base.finishDeadImplement(needChangeDeadbody, needOccludedCheck);

            if (result)
            {
                this.myMotion.changeMotionAppToEmpty(Em4200ActionController.damageLayerNo, 0);
            }

            // 動的レイキャストの除去
            this.actionPointList = null;
            Em4200RayCast.HashesList.ForEach(hash =>
            {
                SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(hash, this.spawnerGUID);
            });

            // 死亡時の欠損パーツチェック
            if (this.battleCondition.isLostLeftArmByDamage && this.battleCondition.isLostRightArmByDamage && this.battleCondition.isLostLeftLegByDamage &&
                this.battleCondition.isLostRightLegByDamage && this.battleCondition.isLostHeadByDamage)
            {
                SingletonBehavior<Achievement>.Instance.addCount(Achievement.VariablesTagID.CountOfBrokenAllMoldedParts);
            }

            // 撃破演出OFFの場合ボリュームオクルージョンは速攻で取る
            if (!needChangeDeadbody)
            {
                this.volumeOccludees.ForEach((via.render.VolumeOccludee o) =>
                {
                    o.GameObject.UpdateSelf = false;
                });
            }

            return result;
        }

        /// <summary>
        /// モルド特殊ハンドル
        /// </summary>
        public override bool resume(EnemySpawnInfoOptionBase option, EnemyResumePoint resumePoint)
        {
            var result = base.resume(option, resumePoint);

            lock (this.LockObject)
            {
                // 即時エリアおよび離席後の出現であれば、移動を許可する
                if (this.myStatus.isAppeared)
                {
                    this.movementController.IsAdjust = true;
                }

                // 即時エリアから離席中に遷移してくる場合
                if (resumePoint != null)
                {
                    if (resumePoint.isFoundPlayerAtReAppearance && this.visionSensor != null)
                    {
                        this.visionSensor.senseDirect(GameManager.getPlayer());
                    }
                }

                // 登場フラグが立っているか、初回出現ならばカット絵状態にする
                if (this.myStatus.isAppeared || this.battleCondition.appearType == app.Em4200.ThinkAppearSet.Type.Default)
                {
                    this.myCommandActionController.requestCommandAction(new ActionCode(22));
                }
            }

            return result;
        } // end of resume()

        public override bool beginSuspend(EnemySpawnInfoOptionBase option, GameObject targetPoint)
        {
            var result = base.beginSuspend(option, targetPoint);

            lock (this.LockObject)
            {
                this.battleCondition.targetPoint = targetPoint;
                if (targetPoint != null)
                {
                    this.battleCondition.targetActionPoint = targetPoint.getComponent<Em4200ActionPoint>();
                }
                else
                {
                    this.battleCondition.targetActionPoint = null;
                }

                if (targetPoint == this.GameObject)
                {
                    this.battleCondition.suspendStatus = SuspendStatusType.Arrived;
                }
                else
                {
                    this.battleCondition.suspendStatus = SuspendStatusType.Requested;
                }
            }

            return result;
        } // end of beginSuspend()

        public override bool isCompletedSuspend(EnemySpawnInfoOptionBase option)
        {
            bool isCompleted = false;

            lock (this.LockObject)
            {
                isCompleted = (this.battleCondition.suspendStatus == SuspendStatusType.Completed);
            }

            return isCompleted;
        } // end of isCompletedSuspend()

        public override bool suspend(EnemySpawnInfoOptionBase option)
        {
            var result = base.suspend(option);

            lock (this.LockObject)
            {
                this.battleCondition.suspendStatus = SuspendStatusType.None;

                this.battleCondition.targetPoint = null;
                this.actionPointList = null;
            }

            return result;
        } // end of Suspend

        public override void setSpawnInfo(EnemySpawnInfo info, EnemySpawnInfoOptionBase option)
        {
            base.setSpawnInfo(info, option);

            if (option == null)
            {
                return;
            }

            var option2 = option as EnemySpawnInfoOptionEm4200;
            if (option2 == null)
            {
                return;
            }

            lock (this.LockObject)
            {
                if (this.visionSensor != null)
                {
                    this.myThink.isForcePlayerTargeting = option2.isForceTargetingToPlayer;
                }

                this.myThink.wayPointName = option2.wayPointName;
                this.battleCondition.resumeAnimationSpeedRate = option2.resumeAnimationSpeedRate;
                this.battleCondition.suspendAnimationSpeedRate = option2.suspendAnimationSpeedRate;

                // ターゲット方向への射線
                SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em4200RayCast.Keywords.SightToTarget, this.GameObject, this.spawnerGUID,
                    vec3.Zero, vec3.Zero,
                    Collision.CollisionSystem.Filter.EffectCheckDefault,
                    Collision.CollisionSystem.AsyncCastRayMode.NearHitDetail,
                    0.5f, 0, null);
            }
        }

        public override void onAppear(int appearType)
        {
            base.onAppear(appearType);

            this.myStatus.isAppeared = false;

            this.battleCondition.appearType = (app.Em4200.ThinkAppearSet.Type)appearType;
        }

        public override void onSetThinkStateSet(app.AI.AIThinkStateSet thinkStateSet)
        {
            base.onSetThinkStateSet(thinkStateSet);

            var thinkStateSet2 = thinkStateSet as app.AI.AIThinkStateSet<Em4200.ThinkStateSet.Type>;
            if (thinkStateSet2 == null)
            {
                return;
            }

            if (this.hitController != null)
            {
                this.hitController.RequestEnabled = true;
            }

            this.battleCondition.isFixedMovement = this.enemyThink.thinkState.isState(Em4200.ThinkStateSet.Type.Fixed);
        }

        protected override EnemyActionController.DamageParts collectDamageParts(Collision.HitController.DamageInfo damageInfo)
        {
            var damageParts = base.collectDamageParts(damageInfo);

            if (this.myStatus.isLostLeg)
            {
                if (damageInfo.AttackUserData.isAttribute(Collision.AttackUserData.Attribute.TypeSlash) &&
                    damageInfo.DamageScale == Collision.HitController.DamageInfo.Scale.M)
                {
                    // 頭部にして即死させる
                    damageParts = EnemyActionController.DamageParts.Head;
                }
                else if (damageInfo.AttackUserData.isAttribute(Collision.AttackUserData.Attribute.FxExplosion) &&
                    damageInfo.Damage >= this.myStatus.health)
                {
                    // 頭部にして即死させる
                    damageParts = EnemyActionController.DamageParts.Head;
                }
            }

            return damageParts;
        }

        public override float calcDamageRate(Collision.HitController.DamageInfo damageInfo)
        {
            var rate = base.calcDamageRate(damageInfo);

            // 足切完了済み
            if (this.myStatus.isLostLeg)
            {
                if (damageInfo.AttackUserData.isAttribute(Collision.AttackUserData.Attribute.TypeSlash) &&
                    damageInfo.DamageScale == Collision.HitController.DamageInfo.Scale.M)
                {
                    // 死亡させる
                    rate = this.myStatus.health / damageInfo.Damage;
                }
            }

            return rate;
        }

        /// <summary>
        /// ダメージ付与
        /// </summary>
        public override void giveDamage(Collision.HitController.DamageInfo damageInfo, System.Collections.Generic.Dictionary<Collision.PartsType, float> stunPartsByDamage)
        {
            base.giveDamage(damageInfo, stunPartsByDamage);

            if (this.myThink.battleDirective == null)
            {
                return;
            }

            var isFireOrAcid = (damageInfo.AttackUserData.isAttribute(Collision.AttackUserData.Attribute.AttrFire) |
                damageInfo.AttackUserData.isAttribute(Collision.AttackUserData.Attribute.AttrAcid));

            // 警戒・探索を中止
            if (this.myThink.thinkState.isState<Em4200.ThinkStateSet.Type>(Em4200.ThinkStateSet.Type.Elevator) || this.myThink.thinkState.isState<Em4200.ThinkStateSet.Type>(Em4200.ThinkStateSet.Type.Wanderer))
            {
                this.enemyOrder.setThinkAppear(new Em4200.ThinkAppearSet(){AppearType = Em4200.ThinkAppearSet.Type.Default }, new Em4200.ThinkStateSet(){ThinkState = Em4200.ThinkStateSet.Type.Default});
            }

            // たれ流す
            bool isSplash = this.SplashAttackPrefab.Valid;
            isSplash &= this.enemyResistController != null;
            isSplash &= !isFireOrAcid;
            isSplash &= !(this.isSlipFire() || this.isSlipAcid());
            if (isSplash)
            {
                if (this.damageParts == EnemyActionController.DamageParts.Body ||
                    this.damageParts == EnemyActionController.DamageParts.LeftLeg ||
                    this.damageParts == EnemyActionController.DamageParts.RightLeg)
                {
                    var splashVelocity = -damageInfo.Direction;
                    this.splash(damageInfo.Position, splashVelocity, 3.6f, 0, 1.05f);
                }
            }
            // 暴れるかどうか
            if (this.myThink.battleDirective.anger.units.Count > this.battleCondition.angerLatestIndex &&
                this.myThink.battleDirective.anger.units[this.battleCondition.angerLatestIndex].remainHealthRate >= this.enemyDamageController.normalizedHealth &&
                this.battleCondition.angerStatus == Em4200ActionController.AngerStatus.Normal)
            {
                this.battleCondition.angerStatus = Em4200ActionController.AngerStatus.NeedAnger;
            }

            // 肢欠損でもNeedAnger
            if (this.myStatus.isLostLeg)
            {
                if (this.battleCondition.angerStatus == Em4200ActionController.AngerStatus.Normal)
                {
                    this.battleCondition.angerStatus = AngerStatus.NeedAnger;
                }
            }

            // 反撃チャンス
            if (this.hasDamage &&
                !this.myStatus.IsDead &&
                ((this.battleCondition.counterChanceTiming & (uint)1 << (int)this.damageParts) > 0) &&
                this.applyResistPartsForCounter(damageInfo).result == EnemyActionController.ResistResult.Counter &&
                !this.myStatus.isLostLeg)
            {
                this.forgetDamage();
                this.myCommandActionController.requestCommandAction(new ActionCode(19), 1, MathEx.xzAngleDeg(damageInfo.Direction));
            }
        }

        public void doAnger()
        {

            this.battleCondition.angerStatus = Em4200ActionController.AngerStatus.Anger;
            this.battleCondition.angerTimer = 0;
        }

        public void splash(vec3 pos, vec3 dir, float speed = 3.6f, float gravity = 0, float scale = 1.05f, bool withoutEffect = false)
        {
            if (this.objectEffectManager != null && withoutEffect == false)
            {
                this.objectEffectManager.requestEffect(Em4200Effect.IDHolder.getID(Em4200Effect.IDAlias.Splash), pos, quaternion.makeRotationArc(vec3.AxisZ, dir));
            }

            var prefab = this.SplashAttackPrefab;
            var splash = prefab.instantiate(pos + dir * 0.25f, quaternion.makeRotationArc(vec3.AxisZ, dir));
            if (splash != null)
            {
                var hitController = splash.getComponent<Collision.HitController>();
                if (hitController != null)
                {
                    hitController.setAttackOwner(this.GameObject);
                }
                var splashAttack = splash.getComponent<Em4200SplashAttack>();
                if (splashAttack != null)
                {
                    splashAttack.setVelocity(dir);
                    splashAttack.setSpeed(speed);
                    splashAttack.setGravity(gravity);
                    splashAttack.setScaleCoef(scale);
                    if (withoutEffect)
                    {
                        splashAttack.setEnableTimer(false);
                    }
                }

                if (this.feedTarget != null)
                {
                    Util.connectParent(this.feedTarget, splash, false);
                }
            }
        }
        public void explosion()
        {
            if (this.objectEffectManager != null)
            {
                this.objectEffectManager.requestEffect(Em4200Effect.IDHolder.getID(Em4200Effect.IDAlias.Explosion));
            }

            // 強制的に欠損要求を入れる
            var unit = this.findLostPartsUnit(EnemyResistParameter.EnemyResistParts.Chest);
            if (unit != null)
            {
                this.bootLostParts(unit, this.GameObject.Transform.AxisY);
            }
            // 生きているなら欠損
            if (!this.battleCondition.isLostLeftArm)
            {
                unit = this.findLostPartsUnit(EnemyResistParameter.EnemyResistParts.LeftUpperArm);

                if (unit != null)
                {
                    this.bootLostParts(unit, -this.GameObject.Transform.AxisX);
                }
            }
            if (!this.battleCondition.isLostRightArm)
            {
                unit = this.findLostPartsUnit(EnemyResistParameter.EnemyResistParts.RightUpperArm);

                if (unit != null)
                {
                    this.bootLostParts(unit, this.GameObject.Transform.AxisX);
                }
            }
            if (!this.battleCondition.isLostLeftLeg)
            {
                unit = this.findLostPartsUnit(EnemyResistParameter.EnemyResistParts.LeftUpperLeg);

                if (unit != null)
                {
                    this.bootLostParts(unit, -this.GameObject.Transform.AxisX);
                }
            }
            if (!this.battleCondition.isLostRightLeg)
            {
                unit = this.findLostPartsUnit(EnemyResistParameter.EnemyResistParts.RightUpperLeg);

                if (unit != null)
                {
                    this.bootLostParts(unit, this.GameObject.Transform.AxisX);
                }
            }
            unit = this.findLostPartsUnit(EnemyResistParameter.EnemyResistParts.Head);

            if (unit != null)
            {
                this.bootLostParts(unit, this.GameObject.Transform.AxisY);
            }


            var explosion = this.ExplosionAttackPrefab.instantiate(this.GameObject.Transform.Position, this.GameObject.Transform.Rotation);
            if (this.feedTarget != null)
            {
                Util.connectParent(this.feedTarget, explosion, false);
            }
        }

        /// <summary>
        /// 自身が壁に当たったかどうか
        /// </summary>
        public bool isHitWall()
        {
            if (this.hitController == null)
            {
                return false;
            }

            return this.hitController.Wall.IsActive;
        }

        /// <summary>
        /// ダメージ付与イベント
        /// </summary>
        protected override void onGiveDamage(Collision.HitController.DamageInfo damageInfo, EnemyActionController.ResistResultSet resultSet)
        {
            base.onGiveDamage(damageInfo, resultSet);

            // トラップ関連を初期化
            this.battleCondition.isSucceededAttackToGrapple = false;
        }

        /// <summary>
        /// 抵抗付与イベント
        /// </summary>
        protected override void onGiveResist(Collision.HitController.DamageInfo damageInfo, EnemyActionController.ResistResultSet resultSet)
        {
            base.onGiveResist(damageInfo, resultSet);
        }

        /// <summary>
        /// 部位欠損付与イベント
        /// </summary>
        protected override void onGiveLostParts(Collision.HitController.DamageInfo damageInfo, EnemyActionController.ResistResultSet resultSet)
        {
            base.onGiveLostParts(damageInfo, resultSet);

            // 部位ブローズを有効化
            var lostList = this.findLostPartsUnit(resultSet.resistParts);
            if (lostList != null)
            {
                this.bootLostParts(lostList, damageInfo.Direction);
            }

            if (lostList == null)
            {
                debug.errorLine("欠損部位がみつからなかった:" + resultSet.resistParts.ToString());
            }

            // 本体をふらふらさせないように調整
            if (this.battleCondition.isLostLeftLeg || this.battleCondition.isLostRightLeg)
            {
                this.lookAtController.clearTarget();
                this.movementController.IsVerticalToGround = true;
            }

            // 肢欠損
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isLostLeftLeg, battleCondition.isLostLeftLeg);
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isLostRightLeg, battleCondition.isLostRightLeg);
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isLostLeftArm, battleCondition.isLostLeftArm);
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isLostRightArm, battleCondition.isLostRightArm);
        }

        /// <summary>
        /// 死ぬときのイベント
        /// </summary>
        protected override void onGiveDead(Collision.HitController.DamageInfo damageInfo, EnemyActionController.ResistResultSet resultSet)
        {
            base.onGiveDead(damageInfo, resultSet);

            // モルド吹き飛ばし撃破
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isBlownAwayDead, resultSet.result == EnemyActionController.ResistResult.BlownAway || resultSet.result == EnemyActionController.ResistResult.Lost);

            // 最終攻撃部位が欠損なら、そのまま死ぬアニメーション
            if (resultSet.result == EnemyActionController.ResistResult.Lost)
            {
                var lostList = this.findLostPartsUnit(resultSet.resistParts);
                if (lostList != null)
                {
                    this.bootLostParts(lostList, damageInfo.Direction);
                }
            }

            // 前方向撃破
            var isDirFront = false;
            switch(this.damageDirection)
            {
                case EnemyActionController.DamageDirection.Front:
                case EnemyActionController.DamageDirection.Left:
                case EnemyActionController.DamageDirection.Right:
                    isDirFront = true;
                    break;
            }
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isBlownAwayDeadDirFront, isDirFront);

            // 体側か頭部、腕への撃破
            var isPartsUpper = false;
            switch(this.damageParts)
            {
                case EnemyActionController.DamageParts.Body:
                case EnemyActionController.DamageParts.Head:
                case EnemyActionController.DamageParts.LeftArm:
                case EnemyActionController.DamageParts.RightArm:
                    isPartsUpper = true;
                    break;
            }
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isBlownAwayDeadPartsUpper, isPartsUpper);
        }

        protected override void onSlipAcidStart(Collision.HitController.DamageInfo damageInfo)
        {
            base.onSlipAcidStart(damageInfo);
            this.myCommandActionController.requestCommandAction(new ActionCode(10));
        }

        protected override void onSlipFireEnd()
        {
            base.onSlipFireEnd();
            this.myMotion.changeMotionAppToEmpty(Em4200ActionController.damageLayerNo, Em4200ActionController.damageEaseoutFrame);
        }

        protected override void onSlipAcidEnd()
        {
            base.onSlipAcidEnd();
            this.myMotion.changeMotionAppToEmpty(Em4200ActionController.damageLayerNo, Em4200ActionController.damageEaseoutFrame);
        }

        protected override void requestDamageAction(EnemyActionController.ResistResultSet resultSet)
        {
            var parameter = Em4200.Action.Damage.Type.Normal;
            if (this.myCommandActionController.currentActionNo == 8)
            {
                parameter = Em4200.Action.Damage.Type.Down;
            }
            base.requestDamageAction(resultSet, (int)parameter);
            this.forgetDamage();
        } // end of requestDamageAction()

        protected override void requestResistAction(EnemyActionController.ResistResultSet resultSet)
        {
            if (this.myStatus.IsDead)
            {
                return;
            }

            // 炎上はダメージレイヤーを変更しない
            if (this.damageAttribute == EnemyActionController.DamageAttribute.Fire)
            {
                return;
            }

            // 足切りときはダメージレイヤーを変更しない
            if(this.myStatus.isLostLeg)
            {
                return;
            }

            switch (resultSet.resistParts)
            {
                case EnemyResistParameter.EnemyResistParts.Head:
                    if (this.damageDirection == EnemyActionController.DamageDirection.Back || this.myStatus.IsGrapple)
                    {
                        this.myMotion.changeMotionApp(Em4200ActionController.damageLayerNo, 10, 3001, 0, 20, 1);
                    }
                    else
                    {
                        this.myMotion.changeMotionApp(Em4200ActionController.damageLayerNo, 10, 3002, 0, 20, 1);
                    }
                    break;
                case EnemyResistParameter.EnemyResistParts.Chest:
                case EnemyResistParameter.EnemyResistParts.Stomach:
                    if (this.damageDirection == EnemyActionController.DamageDirection.Back || this.myStatus.IsGrapple)
                    {
                        this.myMotion.changeMotionApp(Em4200ActionController.damageLayerNo, 10, 3003, 0, 20, 1);
                    }
                    else
                    {
                        this.myMotion.changeMotionApp(Em4200ActionController.damageLayerNo, 10, 3004, 0, 20, 1);
                    }
                    break;
                case EnemyResistParameter.EnemyResistParts.LeftUpperArm:
                case EnemyResistParameter.EnemyResistParts.LeftLowerArm:
                    this.myMotion.changeMotionApp(Em4200ActionController.damageLayerNo, 10, 3005, 0, 20, 1);
                    break;
                case EnemyResistParameter.EnemyResistParts.RightUpperArm:
                case EnemyResistParameter.EnemyResistParts.RightLowerArm:
                    this.myMotion.changeMotionApp(Em4200ActionController.damageLayerNo, 10, 3006, 0, 20, 1);
                    break;
            }

            this.forgetDamage();
        }

        protected override void requestDeadAction(int type)
        {
            // チェックポイントを更新して、撃破演出を再生しない
            if (this.myCommandActionController.currentActionNo == 2)
            {
                return;
            }

            // 撃破アニメーションを選択する
            var v = via.random.genU32();

            var variable = v % Em4200ActionController.deadVariationMaxForNormal;

            var actionType = Em4200.Action.Dead.Type.Normal;

            if (this.myStatus.isLostLeg)
            {
                variable = v % Em4200ActionController.deadVariationMaxForCrawl;
            }
            else if (this.myCommandActionController.currentActionNo == 8)
            {
                variable = v % Em4200ActionController.deadVariationMaxForDown;
                actionType = Em4200.Action.Dead.Type.Down;
            }

            this.myMotionManager.setIntegerToMotionVariable(Em4000MotionHash.iDeadVariation, (int)variable);

            base.requestDeadAction((int)actionType);
        }

        protected override void requestBlownAwayAction(EnemyActionController.ResistResultSet resultSet)
        {
            base.requestBlownAwayAction(resultSet);

            // 撃破打ち上げアニメーションを選択する
            var additiveType = app.Em4200.Action.BlownAway.Type.Normal;
            if (this.myCommandActionController.currentActionNo == 8)
            {
                additiveType = app.Em4200.Action.BlownAway.Type.Down;
            }

            this.myCommandActionController.requestCommandAction(new ActionCode(8, (int)additiveType));
            this.forgetDamage();
        } // end of requestBlownAwayAction()

        protected override void requestLostPartsAction(EnemyActionController.ResistResultSet resultSet)
        {
            base.requestLostPartsAction(resultSet);

            // 頭部欠損なら即死
            if (this.battleCondition.isLostHead)
            {
                this.requestDeadAction((int)Em4200.Action.Dead.Type.Normal);
            }
            else
            {
                this.myCommandActionController.requestCommandAction(new ActionCode(7, (int)resultSet.resistParts));
            }

            this.forgetDamage();
        }

        protected override void requestSlipAction(EnemySlipParameter.Type slipType)
        {
            base.requestSlipAction(slipType);
            switch (slipType)
            {
                case EnemySlipParameter.Type.Fire:
                    if (this.myStatus.isLostLeg)
                    {
                        this.myCommandActionController.requestCommandAction(new ActionCode(9));
                    }
                    else
                    {
                        this.myMotion.changeMotionApp(Em4200ActionController.damageLayerNo, 10, 3300, 0, 0, 1);
                    }
                    break;
            }
        }

        /// <summary>
        /// 吹き飛ばし状態を続行できるかどうか
        /// </summary>
        public bool stepBlownAwayVariables(int max, ref int currentStep)
        {
            var currentNo = this.myMotionManager.getIntegerFromMotionVariable(EnemyMotionHash.Variables.DamageAnimationID);

            if (currentNo != null)
            {
                if (++currentStep >= max)
                {
                    return false;
                }

                this.myMotionManager.setIntegerToMotionVariable(EnemyMotionHash.Variables.DamageAnimationID, currentNo.Value + 1);
            }

            return true;
        }

        public void successGrappleDead()
        {
            // 首が無い場合は、首を出現させる
            if (this.battleCondition.isLostHead == false)
            {
                var lostList = this.findLostPartsUnit(EnemyResistParameter.EnemyResistParts.Head);
                if (lostList != null)
                {
                    this.bootLostParts(lostList, -this.GameObject.Transform.AxisZ);
                }
            }
        }

        protected override float getLoverbandOutRangeForRootTranslate()
        {
            if (this.battleCondition.isLostLeftLeg || this.battleCondition.isLostRightLeg)
            {
                return this.myThink.battleDirective.basic.loverBandRangeCrawlForRootTranslate.x;
            }

            return this.myThink.battleDirective.basic.loverBandRangeForRootTranslate.x;
        }

        protected override float getLoverbandInRangeForRootTranslate()
        {
            if (this.battleCondition.isLostLeftLeg || this.battleCondition.isLostRightLeg)
            {
                return this.myThink.battleDirective.basic.loverBandRangeCrawlForRootTranslate.y;
            }

            return this.myThink.battleDirective.basic.loverBandRangeForRootTranslate.y;
        }

        #region IDrawDebugText メンバー

        public bool forceDrawDebugText { get { return false; } }

        public virtual void drawDebugText(ref int x, ref int y)
        {
        }

        #endregion
    }
}
#endif
