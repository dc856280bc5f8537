/*
 * Abstract base for commands issued to a character: warping, health changes, weapon equipping and
 * taking, ending forced event actions, and saving or restoring stamps. doAwake caches the damage,
 * equipment, movement and stamp components, and most commands forward to one of them and do
 * nothing when it is absent. The exceptions are warp, which falls back to the transform, and
 * saveStamps, which hands back a new save data. Health recovery also calls recoverScar on the
 * stamp controller.
 */
namespace app
{
    public abstract class CharacterOrder : DoomsUpdater
    {
        private DamageController DamageController;

        protected EquipManager EquipManager;

        protected MovementController MovementController;

        private StampController StampController;

        /// <summary>
        /// Only isUpdate is consulted: the object's colliders are enabled to match it, and the
        /// property is written only when its state differs.
        /// </summary>
        public virtual void onActivate(bool isUpdate, bool isDraw)
        {
            via.physics.Colliders colliders = this.GameObject.getComponent<via.physics.Colliders>();
            if ((colliders == null) || (colliders.Enabled == isUpdate)) {
                return;
            } else {
                colliders.Enabled = isUpdate;
                return;
            }
        }

        /// <summary>
        /// Prefers the movement controller's warp; without one, position and rotation are written
        /// straight to the transform.
        /// </summary>
        public void warp(via.vec3 position, via.Quaternion rotation)
        {
            if (this.MovementController != null) {
                this.MovementController.warp(position, rotation);
            } else {
                this.GameObject.Transform.Position = position;
                this.GameObject.Transform.Rotation = rotation;
            }
            return;
        }

        public void setHealth(float health, float maxHealth = -1)
        {
            if (this.DamageController != null) {
                this.DamageController.setHealth(health, maxHealth);
            }
            return;
        }

        /// <summary>
        /// recoverScar runs whenever a stamp controller exists, whatever amount is passed and even
        /// when there is no damage controller.
        /// </summary>
        public void recoveryHealth(float health)
        {
            if (this.DamageController != null) {
                this.DamageController.recoveryHealth(health);
            }
            if (this.StampController != null) {
                this.StampController.recoverScar();
            }
            return;
        }

        public void recoveryHealthAll(float maxHealth = -1)
        {
            if (this.DamageController != null) {
                this.DamageController.recoveryHealthAll(maxHealth);
            }
            if (this.StampController != null) {
                this.StampController.recoverScar();
            }
            return;
        }

        public void setEquipWeapon(WeaponID id, app.CharacterDefine.Hand hand = CharacterDefine.Hand.Right)
        {
            if (this.EquipManager != null) {
                this.EquipManager.equipWeapon(id, hand);
            }
            return;
        }

        /// <summary>
        /// Moves a weapon from robTarget to this character. The right hand is checked first, so if
        /// both of the target's hands hold id only the right weapon is taken. The matching hand is
        /// reset to WeaponID.Hand under a lock on the target's equip manager, then the same weapon
        /// object is equipped on this character's given hand. Nothing happens if either side lacks
        /// an equip manager or neither hand holds id; robTarget itself must not be null.
        /// </summary>
        public void robEquipWeapon(WeaponID id, via.GameObject robTarget, app.CharacterDefine.Hand hand = CharacterDefine.Hand.Right)
        {
            if (this.EquipManager == null) {
                return;
            }
            EquipManager targetEquip = robTarget.getComponent<EquipManager>();
            if (targetEquip == null) {
                return;
            }
            if (targetEquip.equipWeaponIdRight == id) {
                app.Weapon weapon = targetEquip.equipWeaponRight;
                lock (targetEquip) {
                    targetEquip.equipWeapon(WeaponID.Hand, app.CharacterDefine.Hand.Right);
                }
                this.EquipManager.equipWeapon(weapon, hand);
            } else {
                if (targetEquip.equipWeaponIdLeft != id) {
                    return;
                }
                app.Weapon weapon = targetEquip.equipWeaponLeft;
                lock (targetEquip) {
                    targetEquip.equipWeapon(WeaponID.Hand, app.CharacterDefine.Hand.Left);
                }
                this.EquipManager.equipWeapon(weapon, hand);
            }
            return;
        }

        public void clearEventAction()
        {
            EventActionController eventAction = this.GameObject.getComponent<EventActionController>();
            if (eventAction != null) {
                // Ends any forced active task; the controller is looked up on each call rather
                // than cached.
                eventAction.endForceActiveTask();
            }
            return;
        }

        public virtual void prepareToSave()
        {
            if (this.StampController != null) {
                this.StampController.prepareToSave();
            }
            return;
        }

        /// <summary>
        /// Without a stamp controller, saveData is overwritten with a freshly constructed value
        /// rather than left as passed in.
        /// </summary>
        public void saveStamps(ref RenderTargetTextureSaveData saveData)
        {
            if (this.StampController != null) {
                this.StampController.saveStamps(ref saveData);
            } else {
                saveData = new RenderTargetTextureSaveData();
            }
            return;
        }

        public void setStamps(RenderTargetTextureSaveData saveData)
        {
            if (this.StampController == null) {
                return;
            } else {
                this.StampController.setStamps(saveData);
                return;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();
            this.DamageController = this.GameObject.getComponent<DamageController>();
            this.EquipManager = this.GameObject.getComponent<EquipManager>();
            this.MovementController = this.GameObject.getComponent<MovementController>();
            this.StampController = this.GameObject.getComponent<StampController>();
            return;
        }
    }
}
