/*
 * Runs one molded enemy's combat and lifecycle behaviour on top of MoldedActionController, keeping
 * its per-enemy state in the nested BattleCondition. Awake registers the command actions and
 * caches sibling components. Each update advances timers, feeds endpoints to asynchronous ray
 * casts and reads their results, and requests Suspend, Warp or Falling actions. Late update folds
 * sequence-track flags into battleCondition and motion variables. Base-class damage callbacks turn
 * resist results into hit-layer motions, blow-aways, lost parts or death; lost parts go through
 * findLostPartsUnit, bootLostParts (debris, effects, sound) and setLostParts (mesh, aim assist,
 * ragdoll, motion flags). The spawn, suspend, resume and recovery overrides lock LockObject while
 * they change state.
 */
using System;
using System.Collections.Generic;
using via.attribute;
using via.havok;
using via;
using app;
using app.Collision;
using app.AI;
using app.Havok;
using app.SequenceTrackObject;

namespace app
{
    /// <summary>
    /// Spawning, suspension and resumption arrive through the overrides below, while per-frame
    /// logic reads and writes the typed battleCondition, so every new per-enemy field needs a
    /// default in BattleCondition.reset.
    /// </summary>
    [MenuCategory("Behavior/Enemy/Em4000/")]

    public class Em4000ActionController : MoldedActionController, IDrawDebugText
    {
        /// <summary>
        /// Used as the type template in doLateUpdate: the sequence controller reports every active
        /// Em4000Track object, and their flags are OR-ed into battleCondition every frame.
        /// </summary>
        [VolatileDataMember]
        public Em4000Track em4000Track = new Em4000Track();

        /// <summary>
        /// Table of lost-part units. It is searched either by a resist-part bit mask or by
        /// lost-part type, and the first match wins. When it is null, the resist-part lookup
        /// returns null and no debris, effect or mesh change happens.
        /// </summary>
        [DataMember]
        Em4000LostPartsUserData LostPartsUserData = new Em4000LostPartsUserData();

        /// <summary>
        /// Instantiated by startFirstAppear. The object and its timeline kicker stay in the next
        /// two fields until doUpdate sees the timeline end, then the object is destroyed and both
        /// fields are cleared.
        /// </summary>
        [DataMember]
        Prefab FirstAppearVFX = new Prefab();
        GameObject FirstAppearVFXObject;
        TimeLineKicker FirstAppearVFXTimelineKicker;

        /// <summary>
        /// Instantiated at the origin by requestBladeGrapple and destroyed by requestBladeDefault.
        /// While no instance exists, getPostLegPointPosition falls back to the enemy's own
        /// position.
        /// </summary>
        [DataMember]
        Prefab PostLegPointPrefab = new Prefab();
        GameObject PostLegPointObject;

        /// <summary>
        /// Motion layer used for hit reactions. Damage, resist and fire motions play here and are
        /// eased back to an empty motion over damageEaseoutFrame, either when the motion ends or
        /// when a slip effect finishes.
        /// </summary>
        public static readonly int damageLayerNo = 1;
        public static readonly float damageEaseoutFrame = 5.0f;
        /// <summary>
        /// Moduli for the random dead variation in requestDeadAction. For example, seed 10 gives 10
        /// % 4 = 2 when standing, 10 % 3 = 1 when a leg is lost, and 10 % 2 = 0 when downed.
        /// </summary>
        public static readonly int deadVariationMaxForNormal = 4;
        public static readonly int deadVariationMaxForCrawl = 3;
        public static readonly int deadVariationMaxForDown = 2;

        /// <summary>
        /// Guard layer. In this class it is only cleared to an empty motion in recoveryAll.
        /// </summary>
        public static readonly int guardLayerNo = 2;
        public static readonly float guardEaseoutFrame = 5.0f;

        /// <summary>
        /// Declared with new, so this class locks its own object rather than an inherited member of
        /// the same name. It serialises the spawn, suspend, resume and recovery changes to
        /// battleCondition, the mesh and motion state.
        /// </summary>
        new object LockObject = new object();

        /// <summary>
        /// Chooses what advanceDestinationTarget does once it moves past the last destination
        /// target: hand control back to the default think state, or finish the enemy's death.
        /// </summary>
        public enum DestinationType : int
        {
            ChangeThink = 0,
            SelfKill = 1,
        }

        /// <summary>
        /// Per-enemy state extending the shared molded condition. createBattleCondition supplies
        /// this type, and the battleCondition property casts back to it. reset returns every field
        /// to its idle default.
        /// </summary>
        public class BattleCondition : MoldedActionController.BattleConditionBase
        {
            /// <summary>
            /// Set from onAppear. beginSuspend uses it to finish suspension at once for mimicry
            /// appearances, and resume uses it to decide whether to start ExtraWait.
            /// </summary>
            public Em4000.ThinkAppearSet.Type appearType;
            public GameObject targetPoint;    // 目的地
            public int mouthVariation;
            public int dodgeVariation;
            /// <summary>
            /// Set by a head hit in giveDamage and counted down in doUpdate. While it is set,
            /// requestResistAction plays no resist motion for right-arm hits.
            /// </summary>
            public bool damagedHead;
            public float damagedHeadInterval;
            public bool isFoundClimbPoint;
            public GameObject targetClimbPoint;    // 目的地
            /// <summary>
            /// Filled from a received warp order in doUpdate just before the Warp action is
            /// requested, so the Warp action can read its target and order.
            /// </summary>
            public GameObject warpToTarget;    // ワープ先
            public Em4000Order.OrderWork warpOrderWork;    // ワープ指令
            /// <summary>
            /// When this reaches the directive's dharmaLimitTime, doUpdate requests a Suspend with
            /// the self-die option on every frame that the condition holds.
            /// </summary>
            public float dharmaTimer;
            /// <summary>
            /// Overwritten every frame from the side-wall ray casts. Each one is true when the
            /// 1.5-unit ray on that side hit terrain.
            /// </summary>
            public bool isFoundRightWall;
            public bool isFoundLeftWall;

            /// <summary>
            /// Route for the Destination think state, taken from the spawn option.
            /// advanceDestinationTarget increments destinationIndex before reading, so from index 0
            /// the first call yields element 1.
            /// </summary>
            public List<GameObjectRef> destinationTargets;
            public int destinationIndex;
            /// <summary>
            /// When true, damage taken in the Destination, Wanderer or Extra think states does not
            /// send the enemy back to the default think state.
            /// </summary>
            public bool isInvinsibleDestination;
            public DestinationType arrivedAtTarget;
            /// <summary>
            /// Set to true by onSetThinkStateSet whenever the new think state is anything other
            /// than Extra.
            /// </summary>
            public bool isFinishedExtraWait;
            /// <summary>
            /// Set from the spawn option. It decides whether the blade is shown, selects the
            /// default parameter names, and makes doUpdate apply the blade animation speed rate
            /// every frame.
            /// </summary>
            public bool isUseBlade;
            /// <summary>
            /// Both flags are cleared and then rebuilt by OR-ing across the active track objects in
            /// each doLateUpdate, so they are true only on frames a track asserts them.
            /// </summary>
            public bool isTriggeredStartCutLeg;
            public bool isAppearBlade;

            /// <summary>
            /// Accumulate elapsed seconds while the squared target distance stays inside the
            /// matching bite range, and clamp at that directive's stayTime. The shown code zeroes
            /// them only in reset.
            /// </summary>
            public float middleBiteRangeStayTimer;
            public float nearBiteRangeStayTimer;

            /// <summary>
            /// Calls the base reset first, then restores each Em4000 field. destinationTargets goes
            /// back to null, so advanceDestinationTarget needs setSpawnInfo to assign a list again
            /// before it is called.
            /// </summary>
            public override void reset()
            {
                base.reset();

                appearType = Em4000.ThinkAppearSet.Type.Default;
                targetPoint = null;
                mouthVariation = 0;
                dodgeVariation = 0;
                damagedHead = false;
                damagedHeadInterval = 0.0f;
                isFoundClimbPoint = false;
                targetClimbPoint = null;
                warpToTarget = null;
                warpOrderWork = null;
                dharmaTimer = 0.0f;
                isFoundRightWall = false;
                isFoundLeftWall = false;

                destinationTargets = null;
                destinationIndex = 0;
                isInvinsibleDestination = false;
                arrivedAtTarget = DestinationType.ChangeThink;
                isFinishedExtraWait = false;
                isUseBlade = false;
                isTriggeredStartCutLeg = false;
                isAppearBlade = false;

                middleBiteRangeStayTimer = 0.0f;
                nearBiteRangeStayTimer = 0.0f;
            }
        }

        /// <summary>
        /// Uses an as cast, so it yields null if the base condition is of another type;
        /// createBattleCondition is what keeps it this type.
        /// </summary>
        public new Em4000ActionController.BattleCondition battleCondition {
            get { return baseBattleCondition as Em4000ActionController.BattleCondition; }
        }
        public Em4000Status myStatus { get; private set; }
        public Em4000Think myThink { get; private set; }
        public Em4000BladeController myBladeController { get; private set; }

        public List<GameObject> actionPointList { get; private set; }
        public via.navigation.NavigationSurface myNavigationSurface { get; private set; }

        /// <summary>
        /// Read from the current battle directive's basic section, so it changes whenever myThink
        /// swaps directives.
        /// </summary>
        public override float returnAttackRightTimeLimit
        {
            get { return myThink.battleDirective.basic.returnAttackRightTimeLimit; }
        }

        protected override BattleConditionBase createBattleCondition()
        {
            return new Em4000ActionController.BattleCondition();
        }

        /// <summary>
        /// Claims the attack right only when every condition holds: the enemy has a target, is
        /// alive, drawn, updating and not grappled, its attack interval has run out, and its
        /// current action is not Grapple, Mimicry, BlownAway or LostParts. Otherwise the base
        /// decision is returned, which may still be true.
        /// </summary>
        protected override bool wantToAttackRight()
        {
            if (myThink.Target != null &&
                !myStatus.IsDead &&
                base.GameObject.DrawSelf &&
                base.GameObject.UpdateSelf &&
                !myStatus.IsGrapple &&
                battleCondition.attackIntervalTimer <= 0.0f &&
                (myCommandActionController.currentActionNo != (int)Em4000.Action.ActionNo.Grapple)       &&
                (myCommandActionController.currentActionNo != (int)Em4000.Action.ActionNo.Mimicry) &&
                (myCommandActionController.currentActionNo != (int)Em4000.Action.ActionNo.BlownAway)        &&
                (myCommandActionController.currentActionNo != (int)Em4000.Action.ActionNo.LostParts))
            {
                return true;
            }

            return base.wantToAttackRight();
        }

        protected override void doAwake()
        {   
            // The base awake runs first so MyCommandActionContainer and the other base components
            // exist before the actions are registered.
            base.doAwake();

            // コマンドアクションの登録
            MyCommandActionContainer.add<global::app.Em4000.Action.Appear>();
            MyCommandActionContainer.add<global::app.Em4000.Action.Mimicry>();
            MyCommandActionContainer.add<global::app.Em4000.Action.Dead>();
            MyCommandActionContainer.add<global::app.Em4000.Action.BlownAway>();
            MyCommandActionContainer.add<global::app.Em4000.Action.Damage>();
            MyCommandActionContainer.add<global::app.Em4000.Action.ChanceCounter>();
            MyCommandActionContainer.add<global::app.Em4000.Action.Suspend>();
            MyCommandActionContainer.add<global::app.Em4000.Action.Resume>();
            MyCommandActionContainer.add<global::app.Em4000.Action.LostParts>();
            MyCommandActionContainer.add<global::app.Em4000.Action.Grapple>();
            MyCommandActionContainer.add<global::app.Em4000.Action.Falling>();
            MyCommandActionContainer.add<global::app.Em4000.Action.BiteTry>();
            MyCommandActionContainer.add<global::app.Em4000.Action.NearBiteTry>();
            MyCommandActionContainer.add<global::app.Em4000.Action.StrikeUpper>();
            MyCommandActionContainer.add<global::app.Em4000.Action.Strike>();
            MyCommandActionContainer.add<global::app.Em4000.Action.SlashPursuit>();
            MyCommandActionContainer.add<global::app.Em4000.Action.SlashTry>();
            MyCommandActionContainer.add<global::app.Em4000.Action.BiteCrawl>();
            MyCommandActionContainer.add<global::app.Em4000.Action.StrikeToGuard>();
            MyCommandActionContainer.add<global::app.Em4000.Action.DamageToStrike>();
            MyCommandActionContainer.add<global::app.Em4000.Action.DamageToMove>();
            MyCommandActionContainer.add<global::app.Em4000.Action.Notice>();
            MyCommandActionContainer.add<global::app.Em4000.Action.Mouth>();
            MyCommandActionContainer.add<global::app.Em4000.Action.Thrust>();
            MyCommandActionContainer.add<global::app.Em4000.Action.Dodge>();
            MyCommandActionContainer.add<global::app.Em4000.Action.SlipFire>();
            MyCommandActionContainer.add<global::app.Em4000.Action.SlipAcid>();
            MyCommandActionContainer.add<global::app.Em4000.Action.Threat>();
            MyCommandActionContainer.add<global::app.Em4000.Action.Warp>();
            MyCommandActionContainer.add<global::app.Em4000.Action.Move>();
            MyCommandActionContainer.add<global::app.Em4000.Action.ExtraWait>();
            MyCommandActionContainer.add<global::app.Em4000.Action.Idle>();

            // Components cached for the rest of the lifetime. The blade controller may sit on a
            // child object and can be null, which later code checks before use.
            myStatus = base.GameObject.getComponent<Em4000Status>();
            myThink = base.GameObject.getComponent<Em4000Think>();
            myBladeController = Util.getComponentInGameObjectOrChildren<Em4000BladeController>(this.GameObject);
            myNavigationSurface = base.GameObject.getComponent<via.navigation.NavigationSurface>();

            // The head joint is handed to the base as the sub-character joint.
            this.subCharacterJoint = this.GameObject.Transform.getJointByName("Head");
        }

        /// <summary>
        /// Launches a lost part. It frees the physics debris, plays effects and sounds, marks the
        /// part as lost by damage for the achievement check, then applies the mesh and state change
        /// through setLostParts.
        /// </summary>
        void bootLostParts(Em4000LostPartsUserData.Unit data, vec3 direction)
        {
            // LostPartsWorks is indexed by lost-part type. An empty entry aborts before any
            // effect, flag or mesh change.
            var work = this.LostPartsWorks[data.lostPartsType];
            if (work == null)
            {
                return;
            }

            // With this setting on, the debris object is activated, hidden, pushed along the hit
            // direction and switched to physics. Clearing RigidbodyObject afterwards stops a
            // second boot of the same part from launching it again.
            if (sku.SkuSettings.R5006_Molded_Cut)
            {
                //飛び散るパーツのオブジェクトをアクティブにする
                if (work.RigidbodyObject != null)
                {
                    Util.setActive(work.RigidbodyObject, true);

                    var enemyLostPartsController = work.RigidbodyObject.getComponent<EnemyLostPartsController>();
                    work.RigidbodyObject.DrawSelf = false;

                    if (enemyLostPartsController != null)
                    {
                        enemyLostPartsController.requestImpulse(direction);
                    }

                    //ラグドールのフラグ取得
                    var rigidBody = work.RigidbodyObject.getComponent<RigidBody>();
                    //ラグドールにする
                    if (rigidBody != null)
                    {
                        rigidBody.PhysicsActive = true;
                    }

                    work.RigidbodyObject = null;
                }
            }

            if (this.objectEffectManager != null)
            {
                // One effect request per configured alias, resolved to an ID through the Em4000
                // effect holder.
                data.vfxs.ForEach(v => this.objectEffectManager.requestEffect(Em4000Effect.IDHolder.getID(v.alias)));

                //ラグドール化したときにまだダメージカウンターが残ってるため、切断後はエフェクトをすべて停止する。
                var blood = this.objectEffectManager.GameObject.getComponent<EPVExpertCharacterBlood>();
                if (blood != null)
                {
                    blood.requestFinishRelateToDisabledDamageCollider();
                }
            }

            //破損が終わったら
            switch (data.lostPartsType)
            {
                case LostPartsUnit.Type.LeftArm: { this.battleCondition.isLostLeftArmByDamage = true; } break;
                case LostPartsUnit.Type.RightArm: { this.battleCondition.isLostRightArmByDamage = true; } break;
                case LostPartsUnit.Type.Blade: { this.battleCondition.isLostRightArmByDamage = true; } break;
                case LostPartsUnit.Type.LeftLeg: { this.battleCondition.isLostLeftLegByDamage = true; } break;
                case LostPartsUnit.Type.RightLeg: { this.battleCondition.isLostRightLegByDamage = true; } break;
                case LostPartsUnit.Type.Head:
                    {
                        this.battleCondition.isLostHeadByDamage = true;
                        this.wwiseContainerApp.trigger(1900364861u);
                    } break;
            }
            // This sound plays for every booted part, whatever its type.
            this.wwiseContainerApp.trigger(3856803370);

            // isFirst is false here because the part is lost during play rather than at spawn.
            setLostParts(data, false);
        }

        /// <summary>
        /// Applies the lasting state of a missing part without launching debris. It is used for
        /// damage, for spawn options and for the Dregs state. data must be non-null, since its
        /// lists are read directly; isFirst is passed to the ragdoll.
        /// </summary>
        void setLostParts(Em4000LostPartsUserData.Unit data, bool isFirst = false)
        {
            if (sku.SkuSettings.R5006_Molded_Cut)
            {
                // The off list runs before the on list, so a mesh part number that appears in both
                // ends up enabled.
                data.offPartsNo.ForEach(p => this.myMesh.PartsEnable[p] = false);
                data.onPartsNo.ForEach(p => this.myMesh.PartsEnable[p] = true);
            }
            // The listed skip IDs are added to the hit controller whether or not the cut setting
            // is on.
            data.requestSkipID.ForEach(r => this.hitController.addRequestSkipId(r));

            // Each case sets the lost flag and removes the aim-assist targets for that limb. Only
            // when the cut setting is on are ragdoll parts below the joint disabled.
            switch (data.lostPartsType)
            {
                case LostPartsUnit.Type.LeftLeg:
                    {
                        this.battleCondition.isLostLeftLeg = true;
                        this.enemyAimAssistController.setPermit("L_Shin", false);
                        if (sku.SkuSettings.R5006_Molded_Cut)
                        {
                            this.ragdollCharacter.disablePartsUnder(RagdollCharacter.PartsId.L_Shin, isFirst);
                        }
                    }
                    break;

                case LostPartsUnit.Type.RightLeg:
                    {
                        this.battleCondition.isLostRightLeg = true;
                        this.enemyAimAssistController.setPermit("R_Shin", false);
                        if (sku.SkuSettings.R5006_Molded_Cut)
                        {
                            this.ragdollCharacter.disablePartsUnder(RagdollCharacter.PartsId.R_Shin, isFirst);
                        }
                    }
                    break;

                case LostPartsUnit.Type.LeftArm:
                    {
                        this.battleCondition.isLostLeftArm = true;
                        this.wwiseSwitchListForLeftArm = WwiseSwitchList.LeftArmOFF;
                        this.enemyAimAssistController.setPermit("L_Forearm", false);
                        this.enemyAimAssistController.setPermit("L_UpperArm", false);
                        if (sku.SkuSettings.R5006_Molded_Cut)
                        {
                            this.ragdollCharacter.disablePartsUnder(RagdollCharacter.PartsId.L_Forearm, isFirst);
                        }
                        else
                        {
                            // Without the cut setting, arms fall back to a limb ragdoll, index 1
                            // for the left arm and 0 for the right, while legs and head get no
                            // ragdoll change.
                            this.ragdollCharacter.setLimbRagdoll(1);
                        }
                    }
                    break;

                case LostPartsUnit.Type.RightArm:
                    {
                        this.battleCondition.isLostRightArm = true;
                        this.wwiseSwitchListForRightArm = WwiseSwitchList.RightArmOFF;
                        this.enemyAimAssistController.setPermit("R_Forearm", false);
                        this.enemyAimAssistController.setPermit("R_UpperArm", false);
                        if (sku.SkuSettings.R5006_Molded_Cut)
                        {
                            this.ragdollCharacter.disablePartsUnder(RagdollCharacter.PartsId.R_Forearm, isFirst);
                            // The blade is hidden together with the right forearm, because it
                            // hangs from that arm.
                            this.myBladeController.GameObject.DrawSelf = false;
                        }
                        else
                        {
                            this.ragdollCharacter.setLimbRagdoll(0);
                        }
                    }
                    break;

                case LostPartsUnit.Type.Head:
                    {
                        this.battleCondition.isLostHead = true;
                        // Losing the head kills the enemy at once. Passing Force also makes the
                        // selfDie override play its positional sound.
                        this.selfDie(SelfDieReasonType.Force);
                        this.wwiseSwitchListForHead = WwiseSwitchList.HeadOFF;
                        this.enemyAimAssistController.setPermit("Head", false);
                        if (sku.SkuSettings.R5006_Molded_Cut)
                        {
                            this.ragdollCharacter.disablePartsUnder(RagdollCharacter.PartsId.Head, isFirst);
                        }
                    }
                    break;

                // Blade takes the same path as RightArm, so losing the blade counts as losing the
                // right arm everywhere.
                case LostPartsUnit.Type.Blade:
                    {
                        this.battleCondition.isLostRightArm = true;
                        this.wwiseSwitchListForRightArm = WwiseSwitchList.RightArmOFF;
                        this.enemyAimAssistController.setPermit("R_Forearm", false);
                        this.enemyAimAssistController.setPermit("R_UpperArm", false);
                        if (sku.SkuSettings.R5006_Molded_Cut)
                        {
                            this.ragdollCharacter.disablePartsUnder(RagdollCharacter.PartsId.R_Forearm, isFirst);
                            this.myBladeController.GameObject.DrawSelf = false;
                        }
                        else
                        {
                            this.ragdollCharacter.setLimbRagdoll(0);
                        }
                    }
                    break;
            }

            // Only the four limb flags are mirrored into motion variables; a lost head is handled
            // through death instead.
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isLostLeftLeg, this.battleCondition.isLostLeftLeg);
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isLostRightLeg, this.battleCondition.isLostRightLeg);
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isLostLeftArm, this.battleCondition.isLostLeftArm);
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isLostRightArm, this.battleCondition.isLostRightArm);
        }

        /// <summary>
        /// Returns the first unit whose parts bit mask contains the bit for damageParts. For
        /// example, damageParts value 3 matches a unit whose parts include 1 &lt;&lt; 3 (8). The
        /// loop runs once per enum name, so bits above that count never match, and the result is
        /// null when nothing matches.
        /// </summary>
        Em4000LostPartsUserData.Unit findLostPartsUnit(EnemyResistParameter.EnemyResistParts damageParts)
        {
            if (this.LostPartsUserData == null)
            {
                return null;
            }
            var found = this.LostPartsUserData.units.Find((Em4000LostPartsUserData.Unit unit) =>
            {
                for (var i = 0; i < Enum.GetNames(typeof(EnemyResistParameter.EnemyResistParts)).Length; ++i)
                {
                    if ((unit.parts & (1 << i)) > 0 && i == (int)damageParts)
                    {
                        return true;
                    }
                }
                return false;
            });

            return found;
        }

        /// <summary>
        /// Returns the first unit whose lostPartsType equals type, or null when none does.
        /// </summary>
        Em4000LostPartsUserData.Unit findLostPartsUnit(LostPartsUnit.Type type)
        {
            var found = this.LostPartsUserData.units.Find((Em4000LostPartsUserData.Unit unit) =>
            {
                return unit.lostPartsType == type;
            });

            return found;
        }

        /// <summary>
        /// Spawns the first-appear effect at the enemy's position and rotation and starts its
        /// timeline. The instance is kept even without a kicker, but doUpdate only destroys it once
        /// a kicker exists and reports the timeline's end.
        /// </summary>
        public void startFirstAppear()
        {
            if (this.FirstAppearVFX != null && this.FirstAppearVFX.Valid)
            {
                var vfx = this.FirstAppearVFX.instantiate(this.GameObject.Transform.Position, this.GameObject.Transform.Rotation);
                if (vfx != null)
                {
                    var kicker = Util.getComponentInGameObjectOrChildren<TimeLineKicker>(vfx);
                    if (kicker != null)
                    {
                        kicker.OuterTarget = vfx;
                        kicker.requestKick();
                        this.FirstAppearVFXTimelineKicker = kicker;
                    }
                }
                this.FirstAppearVFXObject = vfx;
            }
        }

        /// <summary>
        /// Moves to the next destination and tells myThink to head there. For example, with 3
        /// targets and index 1, the call sets index 2 and returns targets[2]; the next call sets
        /// index 3, which is at least the count, so the arrival action runs and null is returned.
        /// </summary>
        public GameObject advanceDestinationTarget()
        {
            this.battleCondition.destinationIndex++;
            if (this.battleCondition.destinationTargets.Count <= this.battleCondition.destinationIndex)
            {
                if (this.battleCondition.arrivedAtTarget == DestinationType.ChangeThink)
                {
                    this.enemyOrder.setThinkAppear(new Em4000.ThinkAppearSet() { AppearType = Em4000.ThinkAppearSet.Type.Default }, new Em4000.ThinkStateSet() { ThinkState = Em4000.ThinkStateSet.Type.Default });
                }
                else if (this.battleCondition.arrivedAtTarget == DestinationType.SelfKill)
                {
                    this.finishDead(false);
                }

                return null;
            }
            else
            {
                var target = this.battleCondition.destinationTargets[this.battleCondition.destinationIndex];
                this.myThink.startDestination(target.Target);

                return target.Target;
            }
        }

        /// <summary>
        /// Only the Default and Extra think states let the base loverband check run; every other
        /// state reports the loverband as not updatable.
        /// </summary>
        protected override bool isUpdatableLoverband()
        {
            if (!this.myThink.thinkState.isState<Em4000.ThinkStateSet.Type>(Em4000.ThinkStateSet.Type.Default) &&
                !this.myThink.thinkState.isState<Em4000.ThinkStateSet.Type>(Em4000.ThinkStateSet.Type.Extra))
            {
                return false;
            }

            return base.isUpdatableLoverband();
        }

        protected override void doStart()
        {
            base.doStart();
            // Registers the Em4000 action tags after the base start, once the basic animation
            // controller is available.
            Em4000ActionTag.registerToBasicAnimationController(this.myBasicAnimController);
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            // The interval keeps dropping below zero once damagedHead clears. giveDamage re-arms
            // it only when it is at or below zero.
            this.battleCondition.damagedHeadInterval -= Application.ElapsedSecond;
            if (this.battleCondition.damagedHead && this.battleCondition.damagedHeadInterval <= 0.0f)
            {
                this.battleCondition.damagedHead = false;
                this.battleCondition.damagedHeadInterval = 0.0f;
            }

            // 被弾モーションはブレンドしながら終了してなければならないため、1フレーム前に遷移先をモーションなしにする
            if (this.myMotionManager.isMotionEnd(damageLayerNo))
            {
                this.myMotion.changeMotionAppToEmpty(damageLayerNo, damageEaseoutFrame);
            }

            // Look-at is retargeted only when the target changes. With no target, or with a lost
            // leg, the head stops tracking.
            if (this.myThink.isChangedTarget)
            {
                if (this.myThink.Target != null && !this.myStatus.isLostLeg)
                {
                    this.lookAtController.setLookAtTarget(this.myThink.Target, HumanJoint.Hash.Head, -1.0f);
                }
                else
                {
                    this.lookAtController.clearTarget();
                }
            }

            // Sight rays use a point 1 unit up and 0.25 back in world axes at both ends.
            // SightFromPlayer runs 10 units from the player camera along its negative Z axis, but
            // only SightToTarget's hit result is stored here.
            if (this.myThink.Target != null)
            {
                var playerPosition = this.GameObject.Transform.Position;
                SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em4000RayCast.Keywords.SightToTarget, this.spawnerGUID, playerPosition + new vec3(0.0f, 1.0f, -0.25f), this.myThink.Target.Transform.Position + new vec3(0.0f, 1.0f, -0.25f));
                SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em4000RayCast.Keywords.SightFromPlayer, this.spawnerGUID, SingletonBehavior<CameraManager>.Instance.playerCamera.GameObject.Transform.Position, SingletonBehavior<CameraManager>.Instance.playerCamera.GameObject.Transform.Position + -SingletonBehavior<CameraManager>.Instance.playerCamera.GameObject.Transform.AxisZ * 10.0f);
                var result = new CollisionSystem.HitResult();
                this.battleCondition.isFoundSightToTarget = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em4000RayCast.Keywords.SightToTarget, this.spawnerGUID, ref result);
            }

            // SightToPlayer is refreshed every frame even without a target, because its result
            // feeds isFoundSightToPlayer below.
            var position = this.GameObject.Transform.Position;
            var offset = new vec3(0.0f, 0.5f, 0.0f);
            SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em4000RayCast.Keywords.SightToPlayer, this.spawnerGUID, position + new vec3(0.0f, 1.0f, -0.25f), GameManager.getPlayer().Transform.Position + new vec3(0.0f, 1.0f, -0.25f));

            // Side rays start half a unit up and run 1.5 units along +AxisX for the left wall and
            // -AxisX for the right wall.
            SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em4000RayCast.Keywords.LeftForwardWall, this.spawnerGUID, position + offset, position + offset + this.GameObject.Transform.AxisX * 1.5f);
            SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em4000RayCast.Keywords.RightForwardWall, this.spawnerGUID, position + offset, position + offset + -this.GameObject.Transform.AxisX * 1.5f);

            {
                var result = new CollisionSystem.HitResult();
                // isHitCompleted returns a nullable. Null means the cast has not finished, so the
                // completed flag is cleared and the previous isFoundSightToPlayer value stays.
                var isHit = SingletonBehavior<EnemyRayCastHolder>.Instance.isHitCompleted(Em4000RayCast.Keywords.SightToPlayer, this.spawnerGUID, ref result);
                if (isHit != null)
                {
                    this.battleCondition.isFoundSightToPlayer = isHit.Value;
                    this.battleCondition.isFoundSightToPlayerCompleted = true;
                }
                else
                {
                    this.battleCondition.isFoundSightToPlayerCompleted = false;
                }
                // The same result buffer is reused for both wall checks; only their boolean hit
                // results are kept.
                this.battleCondition.isFoundLeftWall = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em4000RayCast.Keywords.LeftForwardWall, this.spawnerGUID, ref result);
                this.battleCondition.isFoundRightWall = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em4000RayCast.Keywords.RightForwardWall, this.spawnerGUID, ref result);
            }

            // The four checks below are independent, so more than one Suspend request with
            // different options can be issued in the same frame.
            if (this.battleCondition.suspendStatus == SuspendStatusType.Arrived)
            {
                //停止処理
                // 条件1、中止.
                this.myCommandActionController.requestCommandAction(new ActionCode((int)Em4000.Action.ActionNo.Suspend), null, 1.0f);
            }

            if (this.battleCondition.dharmaTimer >= this.myThink.battleDirective.basic.dharmaLimitTime)
            {
                //停止処理
                // 条件2、達磨ギミック.
                this.myCommandActionController.requestCommandAction(new ActionCode((int)Em4000.Action.ActionNo.Suspend, (int)Em4000.Action.Suspend.Option.WithSelfDie), null, 1.0f);
            }

            if (this.canSelfSuspend())
            {
                //停止処理
                // 条件3、セーフティゾーンによる再配置判定。
                this.myCommandActionController.requestCommandAction(new ActionCode((int)Em4000.Action.ActionNo.Suspend, (int)Em4000.Action.Suspend.Option.Hide), null, 1.0f);
            }

            if (this.battleCondition.isSafeZoneSituation)
            {
                //停止処理
                // 条件4、セーフティゾーンによる再配置判定。
                this.myCommandActionController.requestCommandAction(new ActionCode((int)Em4000.Action.ActionNo.Suspend), null, 1.0f);
            }

            // distanceHistory's last entry is compared against squared range limits. For example,
            // a rangeOverIn of (2, 4) accepts 4 to 16. The near timer only grows while the target
            // is running, and both timers stop at their directive's stayTime.
            if (this.myThink.Target != null && !this.myThink.targetStatus.IsGrapple)
            {
                var direction = this.distanceHistory[this.distanceHistory.Count - 1];
                if (MathEx.sq(this.myThink.battleDirective.nearBiteTry.rangeOverIn.x) <= direction && direction <= MathEx.sq(this.myThink.battleDirective.nearBiteTry.rangeOverIn.y))
                {
                    if (this.myThink.targetStatus.IsMoveRun)
                    {
                        this.battleCondition.nearBiteRangeStayTimer += Application.ElapsedSecond;
                        if (this.myThink.battleDirective.nearBiteTry.stayTime <= this.battleCondition.nearBiteRangeStayTimer)
                        {
                            this.battleCondition.nearBiteRangeStayTimer = this.myThink.battleDirective.nearBiteTry.stayTime;
                        }
                    }
                }
                if (MathEx.sq(this.myThink.battleDirective.middleBiteTry.limitRange.x) <= direction && direction <= MathEx.sq(this.myThink.battleDirective.middleBiteTry.limitRange.y))
                {
                    this.battleCondition.middleBiteRangeStayTimer += Application.ElapsedSecond;
                    if (this.myThink.battleDirective.middleBiteTry.stayTime <= this.battleCondition.middleBiteRangeStayTimer)
                    {
                        this.battleCondition.middleBiteRangeStayTimer = this.myThink.battleDirective.middleBiteTry.stayTime;
                    }
                }
            }

            // Only an order with Type 0 that also casts to an Em4000 order work is treated as a
            // warp, and it is ignored once the enemy is dead.
            var order = this.enemyOrder.receiveOrder();
            if (order != null && order.Type == 0)
            {
                var work = order as Em4000Order.OrderWork;
                if (work != null && !myStatus.IsDead)
                {
                    this.battleCondition.warpToTarget = work.warpToPoint;
                    this.battleCondition.warpOrderWork = work;
                    this.myCommandActionController.requestCommandAction(new ActionCode((int)Em4000.Action.ActionNo.Warp), null, 1.0f);
                }
            }

            // Destroys the first-appear effect once its timeline ends and clears both fields, so
            // this check does nothing afterwards.
            if (this.FirstAppearVFXObject != null && this.FirstAppearVFXTimelineKicker != null && this.FirstAppearVFXTimelineKicker.isEndTimeline())
            {
                GameObject.destroy(this.FirstAppearVFXObject);
                this.FirstAppearVFXObject = null;
                this.FirstAppearVFXTimelineKicker = null;
            }

            // Reapplied every frame, so any other change to motion speed is overridden while the
            // blade is in use.
            if (this.battleCondition.isUseBlade)
            {
                this.myMotion.setMotionSpeed(this.myThink.battleDirective.basic.bladeForceAnimationSpeedRate);
            }
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            // The flags are cleared before gathering, so they hold only on frames where some
            // active track object sets them. Bit fields and booleans are OR-ed across objects,
            // while faceDirection takes the last visited object's value.
            if (this.em4000Track != null)
            {
                bool isRightAttack = false;
                this.battleCondition.counterChanceTiming = 0;
                this.battleCondition.cancelTiming = 0;
                this.battleCondition.isTriggeredStartRagdoll = false;
                this.battleCondition.isCheckLanding = false;
                this.battleCondition.isNeedTransitionToStandup = false;
                this.battleCondition.isNeedTransitionToNext = false;
                this.battleCondition.faceDirection = FaceDirectionType.Upward;
                this.battleCondition.isTriggeredStartCutLeg = false;
                this.battleCondition.isAppearBlade = false;
                this.mySequenceController.doSomethingFromHighestWeightTrackObj<Em4000Track>((int)TrackGroup.Action, this.em4000Track,
                    (obj) =>
                    {
                        isRightAttack |= obj.IsRightAttack;
                        this.battleCondition.counterChanceTiming |= obj.CounterChanceTiming;
                        this.battleCondition.cancelTiming |= obj.CancelTiming;
                        this.battleCondition.isTriggeredStartRagdoll |= obj.IsTriggeredStartRagdoll;
                        this.battleCondition.isCheckLanding |= obj.IsCheckLanding;
                        this.battleCondition.isNeedTransitionToStandup |= obj.IsNeedTransitionToStandup;
                        this.battleCondition.isNeedTransitionToNext |= obj.IsNeedTransitionToNext;
                        this.battleCondition.faceDirection = obj.FaceDirection;
                        this.battleCondition.isTriggeredStartCutLeg |= obj.IsTriggeredStartCutLeg;
                        this.battleCondition.isAppearBlade |= obj.IsAppearBlade;
                    });

                // iAttackSide becomes 1 if any active track marks a right-side attack, otherwise
                // 0.
                this.myMotionManager.setIntegerToMotionVariable(Em4000MotionHash.iAttackSide, isRightAttack ? 1 : 0);
                this.myMotionManager.setIntegerToMotionVariable(Em4000MotionHash.iFaceDirectionType, (int)this.battleCondition.faceDirection);

            }

            //落下処理
            if (enemyStatus.isFalling && GameObject.DrawSelf && !enemyStatus.IsCurrentAction((int)Em4000.Action.ActionNo.Grapple))
            { myCommandActionController.requestCommandAction(new ActionCode((int)Em4000.Action.ActionNo.Falling), null, 1.0f); }
        }

        /// <summary>
        /// The render target index comes from a shared slow counter before the base recovery runs.
        /// Afterwards the mesh is forced to parts 1 to 5 on and 6 to 10 off, which undoes the blade
        /// toggle of parts 2 and 7 made in setSpawnInfo.
        /// </summary>
        public override void recoveryAll()
        {
            lock (LockObject)
            {
                var number = SingletonBehavior<AIWorldBlackBoard>.Instance.moldedCommonBoard.countUpRenderTargetIndexOfSlow();
                this.setRenderTargetIndex(number);
            }

            base.recoveryAll();

            lock (LockObject)
            {
                this.myMesh.PartsEnable[1] = true;
                this.myMesh.PartsEnable[2] = true;
                this.myMesh.PartsEnable[3] = true;
                this.myMesh.PartsEnable[4] = true;
                this.myMesh.PartsEnable[5] = true;
                this.myMesh.PartsEnable[6] = false;
                this.myMesh.PartsEnable[7] = false;
                this.myMesh.PartsEnable[8] = false;
                this.myMesh.PartsEnable[9] = false;
                this.myMesh.PartsEnable[10] = false;

                //モーション解除
                this.myMotion.changeMotionAppToEmpty(damageLayerNo, 0.0f);
                this.myMotion.changeMotionAppToEmpty(guardLayerNo, 0.0f);

                if (this.myMotionManager != null)
                {
                    Em4000MotionHash.Hashes.ForEach(hash => this.myMotionManager.resetMotionFsmVariable(hash));
                    Em4000MotionHash.Hashes.ForEach(hash => this.myMotionManager.resetMotionVariable(hash));
                }
            }
        }

        protected override bool finishDeadImplement(bool needChangeDeadbody, bool needOccludedCheck)
        {
            // The damage layer is only emptied when the base reports success, but the cleanup
            // below runs either way.
            var ret = base.finishDeadImplement(needChangeDeadbody, needOccludedCheck);

            if (ret)
            {
                this.myMotion.changeMotionAppToEmpty(damageLayerNo, 0.0f);
            }

            this.actionPointList = null;
            // Every Em4000 ray request registered under this spawner GUID is removed.
            Em4000RayCast.HashesList.ForEach(hash => SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(hash, this.spawnerGUID));

            // The achievement counts only when all five parts were lost through bootLostParts;
            // losses set at spawn or in Dregs do not set the ByDamage flags.
            if (this.battleCondition.isLostLeftArmByDamage && this.battleCondition.isLostRightArmByDamage && this.battleCondition.isLostLeftLegByDamage && this.battleCondition.isLostRightLegByDamage && this.battleCondition.isLostHeadByDamage)
            {
                SingletonBehavior<Achievement>.Instance.addCount(Achievement.VariablesTagID.CountOfBrokenAllMoldedParts);
            }

            // Without a dead-body swap, the volume occludees stop updating.
            if (!needChangeDeadbody)
            {
                this.volumeOccludees.ForEach(o => o.GameObject.UpdateSelf = false);
            }

            return ret;
        }

        public override bool resume(EnemySpawnInfoOptionBase option, EnemyResumePoint resumePoint)
        {
            // The base resume runs first, then the adjustment, sensing and ExtraWait steps are
            // applied under the lock.
            var ret = base.resume(option, resumePoint);

            lock (LockObject)
            {
                if (this.myStatus.isAppeared)
                {
                    this.movementController.IsAdjust = true;
                }

                // A resume point that saw the player at reappearance gives the vision sensor a
                // direct sense of the player.
                if (resumePoint != null && resumePoint.isFoundPlayerAtReAppearance)
                {
                    if(this.visionSensor != null)
                    {
                        this.visionSensor.senseDirect(GameManager.getPlayer());
                    }
                }

                // ExtraWait starts when the enemy had already appeared or uses the default appear
                // type; un-appeared mimicry types skip it.
                if(this.myStatus.isAppeared || this.battleCondition.appearType == Em4000.ThinkAppearSet.Type.Default)
                {
                    this.myCommandActionController.requestCommandAction(new ActionCode((int)Em4000.Action.ActionNo.ExtraWait), null, 1.0f);
                }
            }

            return ret;
        }

        public override bool beginSuspend(EnemySpawnInfoOptionBase option, GameObject targetPoint)
        {
            // Sets suspendStatus three ways. An un-appeared mimicry type is Completed at once. A
            // targetPoint equal to the enemy itself is Arrived, which makes doUpdate request
            // Suspend every frame. Anything else is Requested.
            var ret = base.beginSuspend(option, targetPoint);

            lock (LockObject)
            {
                this.battleCondition.targetPoint = targetPoint;

                if (!this.myStatus.isAppeared && (
                    this.battleCondition.appearType == Em4000.ThinkAppearSet.Type.NoUse_Mimicry1 ||
                    this.battleCondition.appearType == Em4000.ThinkAppearSet.Type.Mimicry2_Lying ||
                    this.battleCondition.appearType == Em4000.ThinkAppearSet.Type.Mimicry3_Stand ||
                    this.battleCondition.appearType == Em4000.ThinkAppearSet.Type.NoUse_Mimicry4 ||
                    this.battleCondition.appearType == Em4000.ThinkAppearSet.Type.NoUse_Mimicry5))
                {
                    this.battleCondition.suspendStatus = SuspendStatusType.Completed;
                }
                else if (targetPoint == this.GameObject)
                {
                    this.battleCondition.suspendStatus = SuspendStatusType.Arrived;
                }
                else
                {
                    this.battleCondition.suspendStatus = SuspendStatusType.Requested;
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads suspendStatus under the lock, so a concurrent beginSuspend or suspend cannot
        /// change it mid-check.
        /// </summary>
        public override bool isCompletedSuspend(EnemySpawnInfoOptionBase option)
        {
            var isCompleted = false;

            lock (LockObject)
            {
                isCompleted = this.battleCondition.suspendStatus == SuspendStatusType.Completed;
            }

            return isCompleted;
        }

        public override bool suspend(EnemySpawnInfoOptionBase option)
        {
            // After the base suspend, the suspend state, target point and action points are
            // cleared whether or not the base reported success.
            bool success = base.suspend(option);

            lock (LockObject)
            {
                this.battleCondition.suspendStatus = SuspendStatusType.None;
                this.battleCondition.targetPoint = null;
                this.actionPointList = null;

            }

            return success;
        }

        /// <summary>
        /// A null option or one that is not an Em4000 option returns right after the base call. In
        /// that case no starting lost parts, blade state or ray requests are set up.
        /// </summary>
        public override void setSpawnInfo(EnemySpawnInfo info, EnemySpawnInfoOptionBase option)
        {
            base.setSpawnInfo(info, option);

            if (option == null)
            {
                return;
            }

            var em4000Option = option as EnemySpawnInfoOptionEm4000;
            if(em4000Option == null)
            {
                return;
            }

            lock (LockObject)
            {
                // Forced player targeting is copied only when the enemy has a vision sensor.
                if (this.visionSensor != null)
                {
                    this.myThink.isForcePlayerTargeting = em4000Option.isForceTargetingToPlayer;
                }

                // Starting lost limbs use isFirst true and launch no debris. Each lookup result
                // goes straight to setLostParts, which needs a matching unit for that type.
                if (em4000Option.isStartingLostLeftLeg) { setLostParts(findLostPartsUnit(LostPartsUnit.Type.LeftLeg), true); }
                if (em4000Option.isStartingLostRightLeg) { setLostParts(findLostPartsUnit(LostPartsUnit.Type.RightLeg), true); }
                if (em4000Option.isStartingLostLeftArm) { setLostParts(findLostPartsUnit(LostPartsUnit.Type.LeftArm), true); }
                if (em4000Option.isStartingLostRightArm) { setLostParts(findLostPartsUnit(LostPartsUnit.Type.RightArm), true); }

                this.battleCondition.isUseBlade = em4000Option.isUseBlade;
                if (this.myBladeController != null)
                {
                    this.myBladeController.GameObject.DrawSelf = this.battleCondition.isUseBlade;
                    if (this.battleCondition.isUseBlade)
                    {
                        this.myBladeController.request(Em4000BladeController.Type.Default);
                        // With the blade on, mesh part 2 is hidden and part 7 shown; recoveryAll
                        // reverses this pair.
                        this.myMesh.PartsEnable[2] = false;
                        this.myMesh.PartsEnable[7] = true;
                    }
                }

                //パラメータ指定に空文字列が指定されていたら、ブレードのあるなしで決める.
                if (this.battleCondition.isUseBlade)
                {
                    // One name serves as the fallback for all three parameter sets, and it is
                    // applied only where no name was given.
                    var name = "Blade";

                    if (string.IsNullOrEmpty(this.specifiedResistParameterName))
                    {
                        this.specifiedResistParameterName = name;
                    }
                    if (string.IsNullOrEmpty(this.specifiedSlipParameterName))
                    {
                        this.specifiedSlipParameterName = name;
                    }
                    if (string.IsNullOrEmpty(this.myThink.specifiedDirectivesName))
                    {
                        this.myThink.specifiedDirectivesName = name;
                    }
                }

                this.battleCondition.resumeAnimationSpeedRate = em4000Option.resumeAnimationSpeedRate;
                this.battleCondition.suspendAnimationSpeedRate = em4000Option.suspendAnimationSpeedRate;
                this.myThink.wayPointName = em4000Option.wayPointName;

                // An enemy that starts with a lost leg is aligned to the ground, the same as one
                // that loses a leg in play.
                if (this.myStatus.isLostLeg)
                {
                    this.movementController.IsVerticalToGround = true;
                }

                // Destination settings are copied only when the option lists at least one target.
                // Otherwise the reset defaults stay, with no target list.
                if (0 < em4000Option.destinationParameter.targets.Count)
                {
                    this.battleCondition.isInvinsibleDestination = em4000Option.destinationParameter.isInvinsible;
                    this.battleCondition.destinationTargets = em4000Option.destinationParameter.targets;
                    this.battleCondition.arrivedAtTarget = em4000Option.destinationParameter.arrivedAtTarget;
                }

                // The rays are registered with zero endpoints; doUpdate sets the real ranges every
                // frame. Sight rays use the vision filter with hit detail, and the wall rays use
                // the terrain filter and only report a hit.
                SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em4000RayCast.Keywords.SightToTarget, base.GameObject, this.spawnerGUID, vec3.Zero, vec3.Zero, CollisionSystem.Filter.EffectCheckVision, CollisionSystem.AsyncCastRayMode.NearHitDetail);
                SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em4000RayCast.Keywords.SightFromPlayer, base.GameObject, this.spawnerGUID, vec3.Zero, vec3.Zero, CollisionSystem.Filter.EffectCheckVision, CollisionSystem.AsyncCastRayMode.NearHitDetail);

                SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em4000RayCast.Keywords.SightToPlayer, base.GameObject, this.spawnerGUID, vec3.Zero, vec3.Zero, CollisionSystem.Filter.EffectCheckVision, CollisionSystem.AsyncCastRayMode.NearHitDetail);

                SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em4000RayCast.Keywords.LeftForwardWall, base.GameObject, this.spawnerGUID, vec3.Zero, vec3.Zero, CollisionSystem.Filter.TerrainCheckEnemy, CollisionSystem.AsyncCastRayMode.IsHit);
                SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em4000RayCast.Keywords.RightForwardWall, base.GameObject, this.spawnerGUID, vec3.Zero, vec3.Zero, CollisionSystem.Filter.TerrainCheckEnemy, CollisionSystem.AsyncCastRayMode.IsHit);
            }
        }

        public override void selfDie(EnemyActionController.SelfDieReasonType reason)
        {
            base.selfDie(reason);

            // Only forced deaths play this sound, at the enemy's position. A lost head causes one
            // through setLostParts.
            if (reason == EnemyActionController.SelfDieReasonType.Force)
            {
                this.wwiseContainerApp.trigger(4271387436, base.GameObject.Transform.Position);
            }
        }

        public override void onAppear(int appearType)
        {
            base.onAppear(appearType);
            // Appearing clears isAppeared and records the appear type for the later resume and
            // beginSuspend checks.
            this.myStatus.isAppeared = false;
            this.battleCondition.appearType = (Em4000.ThinkAppearSet.Type)appearType;
        }

        public override void onSetThinkStateSet(AIThinkStateSet thinkStateSet)
        {
            base.onSetThinkStateSet(thinkStateSet);

            // State sets that are not Em4000 think states are ignored after the base handling.
            var type = thinkStateSet as AIThinkStateSet<Em4000.ThinkStateSet.Type>;
            if (type == null) { return; }

            // Mimicry turns off hits and both sensors. Dregs turns hits on and strips all four
            // limbs. Destination and Extra turn off only the sensors. Every other state enables
            // hits and both sensors.
            if (type.ThinkState == Em4000.ThinkStateSet.Type.Mimicry)
            {
                if(this.hitController != null)
                {
                    this.hitController.RequestEnabled = false;
                }
                if (this.visionSensor != null)
                {
                    this.visionSensor.Enabled = false;
                }
                if (this.hearingSensor != null)
                {
                    this.hearingSensor.Enabled = false;
                }
            }
            else if (type.ThinkState == Em4000.ThinkStateSet.Type.Dregs)
            {
                if (this.hitController != null)
                {
                    this.hitController.RequestEnabled = true;
                }

                setLostParts(findLostPartsUnit(LostPartsUnit.Type.LeftLeg), true);
                setLostParts(findLostPartsUnit(LostPartsUnit.Type.RightLeg), true);
                setLostParts(findLostPartsUnit(LostPartsUnit.Type.LeftArm), true);
                setLostParts(findLostPartsUnit(LostPartsUnit.Type.RightArm), true);
            }
            else if (type.ThinkState == Em4000.ThinkStateSet.Type.Destination)
            {
                if(this.visionSensor != null)
                {
                    this.visionSensor.Enabled = false;
                }
                if (this.hearingSensor != null)
                {
                    this.hearingSensor.Enabled = false;
                }
            }
            else if (type.ThinkState == Em4000.ThinkStateSet.Type.Extra)
            {
                if (this.visionSensor != null)
                {
                    this.visionSensor.Enabled = false;
                }
                if (this.hearingSensor != null)
                {
                    this.hearingSensor.Enabled = false;
                }
            }
            else
            {
                if (this.hitController != null)
                {
                    this.hitController.RequestEnabled = true;
                }

                if (this.visionSensor != null)
                {
                    this.visionSensor.Enabled = true;
                }
                if (this.hearingSensor != null)
                {
                    this.hearingSensor.Enabled = true;
                }
            }

            // Any state other than Extra marks the extra wait as finished.
            if (type.ThinkState != Em4000.ThinkStateSet.Type.Extra)
            {
                this.battleCondition.isFinishedExtraWait = true;
            }
        }

        protected override EnemyActionController.DamageParts collectDamageParts(HitController.DamageInfo damageInfo)
        {
            // Passes the base result through unchanged.
            var damageParts = base.collectDamageParts(damageInfo);

            return damageParts;
        }

        public override float calcDamageRate(HitController.DamageInfo damageInfo)
        {
            // Passes the base rate through unchanged.
            var damageRate = base.calcDamageRate(damageInfo);

            return damageRate;
        }

        public override void giveDamage(HitController.DamageInfo damageInfo, Dictionary<PartsType, float> stunPartsByDamage)
        {
            base.giveDamage(damageInfo, stunPartsByDamage);

            // Without a battle directive, none of the Em4000 reactions below run after the base
            // damage.
            if (this.myThink.battleDirective == null)
            {
                return;
            }

            // Damage during scripted travel or idle wandering drops the enemy into the default
            // appear and think state, unless the destination was marked invincible.
            if (myThink.thinkState.isState<Em4000.ThinkStateSet.Type>(Em4000.ThinkStateSet.Type.Destination) ||
                myThink.thinkState.isState<Em4000.ThinkStateSet.Type>(Em4000.ThinkStateSet.Type.Wanderer) ||
                myThink.thinkState.isState<Em4000.ThinkStateSet.Type>(Em4000.ThinkStateSet.Type.Extra))
            {
                if (!this.battleCondition.isInvinsibleDestination)
                {
                    enemyOrder.setThinkAppear(new Em4000.ThinkAppearSet() { AppearType = Em4000.ThinkAppearSet.Type.Default }, new Em4000.ThinkStateSet() { ThinkState = Em4000.ThinkStateSet.Type.Default });
                }
            }

            if (this.damageParts == EnemyActionController.DamageParts.Head)
            {
                // Re-arming happens only after the interval has run out, so repeated head hits
                // within coverHeadTime do not extend it.
                if (this.battleCondition.damagedHeadInterval <= 0.0f)
                {
                    this.battleCondition.damagedHead = true;
                    this.battleCondition.damagedHeadInterval = this.myThink.battleDirective.basic.coverHeadTime;
                }

                //頭をナイフで貫くと失血死させる
                if (this.battleCondition.isHeadKillServiceTiming &&
                    this.isDamageByKnife(damageInfo) && damageInfo.AttackUserData.isAttribute(AttackUserData.Attribute.FxStab))
                {
                    // A knife stab to the head during the head-kill timing builds a Lost result
                    // for the head and runs the same lost-parts path as a normal cut.
                    var resultSet = new EnemyActionController.ResistResultSet(EnemyActionController.ResistResult.Lost, EnemyResistParameter.EnemyResistType.Lost, EnemyResistParameter.EnemyResistParts.Head, false);
                    this.onGiveLostParts(damageInfo, resultSet);
                    this.requestLostPartsAction(resultSet);
                }
            }

            // counterChanceTiming is a bit field indexed by damage part; for example, damageParts
            // value 2 tests bit 4. A Counter result forgets the damage and starts ChanceCounter
            // facing the hit direction.
            if (this.hasDamage && !this.myStatus.IsDead && ((battleCondition.counterChanceTiming & (1 << (int)this.damageParts)) > 0))
            {
                var resultSet = this.applyResistPartsForCounter(damageInfo);
                if (resultSet.result == EnemyActionController.ResistResult.Counter)
                {
                    this.forgetDamage();
                    this.myCommandActionController.requestCommandAction(new ActionCode((int)Em4000.Action.ActionNo.ChanceCounter), 1.0f, MathEx.xzAngleDeg(damageInfo.Direction));
                }
            }
        }

        protected override void onGiveDamage(HitController.DamageInfo damageInfo, EnemyActionController.ResistResultSet resultSet)
        {
            base.onGiveDamage(damageInfo, resultSet);

            // Head and stomach hits share one sound, and every other part plays another, both at
            // the hit position.
            if (resultSet.resistParts == EnemyResistParameter.EnemyResistParts.Head || resultSet.resistParts == EnemyResistParameter.EnemyResistParts.Stomach)
            {
                this.wwiseContainerApp.trigger(3220963236, damageInfo.Position);
            }
            else
            {
                this.wwiseContainerApp.trigger(706657200, damageInfo.Position);
            }

            // Any damage reaction clears the grapple-hit success flag.
            this.battleCondition.isSucceededAttackToGrapple = false;
        }

        protected override void onGiveResist(HitController.DamageInfo damageInfo, EnemyActionController.ResistResultSet resultSet)
        {
            base.onGiveResist(damageInfo, resultSet);

            // Uses the same head-or-stomach sound split as onGiveDamage, but leaves the grapple
            // flag alone.
            if (resultSet.resistParts == EnemyResistParameter.EnemyResistParts.Head || resultSet.resistParts == EnemyResistParameter.EnemyResistParts.Stomach)
            {
                this.wwiseContainerApp.trigger(3220963236, damageInfo.Position);
            }
            else
            {
                this.wwiseContainerApp.trigger(706657200, damageInfo.Position);
            }
        }

        protected override void onGiveLostParts(HitController.DamageInfo damageInfo, EnemyActionController.ResistResultSet resultSet)
        {
            base.onGiveLostParts(damageInfo, resultSet);
            // With the blade equipped, a right-arm cut boots the Blade unit instead of the arm's
            // own unit. Otherwise the unit is looked up from the resist-part bit mask.
            if ((resultSet.resistParts == EnemyResistParameter.EnemyResistParts.RightUpperArm ||
                resultSet.resistParts == EnemyResistParameter.EnemyResistParts.RightLowerArm) &&
                this.battleCondition.isUseBlade)
            {
                var unit = findLostPartsUnit(LostPartsUnit.Type.Blade);
                if (unit != null)
                {
                    bootLostParts(unit, damageInfo.Direction);
                }
            }
            else
            {
                var unit = findLostPartsUnit(resultSet.resistParts);
                if (unit != null)
                {
                    bootLostParts(unit, damageInfo.Direction);
                }
            }

            // After either leg is lost, head tracking stops and the body aligns to the ground.
            if (this.battleCondition.isLostLeftLeg || this.battleCondition.isLostRightLeg)
            {
                this.lookAtController.clearTarget();
                this.movementController.IsVerticalToGround = true;
            }

            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isLostLeftLeg, this.battleCondition.isLostLeftLeg);
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isLostRightLeg, this.battleCondition.isLostRightLeg);
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isLostLeftArm, this.battleCondition.isLostLeftArm);
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isLostRightArm, this.battleCondition.isLostRightArm);
        }

        protected override void onGiveDead(HitController.DamageInfo damageInfo, EnemyActionController.ResistResultSet resultSet)
        {
            base.onGiveDead(damageInfo, resultSet);

            // The dead motion is marked as blown-away for both BlownAway and Lost results.
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isBlownAwayDead, resultSet.result == EnemyActionController.ResistResult.BlownAway || resultSet.result == EnemyActionController.ResistResult.Lost);

            // A lethal cut still launches the matching part before the dead motion is chosen.
            if (resultSet.result == EnemyActionController.ResistResult.Lost)
            {
                var unit = findLostPartsUnit(resultSet.resistParts);
                if (unit != null)
                {
                    bootLostParts(unit, damageInfo.Direction);
                }
            }

            // Only a hit from behind leaves this false; front and side hits all pick the
            // front-to-back fall.
            var fromFrontToBack = false;
            switch (this.damageDirection)
            {
                case EnemyActionController.DamageDirection.Front:
                    fromFrontToBack = true;
                    break;

                case EnemyActionController.DamageDirection.Back:
                    break;

                case EnemyActionController.DamageDirection.Left:
                    fromFrontToBack = true;
                    break;

                case EnemyActionController.DamageDirection.Right:
                    fromFrontToBack = true;
                    break;
            }
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isBlownAwayDeadDirFront, fromFrontToBack);

            // Body, head and arm hits mark the upper-body fall; leg hits and any unlisted part
            // leave it false.
            var upper = false;
            switch (this.damageParts)
            {
                case EnemyActionController.DamageParts.LeftLeg:
                case EnemyActionController.DamageParts.RightLeg:
                    break;

                case EnemyActionController.DamageParts.Body:
                    upper = true;
                    break;

                case EnemyActionController.DamageParts.Head:
                    upper = true;
                    break;

                case EnemyActionController.DamageParts.LeftArm:
                    upper = true;
                    break;

                case EnemyActionController.DamageParts.RightArm:
                    upper = true;
                    break;
            }
            this.myMotionManager.setBoolToMotionVariable(Em4000MotionHash.isBlownAwayDeadPartsUpper, upper);
        }

        protected override void onSlipAcidStart(HitController.DamageInfo damageInfo)
        {
            base.onSlipAcidStart(damageInfo);
            // Acid starts its own command action, while fire is handled in requestSlipAction.
            this.myCommandActionController.requestCommandAction(new ActionCode((int)Em4000.Action.ActionNo.SlipAcid), null, 1.0f);
        }

        protected override void onSlipFireEnd()
        {
            base.onSlipFireEnd();
            // Slip fire ending eases the damage layer back to empty, the same as the per-frame end
            // check in doUpdate.
            this.myMotion.changeMotionAppToEmpty(damageLayerNo, damageEaseoutFrame);
        }

        protected override void onSlipAcidEnd()
        {
            base.onSlipAcidEnd();
            this.myMotion.changeMotionAppToEmpty(damageLayerNo, damageEaseoutFrame);
        }

        /// <summary>
        /// Uses the Down damage type while the enemy is blown away and Normal otherwise, then
        /// forgets the damage. A dead enemy returns before both steps.
        /// </summary>
        protected override void requestDamageAction(EnemyActionController.ResistResultSet resultSet)
        {
            if(this.myStatus.IsDead)
            {
                return;
            }

            var type = Em4000.Action.Damage.Type.Normal;
            if (this.myCommandActionController.currentActionNo == (int)Em4000.Action.ActionNo.BlownAway)
            {
                type = Em4000.Action.Damage.Type.Down;
            }
            base.requestDamageAction(resultSet, (int)type);

            this.forgetDamage();
        }

        protected override void requestResistAction(EnemyActionController.ResistResultSet resultSet)
        {
            if(this.myStatus.IsDead)
            {
                return;
            }

            // Fire damage, a lost leg and death all skip the resist motion and return before
            // forgetDamage.
            if(this.damageAttribute == EnemyActionController.DamageAttribute.Fire)
            {
                return;
            }

            // 脚を失ってる場合は耐性モーションを取らない
            if (this.myStatus.isLostLeg)
            {
                return;
            }

            // While head-cover is active, right-arm hits get no resist motion.
            if (this.battleCondition.damagedHead)
            {
                if (resultSet.resistParts == EnemyResistParameter.EnemyResistParts.RightUpperArm || resultSet.resistParts == EnemyResistParameter.EnemyResistParts.RightLowerArm)
                {
                    return;
                }
            }

            // Each part plays a motion on the damage layer. Head and torso choose between two
            // motions: the first for front hits or while grappled, the second otherwise. Parts not
            // listed here play nothing.
            switch (resultSet.resistParts)
            {
                case EnemyResistParameter.EnemyResistParts.Head:
                    if (this.damageDirection == EnemyActionController.DamageDirection.Front || this.myStatus.IsGrapple)
                    {
                        this.myMotion.changeMotionApp(damageLayerNo, 10u, 3001u, 0.0f, 20.0f, 1.0f);
                    }
                    else
                    {
                        this.myMotion.changeMotionApp(damageLayerNo, 10u, 3002u, 0.0f, 20.0f, 1.0f);
                    }
                    break;

                case EnemyResistParameter.EnemyResistParts.Chest:
                case EnemyResistParameter.EnemyResistParts.Stomach:
                    if (this.damageDirection == EnemyActionController.DamageDirection.Front || this.myStatus.IsGrapple)
                    {
                        this.myMotion.changeMotionApp(damageLayerNo, 10u, 3003u, 0.0f, 20.0f, 1.0f);
                    }
                    else
                    {
                        this.myMotion.changeMotionApp(damageLayerNo, 10u, 3004u, 0.0f, 20.0f, 1.0f);
                    }
                    break;

                case EnemyResistParameter.EnemyResistParts.LeftUpperArm:
                case EnemyResistParameter.EnemyResistParts.LeftLowerArm:
                    this.myMotion.changeMotionApp(damageLayerNo, 10u, 3005u, 0.0f, 20.0f, 1.0f);
                    break;

                case EnemyResistParameter.EnemyResistParts.RightUpperArm:
                case EnemyResistParameter.EnemyResistParts.RightLowerArm:
                    this.myMotion.changeMotionApp(damageLayerNo, 10u, 3006u, 0.0f, 20.0f, 1.0f);
                    break;
            }

            this.forgetDamage();
        }

        protected override void requestDeadAction(int type)
        {
            // 死亡中には死なない
            if (this.myCommandActionController.currentAction is Em4000.Action.Dead)
            {
                return;
            }

            // One random seed gives all three variation ranges. For example, seed 7 gives 7 % 4 =
            // 3 normally, 7 % 3 = 1 with a lost leg, and 7 % 2 = 1 with the Down type while blown
            // away.
            var seed = via.random.genU32();
            var variation = seed % deadVariationMaxForNormal;
            var variationType = Em4000.Action.Dead.Type.Normal;
            if (this.myStatus.isLostLeg)
            {
                variation = seed % deadVariationMaxForCrawl;
            }
            else if (this.myCommandActionController.currentActionNo == (int)Em4000.Action.ActionNo.BlownAway)
            {
                variation = seed % deadVariationMaxForDown;
                variationType = Em4000.Action.Dead.Type.Down;
            }
            this.myMotionManager.setIntegerToMotionVariable(Em4000MotionHash.iDeadVariation, (int)variation);

            base.requestDeadAction((int)variationType);
        }

        protected override void requestBlownAwayAction(EnemyActionController.ResistResultSet resultSet)
        {
            // The base runs before the dead check; only the Em4000 action request is skipped for a
            // dead enemy.
            base.requestBlownAwayAction(resultSet);

            if(this.myStatus.IsDead)
            {
                return;
            }

            // A repeated blow-away while already blown away becomes the Down type.
            var type = Em4000.Action.BlownAway.Type.Normal;
            if (this.myCommandActionController.currentActionNo == (int)Em4000.Action.ActionNo.BlownAway)
            {
                type = Em4000.Action.BlownAway.Type.Down;
            }
            this.myCommandActionController.requestCommandAction(new ActionCode((int)Em4000.Action.ActionNo.BlownAway, (int)type), null, 1.0f);

            this.forgetDamage();
        }

        protected override void requestLostPartsAction(EnemyActionController.ResistResultSet resultSet)
        {
            base.requestLostPartsAction(resultSet);

            if(this.myStatus.IsDead)
            {
                return;
            }

            // A lost head means death, a blow-away result becomes the BlownAway action, and
            // anything else starts LostParts with the resist part as its option.
            if (this.battleCondition.isLostHead)
            {
                this.requestDeadAction((int)Em4000.Action.Dead.Type.Normal);
            }
            else if (resultSet.hasBlownaway)
            {
                var type = Em4000.Action.BlownAway.Type.Normal;
                if (this.myCommandActionController.currentActionNo == (int)Em4000.Action.ActionNo.BlownAway)
                {
                    type = Em4000.Action.BlownAway.Type.Down;
                }
                this.myCommandActionController.requestCommandAction(new ActionCode((int)Em4000.Action.ActionNo.BlownAway, (int)type), null, 1.0f);
            }
            else
            {
                this.myCommandActionController.requestCommandAction(new ActionCode((int)Em4000.Action.ActionNo.LostParts, (int)resultSet.resistParts), null, 1.0f);
            }

            this.forgetDamage();
        }

        protected override void requestSlipAction(EnemySlipParameter.Type slipType)
        {
            base.requestSlipAction(slipType);

            if(this.myStatus.IsDead)
            {
                return;
            }

            // Only fire reacts here: with a lost leg it starts the SlipFire action, otherwise it
            // plays a damage-layer motion with no blend.
            if (slipType == EnemySlipParameter.Type.Fire)
            {
                if(this.myStatus.isLostLeg==true)
                {
                    this.myCommandActionController.requestCommandAction(new ActionCode((int)Em4000.Action.ActionNo.SlipFire), null, 1.0f);
                }
                else
                {
                    this.myMotion.changeMotionApp(damageLayerNo, 10u, 3300u, 0.0f, 0.0f, 1.0f);
                }
            }
        }

        /// <summary>
        /// Advances DamageAnimationID by one per step until currentStep reaches max. For example,
        /// with max 3 and step 0, calls return true, true, then false. When the variable is
        /// missing, it returns true without counting.
        /// </summary>
        public bool stepBlownAwayVariables(int max, ref int currentStep)
        {
            var currentID = this.myMotionManager.getIntegerFromMotionVariable(EnemyMotionHash.Variables.DamageAnimationID);
            if (currentID != null)
            {
                if ((++currentStep) >= max)
                {
                    return false;
                }
                this.myMotionManager.setIntegerToMotionVariable(EnemyMotionHash.Variables.DamageAnimationID, (int)currentID + 1);
            }

            return true;
        }

        public void setupDodgeVariables(MoldedActionController.DodgeVariation no)
        {
            // The dodge direction comes from the caller, and one shared slow-dodge counter value
            // sets both the cancel and the strike variations.
            this.myMotionManager.setIntegerToMotionVariable(Em4000MotionHash.iDodgeDirection, (int)no);

            var number = SingletonBehavior<AIWorldBlackBoard>.Instance.moldedCommonBoard.countUpSlowDodge();
            this.myMotionManager.setIntegerToMotionVariable(Em4000MotionHash.iDodgeCancelVariation, number);
            this.myMotionManager.setIntegerToMotionVariable(Em4000MotionHash.iDodgeStrikeVariation, number);
        }

        /// <summary>
        /// Launches the head backwards along -AxisZ unless it is already gone. Through setLostParts
        /// this also forces death.
        /// </summary>
        public void successGrappleDead()
        {
            if (!this.battleCondition.isLostHead)
            {
                var unit = findLostPartsUnit(EnemyResistParameter.EnemyResistParts.Head);
                if (unit != null)
                {
                    var direction = -base.GameObject.Transform.AxisZ;
                    bootLostParts(unit, direction);
                }
            }
        }

        public void requestBladeGrapple()
        {
            if (this.myBladeController != null)
            {
                this.myBladeController.request(Em4000BladeController.Type.Grapple);
            }

            // The post-leg point is created at the origin with identity rotation;
            // requestBladeDefault destroys it.
            if (this.PostLegPointPrefab.Valid)
            {
                PostLegPointObject = this.PostLegPointPrefab.instantiate(default(vec3), Quaternion.Identity);
            }
        }

        public void requestBladeDefault()
        {
            if (this.myBladeController != null)
            {
                this.myBladeController.request(Em4000BladeController.Type.Default);
            }

            // Destroys the point and clears the field, so getPostLegPointPosition falls back to
            // the enemy's own position.
            if (PostLegPointObject != null)
            {
                GameObject.destroy(PostLegPointObject);
                PostLegPointObject = null;
            }
        }

        public vec3 getPostLegPointPosition()
        {
            if (PostLegPointObject != null)
            {
                return PostLegPointObject.Transform.Position;
            }

            return GameObject.Transform.Position;
        }

        /// <summary>
        /// Either lost leg switches to the crawl range. The x component is the out range and y is
        /// the in range.
        /// </summary>
        protected override float getLoverbandOutRangeForRootTranslate()
        {
            if(this.battleCondition.isLostLeftLeg || this.battleCondition.isLostRightLeg)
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

        /// <summary>
        /// Debug text is never forced, and the draw hook writes nothing.
        /// </summary>
        public bool forceDrawDebugText { get { return false; } }
        public virtual void drawDebugText(ref int x, ref int y)
        {
        }
    }
}
