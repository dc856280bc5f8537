/*
 * Runs one enemy's combat behaviour on top of MoldedActionController. It registers the command
 * actions the enemy can run, and each frame it derives battle flags that those actions and the
 * think component read. doUpdate raises anger from distance, hearing and the player aiming at it,
 * and while tension is above Normal it aims the ray requests registered in setSpawnInfo and turns
 * their hits into wall and ceiling flags. doLateUpdate then merges sequence-track flags into the
 * battle condition and requests the Falling or Anger actions. The damage overrides pick the
 * damage, dead, blown-away and lost-part reactions, with lost parts driven by serialized user
 * data, and the spawn, suspend, resume and recovery entry points change state under a shared lock.
 */
namespace app
{
    [via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em4100/")]
    public class Em4100ActionController : MoldedActionController, app.IDrawDebugText
    {
        /// <summary>
        /// Typed view of the base condition object. createBattleCondition returns this subclass, so
        /// the as-cast yields it; any other type stored in baseBattleCondition would give null
        /// here.
        /// </summary>
        public app.Em4100ActionController.BattleCondition battleCondition
        {
            get
            {
                return this.baseBattleCondition as app.Em4100ActionController.BattleCondition;
            }
        }

        /// <summary>
        /// Fetched once in doAwake from the same GameObject; later methods dereference it without
        /// null checks.
        /// </summary>
        protected app.Em4100Status myStatus { get; private set; }

        /// <summary>
        /// Also fetched in doAwake. It supplies the target, the sensors, the think state and the
        /// battleDirective tuning values used throughout.
        /// </summary>
        protected app.Em4100Think myThink { get; private set; }

        /// <summary>
        /// Set to null on death and on suspend.
        /// </summary>
        public System.Collections.Generic.List<via.GameObject> actionPointList { get; private set; }

        /// <summary>
        /// Starts at 1.0 in doAwake and is what defaultScaleForLoverband returns.
        /// </summary>
        public float loverbandDefaultScale { get; set; }

        /// <summary>
        /// Read straight from the directive on every access, so it needs myThink and its
        /// battleDirective to be present.
        /// </summary>
        public override float returnAttackRightTimeLimit
        {
            get
            {
                return this.myThink.battleDirective.basic.returnAttackRightTimeLimit;
            }
        }

        /// <summary>
        /// Motion layer used for damage. doUpdate blends it to empty once its motion ends, and
        /// recoveryAll and a finished death clear it immediately with a blend value of 0.
        /// </summary>
        public static readonly int damageLayerNo = 1;

        public static readonly float damageEaseoutFrame = 5f;

        /// <summary>
        /// requestDeadAction takes a random value modulo this, which gives a variation of 0, 1 or
        /// 2.
        /// </summary>
        public static readonly int deadVariationMax = 3;

        /// <summary>
        /// Used for deaths that start during the Damage action. The modulo gives 0 or 1.
        /// </summary>
        public static readonly int deadVariationMaxForDown = 2;

        /// <summary>
        /// Distance limit used to confirm a wall. A side, back or ceiling hit stays a wall only
        /// when a terrain ray cast back from the hit lands closer than this to the hit point. For
        /// example, 0.1 keeps the flag, while 0.15 or more clears it.
        /// </summary>
        public static readonly float foundWallBetweenTerrainToEffect = 0.150f;

        public static readonly float foundWallNormalAngle = 0.9f;

        protected System.Collections.Generic.List<app.Em4100ActionController.ActionPointUnit> actionPointUnits = new System.Collections.Generic.List<app.Em4100ActionController.ActionPointUnit>();

        /// <summary>
        /// Template handed to doSomethingFromHighestWeightTrackObj in doLateUpdate. It is marked
        /// with the ignore-data-member attribute, so it is left out of serialized data.
        /// </summary>
        [via.attribute.IgnoreDataMemberAttribute]
        public app.SequenceTrackObject.Em4100Track em4100Track = new app.SequenceTrackObject.Em4100Track();

        /// <summary>
        /// Serialized table of lost-part units. Each unit lists resist parts, a lost-part type,
        /// mesh parts to switch off and on, effects and hit skip ids. Both findLostPartsUnit
        /// overloads search it.
        /// </summary>
        [via.attribute.DataMemberAttribute]
        private app.Em4100LostPartsUserData LostPartsUserData = new app.Em4100LostPartsUserData();

        /// <summary>
        /// Shared by the spawn, suspend, resume, recovery, restriction and failedWander paths so
        /// that their battle-condition edits do not interleave. doUpdate and doLateUpdate do not
        /// take it.
        /// </summary>
        private object LockObject = new object();

        /// <summary>
        /// Per-enemy blackboard of flags, timers and targets. This controller writes it and the
        /// actions and think logic read it, and reset() returns every field listed there to its
        /// start value.
        /// </summary>
        public class BattleCondition : app.MoldedActionController.BattleConditionBase
        {
            /// <summary>
            /// Written by onAppear. resume requests the Resume action for an enemy that has not
            /// appeared yet only when this is Default.
            /// </summary>
            public app.Em4100.ThinkAppearSet.Type appearType;

            /// <summary>
            /// Rebuilt each late update from the sequence tracks. While it is true, medium slash
            /// hits are redirected to Head and their damage rate is tied to the remaining health.
            /// </summary>
            public bool isChanceTiming;

            public bool isSticking;

            /// <summary>
            /// Set by beginSuspend and cleared by suspend.
            /// </summary>
            public via.GameObject targetPoint;

            /// <summary>
            /// Set by the angerPoint setter, and doLateUpdate requests the Anger action on every
            /// frame it reads true.
            /// </summary>
            public bool isNeedRequestAnger;

            /// <summary>
            /// The wall and ceiling flags are recomputed in doUpdate only while tension is above
            /// Normal and a target exists. Otherwise they keep their last values until reset().
            /// </summary>
            public bool isFoundRightWall;

            public bool isFoundLeftWall;

            public bool isFoundFrontWall;

            public bool isFoundFrontLongWall;

            public bool isFoundUpperCeil;

            public bool isFoundBackWall;

            /// <summary>
            /// Reset to true, unlike the found-wall flags, which reset to false.
            /// </summary>
            public bool isClearLeftWallToTarget;

            public bool isClearRightWallToTarget;

            public bool isTestRay;

            /// <summary>
            /// Copied from the spawn option's IsForceAround.
            /// </summary>
            public bool isForceAround;

            /// <summary>
            /// Counted down in seconds by doUpdate and clamped so it never stays below 0.
            /// </summary>
            public float dodgeInterval;

            public float aroundJumpIntervalTimer;

            /// <summary>
            /// Derived by the angerPoint setter. Writing it directly would go out of step with
            /// AngerPoint and with the anger request flag.
            /// </summary>
            public app.MoldedActionController.Tension tensionLevel;

            private float AngerPoint;

            /// <summary>
            /// Seconds spent inside angerRange. It is not reset on leaving the range, so separate
            /// visits add up. With needAngerTime 3, a 2 s visit followed by a 1 s visit adds 100
            /// anger and sets this back to 0.
            /// </summary>
            public float stayAngerRangeTimer;

            /// <summary>
            /// Seconds the aiming player has kept this enemy in camera view. It adds 100 anger each
            /// time it reaches needAngerAimTime and then restarts at 0.
            /// </summary>
            public float stayAngerAimTimer;

            public float toTargetDistance;

            public float toClimbPointDistance;

            public bool isFoundClimbPoint;

            public via.GameObject targetClimbPoint;

            /// <summary>
            /// Borrowed from AIFollowPointManager through requestFollowPoint and handed back by
            /// returnCurrentFollowPoint. reset() only nulls the reference.
            /// </summary>
            public app.AI.AIFollowPoint aiFollowPoint;

            /// <summary>
            /// Set and cleared by requestActionRestrict and requestCancelActionRestrict.
            /// </summary>
            public bool restrictWallAttack;

            public bool restrictAroundFlewover;

            /// <summary>
            /// Every write re-derives tensionLevel: 200 or more gives Anger and is clamped to 200,
            /// 100 up to 200 gives Excite, and anything lower (negatives too) gives Normal. Going 0
            /// → 100 gives Excite with the anger request raised, and 100 → 200 gives Anger with the
            /// request lowered. A further +100 stays at 200.
            /// </summary>
            public float angerPoint
            {
                get
                {
                    return this.AngerPoint;
                }

                set
                {
                    this.AngerPoint = value;
                    // Captured before the thresholds are applied, so the request flag can compare
                    // old and new levels.
                    app.MoldedActionController.Tension before = this.tensionLevel;
                    if (this.AngerPoint >= 200.0f)
                    {
                        this.tensionLevel = app.MoldedActionController.Tension.Anger;
                        // Clamping keeps repeated +100 additions from piling up above the Anger
                        // threshold.
                        this.AngerPoint = 200.0f;
                    }
                    else if (this.AngerPoint >= 100.0f)
                    {
                        this.tensionLevel = app.MoldedActionController.Tension.Excite;
                    }
                    else
                    {
                        this.tensionLevel = app.MoldedActionController.Tension.Normal;
                    }

                    // True only when the level leaves Normal. Each write recomputes it, so a
                    // second addition in the same frame that moves Excite to Anger sets it back to
                    // false before doLateUpdate reads it.
                    this.isNeedRequestAnger = ((before == app.MoldedActionController.Tension.Normal) && (before != this.tensionLevel));
                }
            }

            /// <summary>
            /// Base fields are reset first, then every field here is restored to its start value.
            /// </summary>
            public override void reset()
            {
                base.reset();
                this.appearType = app.Em4100.ThinkAppearSet.Type.Default;
                this.isChanceTiming = false;
                this.isSticking = false;
                // Goes through the setter, so tensionLevel also returns to Normal. Old and new
                // levels are then both Normal, which already lowers the anger request.
                this.angerPoint = 0.0f;
                this.stayAngerRangeTimer = 0.0f;
                this.stayAngerAimTimer = 0.0f;
                this.isNeedRequestAnger = false;
                this.targetPoint = null;
                this.isFoundRightWall = false;
                this.isFoundLeftWall = false;
                this.isFoundFrontWall = false;
                this.isFoundFrontLongWall = false;
                this.isFoundUpperCeil = false;
                this.isFoundBackWall = false;
                this.isClearLeftWallToTarget = true;
                this.isClearRightWallToTarget = true;
                this.dodgeInterval = 0.0f;
                this.aroundJumpIntervalTimer = 0.0f;
                this.toTargetDistance = 0.0f;
                this.toClimbPointDistance = 0.0f;
                this.isFoundClimbPoint = false;
                this.targetClimbPoint = null;
                this.isTestRay = false;
                this.isForceAround = false;
                // Matches the field initializer. setSpawnInfo overwrites it from the spawn option.
                this.isForceSolo = true;
                this.aiFollowPoint = null;
                this.restrictWallAttack = false;
                this.restrictAroundFlewover = false;
            }

            public bool isForceSolo = true;
        }

        /// <summary>
        /// Pairs a GameObject with its action point component and its distance to this enemy.
        /// </summary>
        public class ActionPointUnit
        {
            public via.GameObject gameObject;

            public app.Em4100ActionPoint actionPoint;

            public float distanceToMe;
        }

        /// <summary>
        /// Result of nextBackstepQue, chosen on the shared molded board from the left, right and
        /// back wall flags.
        /// </summary>
        public enum BackstepQueType
        {
            Back,
            Left,
            Right,
        }

        /// <summary>
        /// nextDodgeQue writes this value into iDodgeVariation, so Left is motion value 0 and Right
        /// is 1. Reordering the members changes which animation plays.
        /// </summary>
        public enum DodgeQueType
        {
            Left,
            Right,
        }

        /// <summary>
        /// Result of nextWallAttackQue, chosen on the shared molded board from the ceiling, left,
        /// right and back flags.
        /// </summary>
        public enum WallAttackQueType
        {
            LeftWall,
            RightWall,
            Ceil,
            Back,
        }

        /// <summary>
        /// Supplies the subclass that the battleCondition property casts to.
        /// </summary>
        protected override app.MoldedActionController.BattleConditionBase createBattleCondition()
        {
            return new app.Em4100ActionController.BattleCondition();
        }

        /// <summary>
        /// Grants the attack right when there is a target, the enemy is alive, drawn, updating and
        /// not grappled, its attack interval has run out, and it is not in WallAttack, Damage or
        /// Climb. Otherwise the decision falls back to the base class, which may still allow it.
        /// </summary>
        protected override bool wantToAttackRight()
        {
            if ((this.myThink.Target != null) && (!this.myStatus.IsDead && ((this.GameObject.DrawSelf && this.GameObject.UpdateSelf) && !this.myStatus.IsGrapple)) && (this.battleCondition.attackIntervalTimer <= 0.0f && this.myCommandActionController.currentActionNo != app.Em4100.Action.Kind.WallAttack && this.myCommandActionController.currentActionNo != app.Em4100.Action.Kind.Damage && this.myCommandActionController.currentActionNo != app.Em4100.Action.Kind.Climb))
            {
                return true;
            }

            return base.wantToAttackRight();
        }

        /// <summary>
        /// Base awake runs first. Every Em4100 command action is then registered, before the status
        /// and think components that all later methods rely on are fetched.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();
            this.MyCommandActionContainer.add<app.Em4100.Action.Appear>();
            this.MyCommandActionContainer.add<app.Em4100.Action.Dead>();
            this.MyCommandActionContainer.add<app.Em4100.Action.BlownAway>();
            this.MyCommandActionContainer.add<app.Em4100.Action.Damage>();
            this.MyCommandActionContainer.add<app.Em4100.Action.ChanceCounter>();
            this.MyCommandActionContainer.add<app.Em4100.Action.Suspend>();
            this.MyCommandActionContainer.add<app.Em4100.Action.Resume>();
            this.MyCommandActionContainer.add<app.Em4100.Action.Falling>();
            this.MyCommandActionContainer.add<app.Em4100.Action.Anger>();
            this.MyCommandActionContainer.add<app.Em4100.Action.Dodge>();
            this.MyCommandActionContainer.add<app.Em4100.Action.WallAttack>();
            this.MyCommandActionContainer.add<app.Em4100.Action.StrikeScratch>();
            this.MyCommandActionContainer.add<app.Em4100.Action.StrikeDash>();
            this.MyCommandActionContainer.add<app.Em4100.Action.StrikeJump>();
            this.MyCommandActionContainer.add<app.Em4100.Action.StrikeLongJump>();
            this.MyCommandActionContainer.add<app.Em4100.Action.StrikeBackblow>();
            this.MyCommandActionContainer.add<app.Em4100.Action.StrikeToGuard>();
            this.MyCommandActionContainer.add<app.Em4100.Action.SlipAcid>();
            this.MyCommandActionContainer.add<app.Em4100.Action.SlipFire>();
            this.MyCommandActionContainer.add<app.Em4100.Action.AroundFlewover>();
            this.MyCommandActionContainer.add<app.Em4100.Action.Grapple>();
            this.MyCommandActionContainer.add<app.Em4100.Action.Climb>();
            this.MyCommandActionContainer.add<app.Em4100.Action.Notice>();
            this.MyCommandActionContainer.add<app.Em4100.Action.Threat>();
            this.MyCommandActionContainer.add<app.Em4100.Action.Backstep>();
            this.MyCommandActionContainer.add<app.Em4100.Action.Move>();
            this.MyCommandActionContainer.add<app.Em4100.Action.Idle>();
            this.myStatus = this.GameObject.getComponent<app.Em4100Status>();
            this.myThink = this.GameObject.getComponent<app.Em4100Think>();
            this.loverbandDefaultScale = 1.0f;
            // The Head joint becomes the sub-character joint. This is the same part that the head
            // lost-part path disables for aim assist.
            this.subCharacterJoint = this.GameObject.Transform.getJointByName("Head");
        }

        /// <summary>
        /// Carries out the visible and physical side of losing a part. It detaches the rigid body
        /// piece, plays effects and sounds, and finally applies setLostParts for the game-state
        /// changes.
        /// </summary>
        private void bootLostParts(app.Em4100LostPartsUserData.Unit data, via.vec3 direction)
        {
            // LostPartsWorks is indexed by the part's type. With no work entry the whole routine
            // stops here, so setLostParts does not run either.
            app.MoldedActionController.LostPartsWork work = this.LostPartsWorks[data.lostPartsType];
            if (work == null)
            {
                return;
            }

            // Runs only when R5006_Molded_Cut is on and a rigid body object is still attached. It
            // activates and hides that object, gives it an impulse along the hit direction and
            // turns its physics on.
            if (app.sku.SkuSettings.R5006_Molded_Cut && work.RigidbodyObject != null)
            {
                app.Util.setActive(work.RigidbodyObject, true);
                app.EnemyLostPartsController controller = work.RigidbodyObject.getComponent<app.EnemyLostPartsController>();
                work.RigidbodyObject.DrawSelf = false;
                if (controller != null)
                {
                    controller.requestImpulse(direction);
                }

                via.havok.RigidBody rigidbody = work.RigidbodyObject.getComponent<via.havok.RigidBody>();
                if (rigidbody != null)
                {
                    rigidbody.PhysicsActive = true;
                }

                // Dropping the reference makes a second boot of the same part skip the detach
                // block.
                work.RigidbodyObject = null;
            }

            if (this.objectEffectManager != null)
            {
                // Each effect alias in the unit is turned into an effect id and requested. The
                // blood component, if present, is then told to finish effects tied to the disabled
                // damage collider.
                data.vfxs.ForEach(v => { this.objectEffectManager.requestEffect(Em4100Effect.IDHolder.getID(v.alias)); });
                app.EPVExpertCharacterBlood blood = this.objectEffectManager.GameObject.getComponent<app.EPVExpertCharacterBlood>();
                if (blood != null)
                {
                    blood.requestFinishRelateToDisabledDamageCollider();
                }
            }

            // Head losses play one extra sound trigger, and every loss plays the common trigger
            // after it.
            switch (data.lostPartsType)
            {
                case app.MoldedActionController.LostPartsUnit.Type.Head:
                    this.wwiseContainerApp.trigger(1900364861u);
                    break;
            }

            this.wwiseContainerApp.trigger(3856803370u);
            this.setLostParts(data);
        }

        /// <summary>
        /// Applies the game-state side of a lost part: mesh part switching, hit skip ids, and for
        /// the head a forced death along with aim assist and ragdoll changes.
        /// </summary>
        private void setLostParts(app.Em4100LostPartsUserData.Unit data)
        {
            if (app.sku.SkuSettings.R5006_Molded_Cut)
            {
                // Off is applied before on, so a part index listed in both lists ends up enabled.
                data.offPartsNo.ForEach(p => { this.myMesh.PartsEnable[p] = false; });
                data.onPartsNo.ForEach(p => { this.myMesh.PartsEnable[p] = true; });
            }

            // Registers each skip id with the hit controller, independent of the R5006_Molded_Cut
            // setting.
            data.requestSkipID.ForEach(r => { this.hitController.addRequestSkipId(r); });
            switch (data.lostPartsType)
            {
                case app.MoldedActionController.LostPartsUnit.Type.Head:
                    {
                        // requestLostPartsAction reads isLostHead to choose a death over a damage
                        // reaction.
                        this.battleCondition.isLostHead = true;
                        // Force self-death, and aim assist on the Head joint is then turned off.
                        this.selfDie(app.EnemyActionController.SelfDieReasonType.Force);
                        this.wwiseSwitchListForHead = app.MoldedActionController.WwiseSwitchList.HeadOFF;
                        this.enemyAimAssistController.setPermit("Head", false);
                        if (app.sku.SkuSettings.R5006_Molded_Cut)
                        {
                            this.ragdollCharacter.disablePartsUnder(app.Havok.RagdollCharacter.PartsId.Head, false);
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Returns the first unit whose parts bitmask has the bit for damageParts set, or null when
        /// there is no user data or no match. For example, damageParts value 2 matches a unit whose
        /// parts value includes 4 (1 &lt;&lt; 2).
        /// </summary>
        private app.Em4100LostPartsUserData.Unit findLostPartsUnit(app.EnemyResistParameter.EnemyResistParts damageParts)
        {
            if (this.LostPartsUserData == null)
            {
                return null;
            }

            app.Em4100LostPartsUserData.Unit unit = this.LostPartsUserData.units.Find((app.Em4100LostPartsUserData.Unit p) =>
            {
                // The loop only reaches as many bits as the enum has names. It succeeds just on
                // the iteration where i equals the damaged part.
                for (int i = 0; i < System.Enum.GetNames(typeof(app.EnemyResistParameter.EnemyResistParts)).Length; i++)
                {
                    if (((long)(ulong)p.parts & (1 << i)) > 0L && i == (int)damageParts)
                    {
                        return true;
                    }
                }

                return false;
            });

            return unit;
        }

        /// <summary>
        /// Looks up by lost-part type instead, and returns the first match or null.
        /// </summary>
        private app.Em4100LostPartsUserData.Unit findLostPartsUnit(app.MoldedActionController.LostPartsUnit.Type type)
        {
            app.Em4100LostPartsUserData.Unit unit = this.LostPartsUserData.units.Find((app.Em4100LostPartsUserData.Unit p) =>
            {
                return p.lostPartsType == type;
            });

            return unit;
        }

        /// <summary>
        /// Loverband updates are allowed only in the Default think state, and even then the base
        /// class has the final say.
        /// </summary>
        protected override bool isUpdatableLoverband()
        {
            if (!this.myThink.thinkState.isState<app.Em4100.ThinkStateSet.Type>(app.Em4100.ThinkStateSet.Type.Default))
            {
                return false;
            }

            return base.isUpdatableLoverband();
        }

        protected override float defaultScaleForLoverband()
        {
            return this.loverbandDefaultScale;
        }

        /// <summary>
        /// Action tags are registered with the basic animation controller after the base start has
        /// run.
        /// </summary>
        protected override void doStart()
        {
            base.doStart();
            app.Em4100ActionTag.registerToBasicAnimationController(this.myBasicAnimController);
        }

        /// <summary>
        /// Runs each frame in a fixed order: damage layer cleanup, anger sources, stand-up
        /// variation, wall and ceiling sensing, the dodge timer, and then the suspend requests.
        /// </summary>
        protected override void doUpdate()
        {
            base.doUpdate();
            if (this.myMotionManager.isMotionEnd(app.Em4100ActionController.damageLayerNo))
            {
                // Blends the finished damage layer to empty with a blend value of 20, instead of
                // the immediate 0 used in recovery and death.
                this.myMotion.changeMotionAppToEmpty(app.Em4100ActionController.damageLayerNo, 20.0f);
            }
            if (this.myThink.Target != null)
            {
                // Later range checks compare squared values on both sides, which gives the same
                // result as comparing distances when the ranges are not negative.
                float distance = app.MathEx.distance(this.myThink.Target.Transform.Position, this.GameObject.Transform.Position);
                // Adds 100 anger on every frame inside forceAngerRange. From 0, the first frame
                // reaches Excite and the second reaches Anger.
                if (app.MathEx.sq(distance) <= app.MathEx.sq(this.myThink.battleDirective.basic.forceAngerRange))
                {
                    this.battleCondition.angerPoint += 100.0f;
                }

                if (app.MathEx.sq(distance) <= app.MathEx.sq(this.myThink.battleDirective.basic.angerRange))
                {
                    this.battleCondition.stayAngerRangeTimer += via.Application.ElapsedSecond;
                    if (this.myThink.battleDirective.basic.needAngerTime <= this.battleCondition.stayAngerRangeTimer)
                    {
                        this.battleCondition.angerPoint += 100.0f;
                        this.battleCondition.stayAngerRangeTimer = 0.0f;
                    }
                }

                if (this.myThink.targetStatus != null)
                {
                    // Counts only while the target is a PlayerStatus that is aiming and this
                    // enemy's position is inside the camera view.
                    app.PlayerStatus playerStatus = this.myThink.targetStatus as app.PlayerStatus;
                    if (playerStatus != null && playerStatus.IsAim)
                    {
                        if (app.SingletonBehavior<app.CameraManager>.Instance.isInCameraView(this.GameObject.Transform.Position, 1.0f, 1.0f, true))
                        {
                            this.battleCondition.stayAngerAimTimer += via.Application.ElapsedSecond;
                            if (this.myThink.battleDirective.basic.needAngerAimTime <= this.battleCondition.stayAngerAimTimer)
                            {
                                this.battleCondition.angerPoint += 100.0f;
                                this.battleCondition.stayAngerAimTimer = 0.0f;
                            }
                        }
                    }
                }

                // The stand-up motion variation is 1 within fastStandupRange and 0 farther away,
                // rewritten on every frame with a target.
                if (app.MathEx.sq(distance) <= app.MathEx.sq(this.myThink.battleDirective.basic.fastStandupRange))
                {
                    this.myMotionManager.setIntegerToMotionVariable(app.Em4100MotionHash.iStandupVariation, 1);
                }
                else
                {
                    this.myMotionManager.setIntegerToMotionVariable(app.Em4100MotionHash.iStandupVariation, 0);
                }
            }

            if (this.myThink.hearingSensor != null)
            {
                // Adds 100 anger on every frame in which the hearing sensor returns a newest node.
                if (this.myThink.hearingSensor.findNewestNode(null) != null)
                {
                    this.battleCondition.angerPoint += 100.0f;
                }
            }

            // Sensing runs only with raised tension and a target, so calm enemies leave their wall
            // flags unchanged.
            if (this.battleCondition.tensionLevel != app.MoldedActionController.Tension.Normal)
            {
                if (this.myThink.Target != null)
                {
                    via.vec3 pos = this.GameObject.Transform.Position;
                    // All probes start 1 unit above the feet. Left goes 2 along +AxisX, right 2
                    // along -AxisX, front 5 along +AxisZ, ceiling 4 up along the world Y axis, and
                    // back 2 along -AxisZ.
                    via.vec3 offset = new via.vec3(0.0f, 1.0f, 0.0f);
                    app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.updateRange(app.Em4100RayCast.Keywords.LeftForwardWall, this.spawnerGUID, pos + offset, pos + offset + this.GameObject.Transform.AxisX * 2.0f);
                    app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.updateRange(app.Em4100RayCast.Keywords.RightForwardWall, this.spawnerGUID, pos + offset, pos + offset + -this.GameObject.Transform.AxisX * 2.0f);
                    app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.updateRange(app.Em4100RayCast.Keywords.FrontForwardWall, this.spawnerGUID, pos + offset, pos + offset + this.GameObject.Transform.AxisZ * 5.0f);
                    app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.updateRange(app.Em4100RayCast.Keywords.UpperCeil, this.spawnerGUID, pos + offset, pos + offset + via.vec3.AxisY * 4.0f);
                    app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.updateRange(app.Em4100RayCast.Keywords.BackwardWall, this.spawnerGUID, pos + offset, pos + offset + this.GameObject.Transform.AxisZ * -2.0f);
                    // The sight ray runs from a world offset of (0, 1, -0.25) on this enemy to the
                    // same offset on the target.
                    app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.updateRange(app.Em4100RayCast.Keywords.SightToTarget, this.spawnerGUID, pos + new via.vec3(0.0f, 1.0f, -0.25f), this.myThink.Target.Transform.Position + new via.vec3(0.0f, 1.0f, -0.25f));
                    // One hit result is reused as the output of every isHit below, so each check
                    // reads only the result of its own call.
                    app.Collision.CollisionSystem.HitResult hitResultForward = new app.Collision.CollisionSystem.HitResult();
                    // Only isFoundSightToTarget is taken straight from the hit, with no terrain
                    // check.
                    this.battleCondition.isFoundSightToTarget = app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.isHit(app.Em4100RayCast.Keywords.SightToTarget, this.spawnerGUID, ref hitResultForward);
                    this.battleCondition.isFoundLeftWall = app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.isHit(app.Em4100RayCast.Keywords.LeftForwardWall, this.spawnerGUID, ref hitResultForward);
                    // Confirms the hit by casting a terrain ray from the hit point back to the
                    // probe's start. If the terrain hit is 0.15 or more from the first hit, or no
                    // terrain is hit, the flag is cleared.
                    if (this.battleCondition.isFoundLeftWall)
                    {
                        app.Collision.CollisionSystem.HitResult hitResult = new app.Collision.CollisionSystem.HitResult();
                        if (app.SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(hitResultForward.Position, hitResultForward.AsyncRay.p0, ref hitResult, app.Collision.CollisionSystem.Filter.TerrainCheckDefault, true))
                        {
                            float forwardWallDistance = app.MathEx.distance(hitResult.Position, hitResultForward.Position);
                            if (forwardWallDistance >= app.Em4100ActionController.foundWallBetweenTerrainToEffect)
                            {
                                this.battleCondition.isFoundLeftWall = false;
                            }
                        }
                        else
                        {
                            this.battleCondition.isFoundLeftWall = false;
                        }
                    }

                    // Same terrain confirmation as the left probe.
                    this.battleCondition.isFoundRightWall = app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.isHit(app.Em4100RayCast.Keywords.RightForwardWall, this.spawnerGUID, ref hitResultForward);
                    if (this.battleCondition.isFoundRightWall)
                    {
                        app.Collision.CollisionSystem.HitResult hitResult = new app.Collision.CollisionSystem.HitResult();
                        if (app.SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(hitResultForward.Position, hitResultForward.AsyncRay.p0, ref hitResult, app.Collision.CollisionSystem.Filter.TerrainCheckDefault, true))
                        {
                            float forwardWallDistance = app.MathEx.distance(hitResult.Position, hitResultForward.Position);
                            if (forwardWallDistance >= app.Em4100ActionController.foundWallBetweenTerrainToEffect)
                            {
                                this.battleCondition.isFoundRightWall = false;
                            }
                        }
                        else
                        {
                            this.battleCondition.isFoundRightWall = false;
                        }
                    }

                    // Same terrain confirmation for the backward probe.
                    this.battleCondition.isFoundBackWall = app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.isHit(app.Em4100RayCast.Keywords.BackwardWall, this.spawnerGUID, ref hitResultForward);
                    if (this.battleCondition.isFoundBackWall)
                    {
                        app.Collision.CollisionSystem.HitResult hitResult = new app.Collision.CollisionSystem.HitResult();
                        if (app.SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(hitResultForward.Position, hitResultForward.AsyncRay.p0, ref hitResult, app.Collision.CollisionSystem.Filter.TerrainCheckDefault, true))
                        {
                            float forwardWallDistance = app.MathEx.distance(hitResult.Position, hitResultForward.Position);
                            if (forwardWallDistance >= app.Em4100ActionController.foundWallBetweenTerrainToEffect)
                            {
                                this.battleCondition.isFoundBackWall = false;
                            }
                        }
                        else
                        {
                            this.battleCondition.isFoundBackWall = false;
                        }
                    }

                    // Same terrain confirmation for the upward probe. The result feeds
                    // nextWallAttackQue.
                    this.battleCondition.isFoundUpperCeil = app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.isHit(app.Em4100RayCast.Keywords.UpperCeil, this.spawnerGUID, ref hitResultForward);
                    if (this.battleCondition.isFoundUpperCeil)
                    {
                        app.Collision.CollisionSystem.HitResult hitResult = new app.Collision.CollisionSystem.HitResult();
                        if (app.SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(hitResultForward.Position, hitResultForward.AsyncRay.p0, ref hitResult, app.Collision.CollisionSystem.Filter.TerrainCheckDefault, true))
                        {
                            float upperForwardWallDistance = app.MathEx.distance(hitResult.Position, hitResultForward.Position);
                            if (upperForwardWallDistance >= app.Em4100ActionController.foundWallBetweenTerrainToEffect)
                            {
                                this.battleCondition.isFoundUpperCeil = false;
                            }
                        }
                        else
                        {
                            this.battleCondition.isFoundUpperCeil = false;
                        }
                    }

                    // The front probe uses horizontal distance from the probe start and no terrain
                    // check. Up to 5 sets the front wall flag, up to 7 sets the long wall flag,
                    // and no hit clears both.
                    if (app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.isHit(app.Em4100RayCast.Keywords.FrontForwardWall, this.spawnerGUID, ref hitResultForward))
                    {
                        float distanceXZ = app.MathEx.distanceXZ(hitResultForward.Position, hitResultForward.AsyncRay.p0);
                        this.battleCondition.isFoundFrontWall = distanceXZ <= 5.0f;
                        this.battleCondition.isFoundFrontLongWall = distanceXZ <= 7.0f;
                    }
                    else
                    {
                        this.battleCondition.isFoundFrontWall = false;
                        this.battleCondition.isFoundFrontLongWall = false;
                    }
                }
            }

            // Counts down by frame time and is clamped at 0 so it never stays negative.
            this.battleCondition.dodgeInterval -= via.Application.ElapsedSecond;
            if (this.battleCondition.dodgeInterval <= 0.0f)
            {
                this.battleCondition.dodgeInterval = 0.0f;
            }

            // Arrived, set by beginSuspend, leads to a plain Suspend. A self-suspend condition or
            // a safe-zone situation asks for Suspend with WithSelfDie, and each check is made on
            // every frame.
            if (this.battleCondition.suspendStatus == app.MoldedActionController.SuspendStatusType.Arrived)
            {
                this.myCommandActionController.requestCommandAction(new app.ActionCode(app.Em4100.Action.Kind.Suspend), null);
            }

            if (this.canSelfSuspend())
            {
                this.myCommandActionController.requestCommandAction(new app.ActionCode(app.Em4100.Action.Kind.Suspend, (int)app.Em4100.Action.Suspend.Option.WithSelfDie), null);
            }

            if (this.battleCondition.isSafeZoneSituation)
            {
                this.myCommandActionController.requestCommandAction(new app.ActionCode(app.Em4100.Action.Kind.Suspend, (int)app.Em4100.Action.Suspend.Option.WithSelfDie), null);
            }
        }

        /// <summary>
        /// Per-frame track flags are zeroed, then rebuilt by OR-ing every highest-weight Em4100
        /// track object. Anger and falling requests follow after that.
        /// </summary>
        protected override void doLateUpdate()
        {
            base.doLateUpdate();
            if (this.em4100Track != null)
            {
                // Zeroing first means these flags stay set only on frames where some track still
                // sets them.
                int isRightAttack = 0;
                this.battleCondition.counterChanceTiming = 0;
                this.battleCondition.cancelTiming = 0;
                this.battleCondition.isTriggeredStartRagdoll = false;
                this.battleCondition.isCheckLanding = false;
                this.battleCondition.isChanceTiming = false;
                this.battleCondition.isSticking = false;
                this.mySequenceController.doSomethingFromHighestWeightTrackObj<app.SequenceTrackObject.Em4100Track>(0, this.em4100Track, (obj) =>
                {
                    isRightAttack |= obj.IsRightAttack;
                    // counterChanceTiming is a bitmask indexed by damage part number, and
                    // giveDamage tests the bit for the part that was hit.
                    this.battleCondition.counterChanceTiming |= obj.CounterChanceTiming;
                    this.battleCondition.isTestRay |= obj.IsTestRay;
                    this.battleCondition.cancelTiming |= obj.CancelTiming;
                    this.battleCondition.isTriggeredStartRagdoll |= obj.IsTriggeredStartRagdoll;
                    this.battleCondition.isCheckLanding |= obj.IsCheckLanding;
                    this.battleCondition.isChanceTiming |= obj.IsChanceTiming;
                    this.battleCondition.isSticking |= obj.IsSticking;
                });

                // The merged attack-side value is passed to the motion as iAttackSide, where 0
                // means none of the tracks marked a right attack.
                this.myMotionManager.setIntegerToMotionVariable(app.Em4100MotionHash.iAttackSide, isRightAttack);
            }

            // Requests Falling on every frame the status reports falling while the enemy is drawn.
            if (this.enemyStatus.isFalling && this.GameObject.DrawSelf)
            {
                this.myCommandActionController.requestCommandAction(new app.ActionCode(app.Em4100.Action.Kind.Falling), null);
            }

            // Sets the anger motion bool and requests Anger. The flag is not lowered here, so the
            // request repeats until the flag changes.
            if (this.battleCondition.isNeedRequestAnger == true)
            {
                this.myMotionManager.setBoolToMotionVariable(app.Em4100MotionHash.isAngerMode, true);
                this.myCommandActionController.requestCommandAction(new app.ActionCode(app.Em4100.Action.Kind.Anger), null);
            }
        }

        /// <summary>
        /// Takes a render target index from the shared molded board counter, lets the base recover,
        /// then clears the damage layer and resets every Em4100 motion variable. The lock is taken
        /// in two separate sections around the base call.
        /// </summary>
        public override void recoveryAll()
        {
            lock (this.LockObject)
            {
                int index = app.SingletonBehavior<app.AI.AIWorldBlackBoard>.Instance.moldedCommonBoard.countUpRenderTargetIndexOfQuick();
                this.setRenderTargetIndex(index);
            }

            base.recoveryAll();
            lock (this.LockObject)
            {
                this.myMotion.changeMotionAppToEmpty(app.Em4100ActionController.damageLayerNo, 0.0f);
                if (this.myMotionManager != null)
                {
                    // Motion FSM variables are reset to 0 first, then the plain motion variables
                    // are reset for the same hash list.
                    app.Em4100MotionHash.Hashes.ForEach(hash => { this.myMotionManager.resetMotionFsmVariable(hash, 0); });
                    app.Em4100MotionHash.Hashes.ForEach(hash => { this.myMotionManager.resetMotionVariable(hash); });
                }

                // Re-enables mesh parts 0 and 1 whatever lost-part state came before.
                this.myMesh.PartsEnable[0] = true;
                this.myMesh.PartsEnable[1] = true;
            }
        }

        /// <summary>
        /// The damage layer is cleared only when the base reports the death as finished. The ray
        /// requests are removed and the action point list dropped in either case.
        /// </summary>
        protected override bool finishDeadImplement(bool needChangeDeadbody, bool needOccludedCheck)
        {
            bool isDead = base.finishDeadImplement(needChangeDeadbody, needOccludedCheck);
            if (isDead)
            {
                this.myMotion.changeMotionAppToEmpty(app.Em4100ActionController.damageLayerNo, 0.0f);
            }

            this.actionPointList = null;
            // Removes this spawner's request for each hash in Em4100RayCast.HashesList, which
            // undoes the requests made in setSpawnInfo.
            app.Em4100RayCast.HashesList.ForEach(hash => { app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.removeRequest(hash, this.spawnerGUID); });
            if (!needChangeDeadbody)
            {
                // Without a dead-body change, the volume occludee objects stop updating.
                this.volumeOccludees.ForEach(o => { o.GameObject.UpdateSelf = false; });
            }

            return isDead;
        }

        /// <summary>
        /// After the base resume, it re-enables movement adjusting for appeared enemies and lets a
        /// remembered player sighting feed the vision sensor directly. It then requests the Resume
        /// action.
        /// </summary>
        public override bool resume(app.EnemySpawnInfoOptionBase option, app.EnemyResumePoint resumePoint)
        {
            bool result = base.resume(option, resumePoint);
            lock (this.LockObject)
            {
                if (this.myStatus.isAppeared)
                {
                    this.movementController.IsAdjust = true;
                }

                if (resumePoint != null && resumePoint.isFoundPlayerAtReAppearance)
                {
                    if (this.visionSensor != null)
                    {
                        this.visionSensor.senseDirect(app.GameManager.getPlayer());
                    }
                }

                // An enemy that has not appeared yet and has a non-Default appear type gets no
                // Resume request.
                if (this.myStatus.isAppeared || this.battleCondition.appearType == app.Em4100.ThinkAppearSet.Type.Default)
                {
                    this.myCommandActionController.requestCommandAction(new app.ActionCode(app.Em4100.Action.Kind.Resume), null);
                }
            }

            return result;
        }

        /// <summary>
        /// A target point equal to this GameObject means the enemy is already in place, so status
        /// becomes Arrived and doUpdate requests Suspend. Any other point gives Requested.
        /// </summary>
        public override bool beginSuspend(app.EnemySpawnInfoOptionBase option, via.GameObject targetPoint)
        {
            bool result = base.beginSuspend(option, targetPoint);
            lock (this.LockObject)
            {
                this.battleCondition.targetPoint = targetPoint;
                if (targetPoint == this.GameObject)
                {
                    this.battleCondition.suspendStatus = app.MoldedActionController.SuspendStatusType.Arrived;
                }
                else
                {
                    this.battleCondition.suspendStatus = app.MoldedActionController.SuspendStatusType.Requested;
                }
            }

            return result;
        }

        /// <summary>
        /// True only while suspendStatus equals Completed, read under the lock.
        /// </summary>
        public override bool isCompletedSuspend(app.EnemySpawnInfoOptionBase option)
        {
            bool result = false;
            lock (this.LockObject)
            {
                result = this.battleCondition.suspendStatus == app.MoldedActionController.SuspendStatusType.Completed;
            }

            return result;
        }

        /// <summary>
        /// After the base suspend, the suspend status, target point and action point list are
        /// cleared.
        /// </summary>
        public override bool suspend(app.EnemySpawnInfoOptionBase option)
        {
            bool result = base.suspend(option);
            lock (this.LockObject)
            {
                this.battleCondition.suspendStatus = app.MoldedActionController.SuspendStatusType.None;
                this.battleCondition.targetPoint = null;
                this.actionPointList = null;
            }

            return result;
        }

        /// <summary>
        /// Applies Em4100 spawn options and registers the six sensing rays. The base always runs
        /// first, while a null option or a non-Em4100 option stops after it.
        /// </summary>
        public override void setSpawnInfo(app.EnemySpawnInfo info, app.EnemySpawnInfoOptionBase option)
        {
            base.setSpawnInfo(info, option);
            via.Component component = option;
            if (component == null)
            {
                return;
            }

            app.EnemySpawnInfoOptionEm4100 em4100Option = option as app.EnemySpawnInfoOptionEm4100;
            if (em4100Option == null)
            {
                return;
            }

            lock (this.LockObject)
            {
                // Forced player targeting is copied only when a vision sensor exists.
                if (this.visionSensor != null)
                {
                    this.myThink.isForcePlayerTargeting = em4100Option.isForceTargetingToPlayer;
                }

                this.myThink.wayPointName = em4100Option.wayPointName;
                // From 0, adding 200 jumps straight to Anger, which would raise the anger request.
                // Clearing the request right after keeps doLateUpdate from playing the Anger
                // action for a spawn that starts angry.
                if (em4100Option.IsForceAnger)
                {
                    this.battleCondition.angerPoint += 200.0f;
                    this.battleCondition.isNeedRequestAnger = false;
                }

                this.battleCondition.isForceAround = em4100Option.IsForceAround;
                this.battleCondition.isForceSolo = em4100Option.IsForceSolo;
                this.battleCondition.resumeAnimationSpeedRate = em4100Option.resumeAnimationSpeedRate;
                this.battleCondition.suspendAnimationSpeedRate = em4100Option.suspendAnimationSpeedRate;
                // Each request starts with zero endpoints, which doUpdate later replaces through
                // updateRange using the same keyword and spawnerGUID.
                app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.request(app.Em4100RayCast.Keywords.LeftForwardWall, this.GameObject, this.spawnerGUID, via.vec3.Zero, via.vec3.Zero, app.Collision.CollisionSystem.Filter.EffectCheckDefault, app.Collision.CollisionSystem.AsyncCastRayMode.NearHitDetail, 0.5f, 0);
                app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.request(app.Em4100RayCast.Keywords.RightForwardWall, this.GameObject, this.spawnerGUID, via.vec3.Zero, via.vec3.Zero, app.Collision.CollisionSystem.Filter.EffectCheckDefault, app.Collision.CollisionSystem.AsyncCastRayMode.NearHitDetail, 0.5f, 0);
                app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.request(app.Em4100RayCast.Keywords.FrontForwardWall, this.GameObject, this.spawnerGUID, via.vec3.Zero, via.vec3.Zero, app.Collision.CollisionSystem.Filter.EffectCheckDefault, app.Collision.CollisionSystem.AsyncCastRayMode.NearHitDetail, 0.5f, 0);
                app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.request(app.Em4100RayCast.Keywords.UpperCeil, this.GameObject, this.spawnerGUID, via.vec3.Zero, via.vec3.Zero, app.Collision.CollisionSystem.Filter.EffectCheckDefault, app.Collision.CollisionSystem.AsyncCastRayMode.NearHitDetail, 0.5f, 0);
                app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.request(app.Em4100RayCast.Keywords.BackwardWall, this.GameObject, this.spawnerGUID, via.vec3.Zero, via.vec3.Zero, app.Collision.CollisionSystem.Filter.EffectCheckDefault, app.Collision.CollisionSystem.AsyncCastRayMode.NearHitDetail, 0.5f, 0);
                app.SingletonBehavior<app.EnemyRayCastHolder>.Instance.request(app.Em4100RayCast.Keywords.SightToTarget, this.GameObject, this.spawnerGUID, via.vec3.Zero, via.vec3.Zero, app.Collision.CollisionSystem.Filter.EffectCheckDefault, app.Collision.CollisionSystem.AsyncCastRayMode.NearHitDetail, 0.5f, 0);
            }
        }

        /// <summary>
        /// A new appearance marks the enemy as not yet appeared and stores the appear type from its
        /// integer form.
        /// </summary>
        public override void onAppear(int appearType)
        {
            base.onAppear(appearType);
            this.myStatus.isAppeared = false;
            this.battleCondition.appearType = (app.Em4100.ThinkAppearSet.Type)appearType;
        }

        public override void onSetThinkStateSet(app.AI.AIThinkStateSet thinkStateSet)
        {
            base.onSetThinkStateSet(thinkStateSet);
            app.AI.AIThinkStateSet<app.Em4100.ThinkStateSet.Type> em4100ThinkStateSet = thinkStateSet as app.AI.AIThinkStateSet<app.Em4100.ThinkStateSet.Type>;
        }

        /// <summary>
        /// During chance timing, medium slash hits and explosions dealing at least the remaining
        /// health are treated as head hits. All other hits keep the base part.
        /// </summary>
        protected override app.EnemyActionController.DamageParts collectDamageParts(app.Collision.HitController.DamageInfo damageInfo)
        {
            app.EnemyActionController.DamageParts parts = base.collectDamageParts(damageInfo);
            if (this.battleCondition.isChanceTiming)
            {
                if (damageInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.TypeSlash) && damageInfo.DamageScale == app.Collision.HitController.DamageInfo.Scale.M)
                {
                    parts = app.EnemyActionController.DamageParts.Head;
                }
                else if (damageInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.FxExplosion) && damageInfo.Damage >= this.myStatus.health)
                {
                    parts = app.EnemyActionController.DamageParts.Head;
                }
            }

            return parts;
        }

        /// <summary>
        /// During chance timing, a medium slash gets a rate equal to the remaining health divided
        /// by the hit's Damage, replacing the base value. Health 300 and Damage 60 give 5.0.
        /// </summary>
        public override float calcDamageRate(app.Collision.HitController.DamageInfo damageInfo)
        {
            float result = base.calcDamageRate(damageInfo);
            if (this.battleCondition.isChanceTiming && damageInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.TypeSlash) && damageInfo.DamageScale == app.Collision.HitController.DamageInfo.Scale.M)
            {
                result = this.myStatus.health / damageInfo.Damage;
            }

            return result;
        }

        /// <summary>
        /// After the base damage handling, each hit adds 100 anger, wakes a Wanderer into the
        /// Default state, may force a head loss, and may switch the reaction to ChanceCounter.
        /// Nothing past the base call runs without a battle directive.
        /// </summary>
        public override void giveDamage(app.Collision.HitController.DamageInfo damageInfo, System.Collections.Generic.Dictionary<app.Collision.PartsType, float> stunPartsByDamage)
        {
            base.giveDamage(damageInfo, stunPartsByDamage);
            if (this.myThink.battleDirective == null)
            {
                return;
            }

            // From calm, the first hit gives Excite with an Anger request, and the second gives
            // Anger.
            this.battleCondition.angerPoint += 100.0f;
            if (this.myThink.thinkState.isState<app.Em4100.ThinkStateSet.Type>(app.Em4100.ThinkStateSet.Type.Wanderer))
            {
                this.enemyOrder.setThinkAppear(new app.Em4100.ThinkAppearSet()
                {
                    AppearType = app.Em4100.ThinkAppearSet.Type.Default
                }, new app.Em4100.ThinkStateSet()
                {
                    ThinkState = app.Em4100.ThinkStateSet.Type.Default
                });
            }

            if (this.damageParts == app.EnemyActionController.DamageParts.Head)
            {
                // A knife stab to the head during head-kill service timing builds a Lost head
                // result and runs both the lost-parts callback and the action request for it.
                if (this.battleCondition.isHeadKillServiceTiming && this.isDamageByKnife(damageInfo))
                {
                    if (damageInfo.AttackUserData.isAttribute(app.Collision.AttackUserData.Attribute.FxStab))
                    {
                        app.EnemyActionController.ResistResultSet resultSet = new app.EnemyActionController.ResistResultSet(app.EnemyActionController.ResistResult.Lost, app.EnemyResistParameter.EnemyResistType.Lost, app.EnemyResistParameter.EnemyResistParts.Head);
                        this.onGiveLostParts(damageInfo, resultSet);
                        this.requestLostPartsAction(resultSet);
                    }
                }
            }

            // Tests the counterChanceTiming bit numbered by damageParts. Part value 1 with a mask
            // of 2 (binary 10) passes.
            if (this.hasDamage && !this.myStatus.IsDead && (this.battleCondition.counterChanceTiming >> (int)this.damageParts & 1) > 0)
            {
                app.EnemyActionController.ResistResultSet resultSet = this.applyResistPartsForCounter(damageInfo);
                if (resultSet.result == app.EnemyActionController.ResistResult.Counter)
                {
                    // The pending damage is dropped so that only the ChanceCounter action runs as
                    // the reaction.
                    this.forgetDamage();
                    this.myCommandActionController.requestCommandAction(new app.ActionCode(app.Em4100.Action.Kind.ChanceCounter), null);
                }
            }
        }

        /// <summary>
        /// Any damage clears the grapple attack success flag after the base handling.
        /// </summary>
        protected override void onGiveDamage(app.Collision.HitController.DamageInfo damageInfo, app.EnemyActionController.ResistResultSet resultSet)
        {
            base.onGiveDamage(damageInfo, resultSet);
            this.battleCondition.isSucceededAttackToGrapple = false;
        }

        /// <summary>
        /// Boots the lost-part unit for the resist part, if the user data has one.
        /// </summary>
        protected override void onGiveLostParts(app.Collision.HitController.DamageInfo damageInfo, app.EnemyActionController.ResistResultSet resultSet)
        {
            base.onGiveLostParts(damageInfo, resultSet);
            app.Em4100LostPartsUserData.Unit unit = this.findLostPartsUnit(resultSet.resistParts);
            if (unit != null)
            {
                this.bootLostParts(unit, damageInfo.Direction);
            }
        }

        /// <summary>
        /// Sets isBlownAwayDead for BlownAway and Lost deaths. A Lost death also boots its part
        /// unit.
        /// </summary>
        protected override void onGiveDead(app.Collision.HitController.DamageInfo damageInfo, app.EnemyActionController.ResistResultSet resultSet)
        {
            base.onGiveDead(damageInfo, resultSet);
            this.myMotionManager.setBoolToMotionVariable(app.Em4100MotionHash.isBlownAwayDead, resultSet.result == app.EnemyActionController.ResistResult.BlownAway || resultSet.result == app.EnemyActionController.ResistResult.Lost);
            if (resultSet.result == app.EnemyActionController.ResistResult.Lost)
            {
                app.Em4100LostPartsUserData.Unit unit = this.findLostPartsUnit(resultSet.resistParts);
                if (unit != null)
                {
                    this.bootLostParts(unit, damageInfo.Direction);
                }
            }
        }

        /// <summary>
        /// Normal is the default, Down applies when already in Damage, and Air applies whenever the
        /// enemy is not grounded, which overrides Down. The pending damage is dropped afterwards.
        /// </summary>
        protected override void requestDamageAction(app.EnemyActionController.ResistResultSet resultSet)
        {
            app.Em4100.Action.Damage.Type damageSermId = app.Em4100.Action.Damage.Type.Normal;
            if (this.myCommandActionController.currentActionNo == app.Em4100.Action.Kind.Damage)
            {
                damageSermId = app.Em4100.Action.Damage.Type.Down;
            }

            if (this.groundType != app.EnemyActionController.GroundType.Ground)
            {
                damageSermId = app.Em4100.Action.Damage.Type.Air;
            }

            base.requestDamageAction(resultSet, (int)damageSermId);
            this.forgetDamage();
        }

        /// <summary>
        /// Resisted hits only drop the pending damage, with no reaction action.
        /// </summary>
        protected override void requestResistAction(app.EnemyActionController.ResistResultSet resultSet)
        {
            this.forgetDamage();
        }

        /// <summary>
        /// Skipped during Grapple. Otherwise it writes a death variation to the motion and asks the
        /// base for a Normal or Down death.
        /// </summary>
        protected override void requestDeadAction()
        {
            if (this.myCommandActionController.currentActionNo == app.Em4100.Action.Kind.Grapple)
            {
                return;
            }

            // rnd is drawn first, and Normal deaths then use a second draw modulo 3. Deaths during
            // Damage use rnd modulo 2 instead, so rnd 7 gives variation 1.
            uint rnd = via.random.genU32();
            long deadSermId = via.random.genU32() % (uint)app.Em4100ActionController.deadVariationMax;
            app.Em4100.Action.Dead.Type actionType = app.Em4100.Action.Dead.Type.Normal;
            if (this.myCommandActionController.currentActionNo == app.Em4100.Action.Kind.Damage)
            {
                deadSermId = rnd % (uint)app.Em4100ActionController.deadVariationMaxForDown;
                actionType = app.Em4100.Action.Dead.Type.Down;
            }

            this.myMotionManager.setIntegerToMotionVariable(app.Em4100MotionHash.iDeadVariation, (int)deadSermId);
            base.requestDeadAction((int)actionType);
        }

        protected override void requestBlownAwayAction(app.EnemyActionController.ResistResultSet resultSet)
        {
            base.requestBlownAwayAction(resultSet);
            app.Em4100.Action.BlownAway.Type damageSermId = app.Em4100.Action.BlownAway.Type.Normal;
            if (this.myCommandActionController.currentActionNo == app.Em4100.Action.Kind.Damage)
            {
                damageSermId = app.Em4100.Action.BlownAway.Type.Down;
            }

            this.myCommandActionController.requestCommandAction(new app.ActionCode(app.Em4100.Action.Kind.BlownAway, (int)damageSermId), null);
            this.forgetDamage();
        }

        /// <summary>
        /// After the base handling, nothing more happens if the enemy is already dead.
        /// </summary>
        protected override void requestLostPartsAction(app.EnemyActionController.ResistResultSet resultSet)
        {
            base.requestLostPartsAction(resultSet);
            if (this.myStatus.IsDead)
            {
                return;
            }

            if (this.battleCondition.isLostHead)
            {
                // This is the int overload, not the parameterless override above, so the Grapple
                // check and the variation choice are not applied.
                this.requestDeadAction(0);
            }
            else
            {
                // The resist part's numeric value becomes the Damage action option.
                this.myCommandActionController.requestCommandAction(new app.ActionCode(app.Em4100.Action.Kind.Damage, (int)resultSet.resistParts), null);
            }

            this.forgetDamage();
        }

        /// <summary>
        /// Acid slips start the SlipAcid action after the base handling.
        /// </summary>
        protected override void onSlipAcidStart(app.Collision.HitController.DamageInfo damageInfo)
        {
            base.onSlipAcidStart(damageInfo);
            this.myCommandActionController.requestCommandAction(new app.ActionCode(app.Em4100.Action.Kind.SlipAcid), null);
        }

        protected override void onSlipFireStart(app.Collision.HitController.DamageInfo damageInfo)
        {
            base.onSlipFireStart(damageInfo);
        }

        /// <summary>
        /// Only the Em4100 wall-attack and around-flewover types set flags, and other types are
        /// ignored. The flags are plain booleans, so a single cancel clears them.
        /// </summary>
        public override void requestActionRestrict(app.CharacterExistActionRestrictZoneGroup.ActionRestrictWork work)
        {
            base.requestActionRestrict(work);
            lock (this.LockObject)
            {
                work.list.ForEach(u =>
                {
                    if (u == app.CharacterExistActionRestrictZoneGroup.ActionRestrictWork.Type.Em4100WallAttack)
                    {
                        this.battleCondition.restrictWallAttack = true;
                    }
                    else if (u == app.CharacterExistActionRestrictZoneGroup.ActionRestrictWork.Type.Em4100AroundFlewover)
                    {
                        this.battleCondition.restrictAroundFlewover = true;
                    }
                });
            }
        }

        /// <summary>
        /// Clears the same two flags for the listed types.
        /// </summary>
        public override void requestCancelActionRestrict(app.CharacterExistActionRestrictZoneGroup.ActionRestrictWork work)
        {
            base.requestCancelActionRestrict(work);
            lock (this.LockObject)
            {
                work.list.ForEach(u =>
                {
                    if (u == app.CharacterExistActionRestrictZoneGroup.ActionRestrictWork.Type.Em4100WallAttack)
                    {
                        this.battleCondition.restrictWallAttack = false;
                    }
                    else if (u == app.CharacterExistActionRestrictZoneGroup.ActionRestrictWork.Type.Em4100AroundFlewover)
                    {
                        this.battleCondition.restrictAroundFlewover = false;
                    }
                });
            }
        }

        /// <summary>
        /// Advances the blown-away sequence when DamageAnimationID exists. Each call increments
        /// currentStep and DamageAnimationID, and returns false once the step reaches max. With max
        /// 3 starting at step 0, the calls return true, true, false. A missing variable returns
        /// true without stepping.
        /// </summary>
        public bool stepBlownAwayVariables(int max, ref int currentStep)
        {
            int? damageId = this.myMotionManager.getIntegerFromMotionVariable(app.EnemyMotionHash.Variables.DamageAnimationID);
            if (damageId != null)
            {
                if (++currentStep >= max)
                {
                    return false;
                }

                this.myMotionManager.setIntegerToMotionVariable(app.EnemyMotionHash.Variables.DamageAnimationID, (int)damageId + 1);
            }

            return true;
        }

        /// <summary>
        /// The jump variation comes from the shared molded board counter, not from randomness.
        /// </summary>
        public void setupJumpScratch()
        {
            int variation = app.SingletonBehavior<app.AI.AIWorldBlackBoard>.Instance.moldedCommonBoard.countUpQuickScratch();
            this.myMotionManager.setIntegerToMotionVariable(app.Em4100MotionHash.iJumpVariation, variation);
        }

        /// <summary>
        /// Adding 200 under the lock moves any tension straight to Anger. From Normal, this also
        /// raises the anger request.
        /// </summary>
        public void failedWander()
        {
            lock (this.LockObject)
            {
                this.battleCondition.angerPoint += 200.0f;
            }
        }

        /// <summary>
        /// The threat variation comes from the shared molded board counter.
        /// </summary>
        public void setupThreat()
        {
            int sermId = app.SingletonBehavior<app.AI.AIWorldBlackBoard>.Instance.moldedCommonBoard.countUpQuickThreat();
            this.myMotionManager.setIntegerToMotionVariable(app.Em4100MotionHash.iThreatVariation, sermId);
        }

        /// <summary>
        /// Hands the point back only when one is held and the manager exists, but always nulls the
        /// field, so a second call just nulls it again.
        /// </summary>
        public void returnCurrentFollowPoint()
        {
            if (this.battleCondition.aiFollowPoint != null && app.SingletonBehavior<app.AI.AIFollowPointManager>.Instance != null)
            {
                app.SingletonBehavior<app.AI.AIFollowPointManager>.Instance.returnFollowPoint(this.battleCondition.aiFollowPoint);
            }

            this.battleCondition.aiFollowPoint = null;
        }

        /// <summary>
        /// Overwrites the held point, so callers return any current one first with
        /// returnCurrentFollowPoint. Without a manager the field is left unchanged.
        /// </summary>
        public void requestFollowPoint(via.GameObject target)
        {
            if (app.SingletonBehavior<app.AI.AIFollowPointManager>.Instance != null)
            {
                this.battleCondition.aiFollowPoint = app.SingletonBehavior<app.AI.AIFollowPointManager>.Instance.requestFollowPoint(target);
            }
        }

        /// <summary>
        /// The x component of the directive's range is the out range, and y is the in range.
        /// </summary>
        protected override float getLoverbandOutRangeForRootTranslate()
        {
            return this.myThink.battleDirective.basic.loverBandRangeForRootTranslate.x;
        }

        protected override float getLoverbandInRangeForRootTranslate()
        {
            return this.myThink.battleDirective.basic.loverBandRangeForRootTranslate.y;
        }

        /// <summary>
        /// The shared molded board picks the wall attack from the current ceiling, left, right and
        /// back flags.
        /// </summary>
        public app.Em4100ActionController.WallAttackQueType nextWallAttackQue()
        {
            return app.SingletonBehavior<app.AI.AIWorldBlackBoard>.Instance.moldedCommonBoard.trialMoldedWallAttack(this.battleCondition.isFoundUpperCeil, this.battleCondition.isFoundLeftWall, this.battleCondition.isFoundRightWall, this.battleCondition.isFoundBackWall);
        }

        public app.Em4100ActionController.BackstepQueType nextBackstepQue()
        {
            return app.SingletonBehavior<app.AI.AIWorldBlackBoard>.Instance.moldedCommonBoard.trialMoldedBackstep(this.battleCondition.isFoundLeftWall, this.battleCondition.isFoundRightWall, this.battleCondition.isFoundBackWall);
        }

        /// <summary>
        /// Besides returning the choice, writes it to iDodgeVariation so the motion matches it.
        /// </summary>
        public app.Em4100ActionController.DodgeQueType nextDodgeQue()
        {
            app.Em4100ActionController.DodgeQueType dodge = app.SingletonBehavior<app.AI.AIWorldBlackBoard>.Instance.moldedCommonBoard.trialMoldedDodge(this.battleCondition.isFoundLeftWall, this.battleCondition.isFoundRightWall);
            this.myMotionManager.setIntegerToMotionVariable(app.Em4100MotionHash.iDodgeVariation, (int)dodge);
            return dodge;
        }

        /// <summary>
        /// Never forces debug text, and drawDebugText draws nothing and leaves x and y unchanged.
        /// </summary>
        public bool forceDrawDebugText
        {
            get
            {
                return false;
            }
        }

        public virtual void drawDebugText(ref int x, ref int y)
        {
        }
    }
}
