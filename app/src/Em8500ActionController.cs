/*
 * Action controller for a boss with three damageable child units, a core and two eyes, plus a wall
 * that is shown and hidden with the eyes. doAwake registers the available actions, and doStart
 * finds the children by name. Each frame, doUpdate recolours the eyes and brings out the core,
 * healed, once both eyes are dead while the core is inactive. Other methods show, hide and heal
 * the units, spawn and track one projectile at a time, and send manual hit requests. The damage
 * hooks reset resist parts and clear remembered damage instead of running the base reactions.
 */
namespace app
{
    [via.attribute.MenuCategory("Behavior/Enemy/Em8500/")]
    public class Em8500ActionController : EnemyActionController
    {
        private Em8500Status MyStatus;

        /// <summary>
        /// Backing field for the override. It defaults to false, so damage reactions stay allowed
        /// until something sets it.
        /// </summary>
        private bool IsForbidDamageReaction;
        public override bool isForbidDamageReaction
        {
            get { return IsForbidDamageReaction; }
            set { IsForbidDamageReaction = value; }
        }

        // 部位を持たせるためのクラス
        public class WeakPointUnit
        {
            public via.GameObject UnitObject;
            private DamageController UnitDamageController;
            private via.render.Primitive UnitPrimitive;
            public bool isDead
            {
                get
                {
                    return isActive && UnitDamageController.isDead;
                }
            }
            public bool isActive
            {
                get
                {
                    return UnitObject.UpdateSelf;
                }
            }

            public WeakPointUnit(via.GameObject coreObject)
            {
                UnitObject = coreObject;
                UnitDamageController = UnitObject.getComponent<DamageController>();
                UnitPrimitive = UnitObject.getComponent<via.render.Primitive>();
            }
            public void setActive(bool isActive)
            {
                Util.setActive(UnitObject, isActive);
            }
            public void recoveryAll()
            {
                UnitDamageController.recoveryHealthAll(-1);
            }
            /// <summary>
            /// Colours the primitive red when the unit is dead and white otherwise. It does nothing
            /// while the unit is inactive or has no Primitive.
            /// </summary>
            public void updatePrimitive()
            {
                if (UnitObject.UpdateSelf == false)
                {
                    return;
                }

                if (UnitPrimitive == null)
                {
                    return;
                }

                UnitPrimitive.Color = (isDead == true) ? via.Color.Red : via.Color.White;
            }
        }

        /// <summary>
        /// Created in doStart, so isCoreDead and isBothEyesDead must not be read before doStart has
        /// run.
        /// </summary>
        private WeakPointUnit Core;
        public bool isCoreDead
        {
            get
            {
                return Core.isDead;
            }
        }
        private WeakPointUnit LeftEye;
        private WeakPointUnit RightEye;
        /// <summary>
        /// Both eyes must be dead, and each counts as dead only while active.
        /// </summary>
        public bool isBothEyesDead
        {
            get
            {
                return LeftEye.isDead && RightEye.isDead;
            }
        }


        private via.GameObject Wall;

        /// <summary>
        /// Holds only the most recent projectile. A new request overwrites the reference.
        /// </summary>
        private Em8500ProjectileAttack CurrentProjectile = null;

        protected override void doAwake()
        {
            base.doAwake();

            // アクションの登録
            MyCommandActionContainer.add<app.Em8500.Action.Idle>();
            MyCommandActionContainer.add<app.Em8500.Action.Move>();
            MyCommandActionContainer.add<app.Em8500.Action.Damage>();
            MyCommandActionContainer.add<app.Em8500.Action.Dead>();
            MyCommandActionContainer.add<app.Em8500.Action.Appear>();
            MyCommandActionContainer.add<app.Em8500.Action.BiteAttack>();
            MyCommandActionContainer.add<app.Em8500.Action.Battle1BiteAttack>();
            MyCommandActionContainer.add<app.Em8500.Action.Battle1Move>();
            MyCommandActionContainer.add<app.Em8500.Action.Battle1Damage>();

            // Used by onAppear to clear the appearance flag.
            MyStatus = Util.getCharacterStatus<Em8500Status>(GameObject);
        }

        protected override void doStart()
        {
            base.doStart();

            // Children are found by the names Core, LeftEye, RightEye and Wall. WeakPointUnit
            // reads its components from the found object at once, in its constructor.
            via.GameObject coreObject = Util.findChild(this.GameObject, "Core");
            Core = new WeakPointUnit(coreObject);

            via.GameObject leftEyeObject = Util.findChild(this.GameObject, "LeftEye");
            LeftEye = new WeakPointUnit(leftEyeObject);

            via.GameObject rightEyeObject = Util.findChild(this.GameObject, "RightEye");
            RightEye = new WeakPointUnit(rightEyeObject);

            Wall = Util.findChild(this.GameObject, "Wall");
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            // 目の状態更新
            updateEye();
        }

        /// <summary>
        /// Always shows the core. Health is restored only when recoveryHealth is true.
        /// </summary>
        public void enableCore(bool recoveryHealth)
        {
            Core.setActive(true);
            // リセットしたくない場合くらいだろう
            if(recoveryHealth)
            {
                recoveryCore();
            }
        }
        public void disableCore()
        {
            Core.setActive(false);
        }

        /// <summary>
        /// The eyes and the wall are switched together, here and in disableEye.
        /// </summary>
        public void enableEye()
        {
            LeftEye.setActive(true);
            RightEye.setActive(true);

            // 眼が有効なら壁がある
            Util.setActive(Wall, true);
        }
        public void disableEye()
        {
            LeftEye.setActive(false);
            RightEye.setActive(false);

            Util.setActive(Wall, false);
        }
        public void recoveryEye()
        {
            LeftEye.recoveryAll();
            RightEye.recoveryAll();
        }
        public void recoveryCore()
        {
            Core.recoveryAll();
        }
        /// <summary>
        /// Runs every frame from doUpdate. Example: once both eyes turn dead while the core is
        /// hidden, the core is shown at full health. On the next frame Core.isActive is true, so
        /// the check does not fire again.
        /// </summary>
        public void updateEye()
        {
            LeftEye.updatePrimitive();
            RightEye.updatePrimitive();


            // コアがまだ出現していない、かつ、両目が潰れている
            // AIで毎フレームチェックするのはもったいないので
            // ここでチェックする
            if (isBothEyesDead && !Core.isActive)
            {
                // 回復した状態で出しなおし
                enableCore(true);
            }
        }

        /// <summary>
        /// Attaching makes the wall follow this object's transform. Passing false clears the wall's
        /// parent.
        /// </summary>
        public void connectWallParent(bool isConnect)
        {
            if (isConnect)
            {
                Wall.Transform.Parent = this.GameObject.Transform;
            }
            else
            {
                Wall.Transform.Parent = null;
            }
        }

        public override void onAppear(int appearType)
        {
            base.onAppear(appearType);

            // 出現が完了したので無敵解除
            MyStatus.isAppeared = false;
        }

        // ----------------
        // 攻撃ヒット様(MAFの都合上ですが・・・)
        // ----------------

        // 口押し
        public void requestManualPressAttack()
        {
            hitController.addManualRequest(10u);
        }

        // 口吹き飛ばし
        public void requestManualBlowAttack()
        {
            hitController.addManualRequest(15u);
        }

        // 投射攻撃
        [via.attribute.DataMember]
        via.Prefab ProjectileAttackPrefab = new via.Prefab();
        /// <summary>
        /// Spawns the projectile at this object's position, rotated from its X and Z axes. It then
        /// parents the projectile to the lower lips joint and hands it the target position.
        /// </summary>
        public void requestProjectileAttack(via.vec3 targetPosition)
        {
            // MAFのモデルからの方向を基準にプレハブを生成する
            {
                var teeth = GameObject.Transform.getJointByHash(Em8500Joint.Hash.LipsBelowMiddle);
                var rot = MathEx.makeMatrixXZ(GameObject.Transform.AxisX, GameObject.Transform.AxisZ);
                var quat = via.quaternion.makeRotationMatrix(rot);

                var attackObject = ProjectileAttackPrefab.instantiate(GameObject.Transform.Position, quat);
                attackObject.Transform.Parent = GameObject.Transform;
                attackObject.Transform.ParentJoint = "_09_Lips_Below_Middle";

                CurrentProjectile = attackObject.getComponent<Em8500ProjectileAttack>();
                CurrentProjectile.targetPosition = targetPosition;
            }
        }
        /// <summary>
        /// Does nothing when no projectile has been spawned.
        /// </summary>
        public void destroyProjectileAttack()
        {
            if (CurrentProjectile != null)
            {
                via.GameObject.destroy(CurrentProjectile.GameObject);
            }
        }
        /// <summary>
        /// True when no projectile has been spawned, or when the current one reports finished.
        /// </summary>
        public bool isProjectileFinished()
        {
            return (null == CurrentProjectile) || CurrentProjectile.isFinished;
        }

        /// <summary>
        /// Runs the base handling first and then clears the remembered damage.
        /// </summary>
        protected override void requestResistAction(ResistResultSet resultSet)
        {
            base.requestResistAction(resultSet);

            // 忘却
            forgetDamage();
        }
        /// <summary>
        /// Does not call the base method. It resets all resist parts instead.
        /// </summary>
        protected override void requestDamageAction(ResistResultSet resultSet)
        {
            // 部位回復
            enemyResistController.resetAll(true, true);
        }
        /// <summary>
        /// Does not call the base method either. It clears both the remembered damage and the
        /// death.
        /// </summary>
        protected override void requestDeadAction()
        {
            // 忘却
            forgetDamage();
            forgetDie();
        }
    }
}
