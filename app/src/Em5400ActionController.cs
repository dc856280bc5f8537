/*
 * Drives the Em5400's command actions, movement mode, ray checks, effects, materials and
 * suspend/resume. doAwake registers the actions and caches components. Each doUpdate requests an
 * attack permit, sets gravity and ground alignment from the think's Fly or Ground mode, refreshes
 * the wall and target ray results that conditions such as IsRayCheckTarget read, and then
 * completes any pending suspend. Rays are registered on spawn and removed on suspend or when death
 * finishes. LockObject serialises the recovery, spawn, suspend, resume, safe-zone and dead-finish
 * paths.
 */
using System;
using via;
using via.render;
using via.effect;
using via.motion;
using via.attribute;
using via.navigation;
using via.physics;
using via.timeline;
using app.Collision;
using MaterialName = app.Em5400ActionController.MaterialName;
using Em5400Action = app.Em5400.Action;

namespace app {
    [MenuCategory("Behavior/Enemy/Em5400/")]
    public class Em5400ActionController : EnemyActionController{

        /// <summary>
        /// Indexes into the mesh material list. Every access first checks for at least 3 materials,
        /// which covers indices 0 to 2; Em5400DeadBodyController uses the same indices to copy
        /// these values onto the dead body.
        /// </summary>
        public enum MaterialName {
            Risotto_Rate,
            Record_RandumFlag,
            Burn_Rate,
            Max
        }
        private IEm5400Status       MyStatus;

        private Em5400Order         MyOrder;
        private Mesh                MyMesh;
        private Em5400Think         MyThink;
        private CharacterController MyCharacterController;
        /// <summary>
        /// Fly mode lifts the character controller 0.05 along Y and Ground mode uses no offset;
        /// setAdjustOffset applies them.
        /// </summary>
        private static readonly via.vec3 CharacterControllerOffsetFlyMode = new via.vec3(0.0f, 0.05f, 0.0f);
        private static readonly via.vec3 CharacterControllerOffsetGroundMode = new via.vec3(0.0f, 0.0f, 0.0f);
        /// <summary>
        /// Lock shared by the lifecycle callbacks, so that spawn, recovery, suspend and dead-finish
        /// updates to flags and ray requests do not interleave.
        /// </summary>
        private object LockObject = new object();

        //★エフェクト系
        private CreatedEffectContainer WingEffect;
        /// <summary>
        /// Effect handles are kept so that the finish methods can stop them later; requesting a
        /// burn or disperse effect finishes the previous one first.
        /// </summary>
        private CreatedEffectContainer BurnDeathEffect;
        private CreatedEffectContainer DisperseEffect;

        /// <summary>
        /// Registers all command actions and caches status, order, mesh, think and character
        /// controller; the later methods rely on these, so they must be set before doStart.
        /// </summary>
        protected override void doAwake() {
            base.doAwake();

            // アクションの追加
            MyCommandActionContainer.add<app.Em5400.Action.Dead>();
            MyCommandActionContainer.add<app.Em5400.Action.Damage>();
            MyCommandActionContainer.add<app.Em5400.Action.Appear>();
            MyCommandActionContainer.add<app.Em5400.Action.Generate>();
            MyCommandActionContainer.add<app.Em5400.Action.Grapple>();
            MyCommandActionContainer.add<app.Em5400.Action.FlyToGround>();
            MyCommandActionContainer.add<app.Em5400.Action.GroundToFly>();
            MyCommandActionContainer.add<app.Em5400.Action.GrappleToAttack>();
            MyCommandActionContainer.add<app.Em5400.Action.Attack>();
            MyCommandActionContainer.add<app.Em5400.Action.MenaceHovering>();
            MyCommandActionContainer.add<app.Em5400.Action.MenaceGround>();
            MyCommandActionContainer.add<app.Em5400.Action.Turn>();
            MyCommandActionContainer.add<app.Em5400.Action.FlyMove>();
            MyCommandActionContainer.add<app.Em5400.Action.GroundMove>();
            MyCommandActionContainer.add<app.Em5400.Action.GroundIdleReaction>();
            MyCommandActionContainer.add<app.Em5400.Action.Idle>();

            // Context取得
            this.MyStatus = Util.getCharacterStatus<IEm5400Status>(this.GameObject);
            this.MyOrder = Util.getCharacterOrder<Em5400Order>(this.GameObject);
            this.MyMesh = this.GameObject.getComponent<Mesh>();
            this.MyThink = this.GameObject.getComponent<Em5400Think>();
            this.MyCharacterController = this.GameObject.getComponent<CharacterController>();

            // The death state starts cleared, with DeadType -1 before requestDeadAction picks 0 or
            // 1; recoveryAll restores these same values.
            this.IsDeadRequest = false;
            this.DeadType = -1;
            this.hitController.addRequestSkipId(0);
        }
        /// <summary>
        /// Registers the action tags with the animation controller and applies the offset for the
        /// think's starting mode, using components cached in doAwake.
        /// </summary>
        protected override void doStart() {
            base.doStart();
            Em5400ActionTag.registerToBasicAnimationController(this.myBasicAnimController);
            setAdjustOffset(this.MyThink.currentMode);
        }
        protected override void doUpdate() {
            base.doUpdate();
            // Attack permission is requested every frame, but only while a living, drawn and
            // updating Em5400 has a target and the blackboard exists.
            if (this.MyThink.Target != null && !this.MyStatus.IsDead && this.GameObject.DrawSelf && this.GameObject.UpdateSelf && SingletonBehavior<AI.AIWorldBlackBoard>.Instance != null) {
                SingletonBehavior<AI.AIWorldBlackBoard>.Instance.requestAttackPermit(this.GameObject, this.MyThink.Target, AI.AttackPermitGroup.Group0);
            }
            // Flying turns off both gravity and ground alignment. On the ground both are on,
            // except that gravity is off during GroundToFly and alignment is off during
            // FlyToGround, so gravity does not act during take-off and the body is not held
            // vertical to the ground while landing.
            if (this.MyThink.currentMode == Em5400Think.Mode.Fly) {
                this.movementController.IsUseGravity = false;
                this.movementController.IsVerticalToGround = false;
            }
            else {
                this.movementController.IsVerticalToGround = true;
                this.movementController.IsUseGravity = true;
                if (this.myCommandActionController.isCurrentAction((int)Em5400.Action.ActionNo.GroundToFly)) {
                    this.movementController.IsUseGravity = false;
                }
                else if (this.myCommandActionController.isCurrentAction((int)Em5400.Action.ActionNo.FlyToGround)) {
                    this.movementController.IsVerticalToGround = false;
                }
            }

            // Refreshes the wall flags and IsTargetRayCast read by conditions this frame.
            updateRayCast();

            checkSuspend();

            // Fire is the only slip that canDeadBySlip allows, and the dead request repeats on
            // every update while deadByReasonOfSlip stays Fire.
            if (this.deadByReasonOfSlip == EnemySlipParameter.Type.Fire) {
                this.requestDeadAction();
            }
        }
        /// <summary>
        /// Both navigations are stopped so that a disabled Em5400 keeps no movement request.
        /// </summary>
        protected override void doOnDisable() {
            base.doOnDisable();
            MyThink.navigation.stop();
            MyThink.volumeSpaceNavigation.stop();
            
        }
        /// <summary>
        /// Returns the Em5400 to its spawned state under the lock. It clears the death state,
        /// restores the default parts and zeroes the materials, ends any running action, switches
        /// the think to Fly with no target, and changes motion.
        /// </summary>
        public override void recoveryAll() {
            base.recoveryAll();

            lock (LockObject) {
                IsDeadRequest = false;
                DeadType = -1;
                setDefaultParts();
                resetMaterial();
                if (this.myCommandActionController.currentAction != null) {
                    this.myCommandActionController.currentAction.end();
                }
                this.MyThink.currentMode = Em5400Think.Mode.Fly;
                this.MyThink.setTarget(null, EnemyThinkBase.ReasonType.Outer);
                MotionExtension.changeMotionApp(
                        this.myMotion, 4,
                        70u, 1000u,
                        0.0f, 20.0f, 1.0f);
            }
        }

        /// <summary>
        /// Under the lock, clears both suspend flags so a new spawn starts unsuspended, applies the
        /// offset for the current mode, handles the Generate and Ground appears, and registers the
        /// ray requests.
        /// </summary>
        public override void setSpawnInfo(EnemySpawnInfo info, EnemySpawnInfoOptionBase option) {
            base.setSpawnInfo(info, option);

            lock (LockObject) {
                EnemySpawnInfoOptionEm5400 spawnOption = option as EnemySpawnInfoOptionEm5400;

                this.IsSuspendRequest= false;
                this.IsCompletedSuspend = false;

                // A spawn that targets the player at start begins with 100 added to move desire,
                // which IsMoveDesireUpper compares with MenaceRate.
                if (info.isPlayerTargetingAtStart) {
                    this.MyThink.moveDesire.add((float)100.0f);
                }

                //スポーン時のモードの指定
                setAdjustOffset(this.MyThink.currentMode);

                if(spawnOption != null && spawnOption.isUseAppear) {
                    // Generate, GenerateS, GenerateM and GenerateL are matched by comparing the
                    // appear name with each enum name; only GenerateS also turns off movement
                    // adjustment.
                    if (spawnOption.thinkAppearSet.getAppearName() == Em5400Order.Appear.Type.Generate.ToString() ||
                         spawnOption.thinkAppearSet.getAppearName() == Em5400Order.Appear.Type.GenerateS.ToString() ||
                         spawnOption.thinkAppearSet.getAppearName() == Em5400Order.Appear.Type.GenerateM.ToString() ||
                         spawnOption.thinkAppearSet.getAppearName() == Em5400Order.Appear.Type.GenerateL.ToString()) {
                        if (spawnOption.thinkAppearSet.getAppearName() == Em5400Order.Appear.Type.GenerateS.ToString()) {
                            this.movementController.IsAdjust = false;
                        }
                        this.hitController.addRequestSkipId(0);
                        // Generate appears start at the spawn object's position. When that
                        // object's parent is tagged Enemy and is an Em5510, the parent plays its
                        // spawn effect and the root Y axis comes from the spawn object.
                        this.GameObject.Transform.Position = info.GameObject.Transform.Position;
                        if (info.GameObject.Transform.Parent != null && info.GameObject.Transform.Parent.GameObject.Tag == "Enemy") {
                            var parentId = ObjectManager.getEnemyID(info.GameObject.Transform.Parent.GameObject);
                            if (parentId == EnemyID.Em5510 && parentId != null) {
                                // 「ヤンマの巣からモンスターが湧いて出てくるエフェクト」の時だけ
                                Em5510ActionController targetEm5510 = info.GameObject.Transform.Parent.GameObject.getComponent<Em5510ActionController>();
                            
                                //ヤンマからエフェクト出して！とリクエストを投げる
                                targetEm5510.reqestEm5400SpawnEffect();
                                this.movementController.setRootAxisY(info.GameObject.Transform.AxisY);
                            }
                        }
                    }
                    else if (spawnOption.thinkAppearSet.getAppearName() == Em5400Order.Appear.Type.Ground.ToString()) {
                        this.movementController.setRootAxisY(info.GameObject.Transform.AxisY);
                    }
                }
                // The five rays are registered once per spawn, updated in updateRayCast and
                // removed by removeRayCast.
                requestRayCast();
            }
        }

        /// <summary>
        /// Only raises the request flag. checkSuspend in doUpdate carries out the suspend once the
        /// Em5400 is occluded, and isCompletedSuspend reports that result.
        /// </summary>
        public override bool beginSuspend(EnemySpawnInfoOptionBase option, via.GameObject targetPoint) {
            lock (LockObject) {
                IsSuspendRequest = true;
            }
            return (base.beginSuspend(option, targetPoint));
        }
        public override bool isCompletedSuspend(EnemySpawnInfoOptionBase option) {
            return (this.IsCompletedSuspend);
        }

        /// <summary>
        /// Stores the current Fly or Ground mode in an Em5400 spawn option so that resume can
        /// restore the wing effect, then stops navigation, the wing effect and the rays.
        /// </summary>
        public override bool suspend(EnemySpawnInfoOptionBase option) {
            base.suspend(option);
           
            lock (LockObject) {
                EnemySpawnInfoOptionEm5400 convertOption = option as EnemySpawnInfoOptionEm5400;
                if (convertOption != null) {
                    convertOption.currentMode = this.MyThink.currentMode;
                }
                this.suspend();
            }
            return (base.suspend(option));
        }

        /// <summary>
        /// Restarts the wing effect when the mode saved by suspend was Fly; other options or modes
        /// resume without it.
        /// </summary>
        public override bool resume(EnemySpawnInfoOptionBase option, EnemyResumePoint resumePoint) {
            lock (LockObject) {
                EnemySpawnInfoOptionEm5400 convertOption = option as EnemySpawnInfoOptionEm5400;
                if (convertOption != null && convertOption.currentMode == Em5400Think.Mode.Fly) {
                    //前回の戦闘モードが飛行状態なら羽出す
                    this.requestWingEffect();
                }
            }
            return (base.resume(option, resumePoint));
        }

        /// <summary>
        /// A generator Dead operation sets health to zero before requesting death, so the death
        /// follows even without damage.
        /// </summary>
        protected override void setOperationFromGenerator(EnemyGenerator.Operation operation) {
            base.setOperationFromGenerator(operation);
            switch (operation) {
                case EnemyGenerator.Operation.Dead:
                    this.enemyDamageController.setHealth(0.0f);
                    this.requestDeadAction();
                    break;
            }
        }
        /// <summary>
        /// Only Left and Right map to side directions; every other side value counts as Front.
        /// </summary>
        protected override EnemyActionController.DamageDirection collectDamageDirection(HitController.DamageInfo damageInfo) {
            DamageDirection resultDirection = DamageDirection.Front;

            switch (damageInfo.Side) {
                case SideType.Left:
                    resultDirection = DamageDirection.Left;
                    break;
                case SideType.Right:
                    resultDirection = DamageDirection.Right;
                    break;
            }

            return (resultDirection);
        }

        protected override void requestResistAction(EnemyActionController.ResistResultSet resultSet) {
            
        }

        /// <summary>
        /// On the ground the type depends on body tilt. Upright on a floor or hanging from a
        /// ceiling gives an |dot| near 1, which is above 0.2, so DamageLGround is used; lying along
        /// a wall gives near 0, which keeps DamageS. In flight, Left and Right hits use the side
        /// variants and a Front hit keeps DamageS.
        /// </summary>
        protected override void requestDamageAction(EnemyActionController.ResistResultSet resultSet) {
            app.Em5400.Action.Damage.Type type = app.Em5400.Action.Damage.Type.DamageS;

            if (this.MyStatus.IsGround) {
                //体表との知ってる角度を求める
                var axisY = this.GameObject.Transform.AxisY;
                var dot = MathEx.clampedDot(axisY, via.vec3.AxisY);

                dot = via.math.abs(dot);
                if (dot > 0.2f) {
                    type = app.Em5400.Action.Damage.Type.DamageLGround;
                }
            }
            else if (damageDirection == DamageDirection.Left) {
                type = app.Em5400.Action.Damage.Type.DamageFlyS_L;
            }else if (damageDirection == DamageDirection.Right) {
                type = app.Em5400.Action.Damage.Type.DamageFlyS_R;
            }
            ActionCode code = new ActionCode((int)Em5400.Action.ActionNo.Damage, (int)type);
            this.myCommandActionController.requestCommandAction(code);

            //自然ダメージだったら灼ける
            if (this.damageAttribute == DamageAttribute.Natural && this.myMesh.Materials.Count >= 3) {
                this.myMesh.Materials[(int)MaterialName.Risotto_Rate].ValueF = 1.0f;
                this.myMesh.Materials[(int)MaterialName.Record_RandumFlag].ValueF = Util.getRandI(0, 2);
            }
        }
        /// <summary>
        /// Acid and fire slips both set Burn_Rate to 1.
        /// </summary>
        protected override void onSlipAcidStart(HitController.DamageInfo damageInfo) {
            base.onSlipAcidStart(damageInfo);
            setBurnRate();
        }

        protected override void onSlipFireStart(HitController.DamageInfo damageInfo) {
            base.onSlipFireStart(damageInfo);
            setBurnRate();
        }

        /// <summary>
        /// DeadType is 0 for fire damage and 1 otherwise. Navigation is stopped, IsDeadRequest is
        /// raised and battle is reported ended; nothing here is locked.
        /// </summary>
        protected override void requestDeadAction() {
            int type = 1;
            if (this.damageAttribute == DamageAttribute.Fire) {
                type = 0;
            }
            this.DeadType = type;

            this.MyThink.navigation.stop();
            this.MyThink.volumeSpaceNavigation.stop();

            //死んだことを伝えるアラート
            this.IsDeadRequest = true;

            this.sendBattleEnded();
        }
        /// <summary>
        /// Ray requests are removed under the lock before the base finishes death, so no rays stay
        /// registered for a dead spawner GUID.
        /// </summary>
        protected override bool finishDeadImplement(bool needChangeDeadbody = true, bool needOccludedCheck = true) {
            lock (this.LockObject) {
                removeRayCast();
            }
            return (base.finishDeadImplement(needChangeDeadbody, needOccludedCheck));
        }

        /// <summary>
        /// Only fire slips can kill, which the Fire check in doUpdate relies on.
        /// </summary>
        protected override bool canDeadBySlip(EnemySlipParameter.Type slipType) {
            return (slipType == EnemySlipParameter.Type.Fire);
        }
        // 安置情報の登録
        public override void requestSafeZoneSituation() {
            base.requestSafeZoneSituation();
            lock (LockObject) {
                //ポイント移動したときに 1f フリーズする対策
                IsSuspendRequest = true;
            }
        }
        /// <summary>
        /// Any mode other than Fly or Ground leaves a zero offset.
        /// </summary>
        public void setAdjustOffset(Em5400Think.Mode mode) {
            via.vec3 result = via.vec3.Zero;
            switch (mode) {
                case Em5400Think.Mode.Fly:
                    result = CharacterControllerOffsetFlyMode;
                    break;
                case Em5400Think.Mode.Ground:
                    result = CharacterControllerOffsetGroundMode;
                    break;
            }
            this.MyCharacterController.LocalOffsetPosition = result;
        }

        /// <summary>
        /// A new wing effect is requested only when none exists or the last one has finished
        /// emitting, so effects do not stack; the sound trigger fires on every call.
        /// </summary>
        public void requestWingEffect() {
            if (this.WingEffect == null || this.WingEffect.isFinishedEmitting) {
                EffectID ID = Em5400Effect.IDHolder.getID(Em5400Effect.IDAlias.WingBlur);
                this.WingEffect = this.objectEffectManager.requestEffect(ID);
            }
            this.wwiseContainerApp.trigger(1040381513u);
        }

        /// <summary>
        /// Stops the wing effect if one exists; the sound trigger fires even when none does.
        /// </summary>
        public void finishWingEffect() {
            if (this.WingEffect != null) {
                this.WingEffect.finishAll();
            }
            this.wwiseContainerApp.trigger(821584576u);
        }
        /// <summary>
        /// The previous burn-death effect is finished first, so only one handle is held.
        /// </summary>
        public void requestBurnDeathEffect() {
            this.finishBurnDeathEffect();
            EffectID ID = Em5400Effect.IDHolder.getID(Em5400Effect.IDAlias.BurnDead);
            this.BurnDeathEffect = this.objectEffectManager.requestEffect(ID);
        }
        public void finishBurnDeathEffect() {
            if (this.BurnDeathEffect != null) {
                this.BurnDeathEffect.finishAll();
            }
        }
        /// <summary>
        /// Like the burn-death effect, any previous disperse effect is finished before a new one is
        /// requested.
        /// </summary>
        public void requestDisperseEffect() {
            this.finishDisperseEffect();
            EffectID ID = Em5400Effect.IDHolder.getID(Em5400Effect.IDAlias.DisperseDead);
            this.DisperseEffect = this.objectEffectManager.requestEffect(ID);
        }
        public void finishDisperseEffect() {
            if (this.DisperseEffect != null) {
                this.DisperseEffect.finishAll();
            }
        }

        //部位表示の変更
        public void setDeadParts() {
            // Death hides Eye and Effect. Both this and setDefaultParts keep EyeBack hidden, so
            // only Eye and Effect toggle.
            this.MyMesh.PartsEnable[(int)Em5400Action.Dead.PartsID.Eye] = false;
            this.MyMesh.PartsEnable[(int)Em5400Action.Dead.PartsID.EyeBack] = false;
            this.MyMesh.PartsEnable[(int)Em5400Action.Dead.PartsID.Effect] = false;
        }
        public void setDefaultParts() {
            this.MyMesh.PartsEnable[(int)Em5400Action.Dead.PartsID.Eye] = true;
            this.MyMesh.PartsEnable[(int)Em5400Action.Dead.PartsID.EyeBack] = false;
            this.MyMesh.PartsEnable[(int)Em5400Action.Dead.PartsID.Effect] = true;
        }

        // RayCastTool
        private void requestRayCast() {
            if (SingletonBehavior<EnemyRayCastHolder>.Instance == null) {
                return;
            }

            SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em5400RayCast.KeyWords.FowardWall, this.GameObject, this.spawnerGUID, via.vec3.Zero, via.vec3.AxisY, 1f, CollisionSystem.Filter.TerrainCheckEnemy, CollisionSystem.AsyncCastRayMode.IsHit);
            SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em5400RayCast.KeyWords.BackWall, this.GameObject, this.spawnerGUID, via.vec3.Zero, via.vec3.AxisY, 1f, CollisionSystem.Filter.TerrainCheckEnemy, CollisionSystem.AsyncCastRayMode.IsHit);
            SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em5400RayCast.KeyWords.LeftWall, this.GameObject, this.spawnerGUID, via.vec3.Zero, via.vec3.AxisY, 1f, CollisionSystem.Filter.TerrainCheckEnemy, CollisionSystem.AsyncCastRayMode.IsHit, 0.1f);
            SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em5400RayCast.KeyWords.RightWall, this.GameObject, this.spawnerGUID, via.vec3.Zero, via.vec3.AxisY, 1f, CollisionSystem.Filter.TerrainCheckEnemy, CollisionSystem.AsyncCastRayMode.IsHit, 0.1f);
            SingletonBehavior<EnemyRayCastHolder>.Instance.request(Em5400RayCast.KeyWords.Target, this.GameObject, this.spawnerGUID, via.vec3.Zero, via.vec3.AxisY, 1f, CollisionSystem.Filter.EffectCheckVision, CollisionSystem.AsyncCastRayMode.NearHitDetail, 0.1f);
        }
        private void updateRayCast() {
            // Without a target, or once dead, nothing is updated, so the wall flags and
            // IsTargetRayCast keep their last values.
            if (!this.MyThink.Target || this.MyStatus.IsDead) {
                return;
            }
            
            if (SingletonBehavior<EnemyRayCastHolder>.Instance == null) {
                return;
            }

            via.GameObject Target = this.MyThink.Target;

            // Wall rays start 0.1 up the body's Y axis, run along ±AxisZ and ±AxisX, and use 0.5
            // for forward and back and 0.3 for the sides.
            SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em5400RayCast.Hash.FowardWall, this.spawnerGUID, this.GameObject.Transform.Position + this.GameObject.Transform.AxisY * 0.1f, this.GameObject.Transform.AxisZ, 0.5f);
            SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em5400RayCast.Hash.BackWall, this.spawnerGUID, this.GameObject.Transform.Position + this.GameObject.Transform.AxisY * 0.1f, -this.GameObject.Transform.AxisZ, 0.5f);
            SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em5400RayCast.Hash.LeftWall, this.spawnerGUID, this.GameObject.Transform.Position + this.GameObject.Transform.AxisY * 0.1f, this.GameObject.Transform.AxisX, 0.3f);
            SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em5400RayCast.Hash.RightWall, this.spawnerGUID, this.GameObject.Transform.Position + this.GameObject.Transform.AxisY * 0.1f, -this.GameObject.Transform.AxisX, 0.3f);
            // The target ray runs from the same raised origin to the target's Chest joint.
            SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange(Em5400RayCast.Hash.Target, this.spawnerGUID, this.GameObject.Transform.Position + this.GameObject.Transform.AxisY * 0.1f, Target.Transform.getJointByHash(HumanJoint.Hash.Chest).Position);
            
            
            // The wall flags come straight from each ray's hit state.
            this.IsFowardWall = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em5400RayCast.Hash.FowardWall, this.spawnerGUID);
            this.IsBackWall = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em5400RayCast.Hash.BackWall, this.spawnerGUID);
            this.IsLeftWall = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em5400RayCast.Hash.LeftWall, this.spawnerGUID);
            this.IsRightWall = SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em5400RayCast.Hash.RightWall, this.spawnerGUID);

            app.Collision.CollisionSystem.HitResult hit = new CollisionSystem.HitResult();
            
            // A hit means something blocks the line, so IsTargetRayCast is true only when the path
            // to the chest is clear.
            this.IsTargetRayCast = !SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em5400RayCast.Hash.Target, this.spawnerGUID, ref hit);

        }
        /// <summary>
        /// Removes all five requests for this spawner GUID; suspend and finishDeadImplement both
        /// call it.
        /// </summary>
        private void removeRayCast() {
            if (SingletonBehavior<EnemyRayCastHolder>.Instance == null) {
                return;
            }

            SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em5400RayCast.Hash.FowardWall, this.spawnerGUID);
            SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em5400RayCast.Hash.BackWall, this.spawnerGUID);
            SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em5400RayCast.Hash.LeftWall, this.spawnerGUID);
            SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em5400RayCast.Hash.RightWall, this.spawnerGUID);
            SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest(Em5400RayCast.Hash.Target, this.spawnerGUID);
        }

        /// <summary>
        /// Does nothing when the mesh has fewer than 3 materials, as the index would be out of
        /// range.
        /// </summary>
        private void setBurnRate() {
            if (this.myMesh.Materials.Count >= 3) {
                this.myMesh.Materials[(int)MaterialName.Burn_Rate].ValueF = 1.0f;
            }
        }
        /// <summary>
        /// Zeroes all three material values so that recovery clears any burn marks.
        /// </summary>
        private void resetMaterial() {
            if (this.myMesh.Materials.Count >= 3) {
                this.myMesh.Materials[(int)MaterialName.Risotto_Rate].ValueF = 0.0f;
                this.myMesh.Materials[(int)MaterialName.Record_RandumFlag].ValueF = 0.0f;
                this.myMesh.Materials[(int)MaterialName.Burn_Rate].ValueF = 0.0f;
            }
        }

        /// <summary>
        /// Runs at most once per spawn. After a suspend request, the first occluded update stops
        /// navigation, effects and rays, sets the object active, finishes death for suspend and
        /// marks IsCompletedSuspend, which only setSpawnInfo clears.
        /// </summary>
        private void checkSuspend() {
            
            if (!this.IsSuspendRequest) {
                return;
            }
            if (this.isOccluded && !this.IsCompletedSuspend) {
                this.suspend();
                Util.setActive(this.GameObject, true);
                this.finishDeadForSuspend(false, false);
                this.IsCompletedSuspend = true;
            }
        }

        /// <summary>
        /// The shared teardown for suspend(option) and checkSuspend.
        /// </summary>
        private void suspend() {
            this.MyThink.navigation.stop();
            this.MyThink.volumeSpaceNavigation.stop();
            this.finishWingEffect();
            this.removeRayCast();
        }

        /// <summary>
        /// These report whether the given action is active in the container; IsMove covers FlyMove
        /// only, not GroundMove.
        /// </summary>
        public bool IsIdle {
            get {
                return MyCommandActionContainer.isActive((int)Em5400.Action.ActionNo.Idle);
            }
        }
        public bool IsMove {
            get {
                return MyCommandActionContainer.isActive((int)Em5400.Action.ActionNo.FlyMove);
            }
        }
        public bool IsAttack {
            get {
                return MyCommandActionContainer.isActive((int)Em5400.Action.ActionNo.Attack);
            }
        }
        public bool IsLookTarget { get; set; }
        public bool IsNoUseStick { get; set; }
        /// <summary>
        /// requestDeadAction sets these, and recoveryAll clears them.
        /// </summary>
        public bool IsDeadRequest { get; set; }
        public int DeadType { get; set; }
        public int GenerateType { get; set; }
        public bool IsGrappleAttackHit { get; set; }
        /// <summary>
        /// beginSuspend and requestSafeZoneSituation set this, and setSpawnInfo clears it.
        /// </summary>
        public bool IsSuspendRequest { get; private set; }
        public bool IsCompletedSuspend { get; private set; }
        /// <summary>
        /// Only updateRayCast writes the wall flags.
        /// </summary>
        public bool IsLeftWall { get; private set; }
        public bool IsRightWall { get; private set; }
        public bool IsFowardWall { get; private set; }
        public bool IsBackWall { get; private set; }
        /// <summary>
        /// Read by IsRayCheckTarget; true when the target ray was not blocked.
        /// </summary>
        public bool IsTargetRayCast { get; set; }
    }
}
