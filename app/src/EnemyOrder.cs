/*
 * Acts as the abstract command entry point that other systems call to steer an enemy game object.
 * doAwake caches the enemy's controllers, and later calls forward think (AI) requests, targets,
 * spawn info, generator operations, and safe-zone and action-restriction changes to those
 * controllers. Most forwarded calls run under one static lock shared by every enemy. Order work
 * items are queued under a separate per-instance lock and are picked up later by receiveOrder. The
 * enemy's transform, draw and update flags, collider enables, health and think state are written
 * to a save object and read back from it. doAwake must run before the other calls, because
 * restart, restartThink and the locked think requests dereference the cached components without
 * null checks.
 */
namespace app
{
    /// <summary>
    /// Subclasses can change behaviour through onAppear, queryAppearOffsetCoord, getThinkStateName,
    /// the think property and the two save-instance factories.
    /// </summary>
    public abstract class EnemyOrder : CharacterOrder
    {
        [via.attribute.DataMemberAttribute]
        public string parentSpawnInfoName;

        /// <summary>
        /// Orders are consumed first in, first out (receiveOrder takes index 0), despite the name.
        /// </summary>
        private System.Collections.Generic.List<app.EnemyOrder.EnemyOrderWork> OrderStack;

        /// <summary>
        /// Guards only OrderStack; the AI and action calls use the shared static LockObj instead.
        /// </summary>
        private object LockOrderStack;

        /// <summary>
        /// One lock for every enemy, so think and action requests from any thread are serialised
        /// across all enemies.
        /// </summary>
        protected static object LockObj;

        /// <summary>
        /// Set in doAwake; restart calls it with no null check.
        /// </summary>
        protected CommandActionController CommandAction;

        /// <summary>
        /// The null-checked paths (requestThinkOff/On, saveData, loadData) read this field
        /// directly, while the locked request methods and restartThink go through the virtual think
        /// property.
        /// </summary>
        private app.AI.ThinkBase Think;

        /// <summary>
        /// Stays null when the object has no AIVisionSensor, and senseVisionDirect then does
        /// nothing.
        /// </summary>
        private app.AI.AIVisionSensor VisionSensor;

        /// <summary>
        /// Looked up through Util.getCharacterStatus rather than getComponent; isReadyToSave
        /// reports false while it is null.
        /// </summary>
        private ICharacterStatus CharacterStatus;

        private BasicAnimationController BasicAnimController;

        private MotionManager MotManager;

        /// <summary>
        /// Reset to 0 in doAwake, so a handle set before awake is lost.
        /// </summary>
        public uint progressiveHandle { get; private set; }

        public virtual bool isReadyToSave
        {
            get { return (this.CharacterStatus != null) && this.CharacterStatus.isReadyToSave; }
        }

        /// <summary>
        /// An override changes which think receives orders, state, targets and restarts, but not
        /// which think the save and load paths use.
        /// </summary>
        protected virtual app.AI.ThinkBase think
        {
            get { return this.Think; }
        }

        /// <summary>
        /// May be null; every forwarding method checks it and silently does nothing when it is
        /// absent.
        /// </summary>
        protected EnemyActionController enemyActionController { get; private set; }

        static EnemyOrder()
        {
            // Created once per type, so all instances share this single monitor.
            app.EnemyOrder.LockObj = new object();
            return;
        }

        protected EnemyOrder()
        {
            this.parentSpawnInfoName = string.Empty;
            // Both the list and its lock exist from construction, so requestOrder and receiveOrder
            // work even before doAwake.
            this.OrderStack = new System.Collections.Generic.List<app.EnemyOrder.EnemyOrderWork>();
            this.LockOrderStack = new object();
            return;
        }

        /// <summary>
        /// CommandAction and think are used without null checks, so an enemy must have a
        /// CommandActionController and a ThinkBase to restart.
        /// </summary>
        public virtual void restart()
        {
            // Animation and motion controllers are optional, unlike CommandAction and think.
            if (this.BasicAnimController != null) {
                this.BasicAnimController.restart();
            }
            if (this.MotManager != null) {
                this.MotManager.restart();
            }
            this.CommandAction.restart();
            this.restartThink();
            return;
        }

        public virtual void restartThink()
        {
            // Throws if the think property returns null.
            this.think.restart();
            return;
        }

        public virtual void requestThinkOff(object owner)
        {
            if (this.Think != null) {
                // Silently ignored when the object has no ThinkBase; owner is passed through
                // unchanged, and its meaning is decided by the think.
                this.Think.offThinkReq(owner);
            }
            return;
        }

        public virtual void requestThinkOn(object owner)
        {
            if (this.Think != null) {
                this.Think.onThinkReq(owner);
            }
            return;
        }

        /// <summary>
        /// The returned handle comes from the think's order queue and is created under the shared
        /// lock.
        /// </summary>
        public virtual app.AI.AIThinkOrderSetBase.Handle requestThinkOrder(app.AI.AIThinkOrderSet orderSet)
        {
            // The lock is held only while the handle is created, not while the order later runs.
            lock (app.EnemyOrder.LockObj) {
                return this.think.thinkOrder.requestOrder(orderSet);
            }
        }

        public void clearThinkOrder()
        {
            lock (app.EnemyOrder.LockObj) {
                // Takes the same global lock, so it cannot interleave with a requestThinkOrder on
                // another thread.
                this.think.thinkOrder.clearOrder();
            }
            return;
        }

        public virtual void setThinkState(app.AI.AIThinkStateSet stateSet)
        {
            lock (app.EnemyOrder.LockObj) {
                this.think.thinkState.setState(stateSet);
            }
            return;
        }

        public virtual void clearThinkState()
        {
            lock (app.EnemyOrder.LockObj) {
                this.think.thinkState.clearState();
            }
            return;
        }

        public app.AI.AIThinkOrderSetBase.Handle requestThinkAction(app.AI.AIThinkActionOrderSet actionSet)
        {
            lock (app.EnemyOrder.LockObj) {
                // Uses the think's action-order queue, which is separate from the plain order
                // queue used by requestThinkOrder.
                return this.think.thinkActionOrder.requestOrder(actionSet);
            }
        }

        public void clearThinkAction()
        {
            lock (app.EnemyOrder.LockObj) {
                this.think.thinkActionOrder.clearOrder();
            }
            return;
        }

        /// <summary>
        /// Called outside the lock, unlike the target and think requests.
        /// </summary>
        public void senseVisionDirect(via.GameObject target)
        {
            if (this.VisionSensor != null) {
                this.VisionSensor.senseDirect(target);
            }
            return;
        }

        public void acquireAttackRight()
        {
            if (this.enemyActionController != null) {
                // Also unlocked; it relies on the action controller alone.
                this.enemyActionController.acquireAttackRight();
            }
            return;
        }

        public void setTarget(via.GameObject target)
        {
            lock (app.EnemyOrder.LockObj) {
                // Thinks that are not EnemyThinkBase ignore the target, and every target set from
                // here carries ReasonType.Outer.
                app.EnemyThinkBase enemyThink = (this.think as app.EnemyThinkBase);
                if (enemyThink != null) {
                    enemyThink.setTarget(target, app.EnemyThinkBase.ReasonType.Outer);
                }
            }
            return;
        }

        /// <summary>
        /// Keeps the current think state across the think restart: it is cloned first, the think is
        /// restarted, then the clone is set back before onAppear runs.
        /// </summary>
        public void setThinkAppear(app.AI.AIThinkAppearSet appearSet)
        {
            lock (app.EnemyOrder.LockObj) {
                app.AI.AIThinkStateSet stateSet = this.think.thinkState.getStateSetClone();
                this.restartThink();
                this.think.thinkState.setState(stateSet);
                // onAppear runs while the lock is still held, so overrides must not wait on
                // another thread that needs LockObj.
                this.onAppear(appearSet);
            }
            return;
        }

        /// <summary>
        /// setThinkState takes LockObj again; this works because Monitor locks are re-entrant on
        /// the same thread.
        /// </summary>
        public void setThinkAppear(app.AI.AIThinkAppearSet appearSet, app.AI.AIThinkStateSet stateSet)
        {
            lock (app.EnemyOrder.LockObj) {
                // Restarting first means the given stateSet replaces whatever state the restart
                // left behind.
                this.restartThink();
                this.setThinkState(stateSet);
                this.onAppear(appearSet);
            }
            return;
        }

        /// <summary>
        /// The default offers no offset and returns false; subclasses override it to supply one.
        /// </summary>
        public virtual bool queryAppearOffsetCoord(app.AI.AIThinkAppearSet appearSet, out via.vec3 offsetPos, out via.vec3 offsetAng)
        {
            // The out values are zeroed even though the method returns false, so callers always
            // receive defined vectors.
            offsetPos = via.vec3.Zero;
            offsetAng = via.vec3.Zero;
            return false;
        }

        public void setProgressiveHandle(uint handle)
        {
            lock (app.EnemyOrder.LockObj) {
                // The message concatenates GameObject.Name, so this call needs a live GameObject.
                via.debug.infoLine("setProgressHandle " + handle.ToString() + " " + this.GameObject.Name + " " + this.parentSpawnInfoName);
                this.progressiveHandle = handle;
            }
            return;
        }

        /// <summary>
        /// info.specifiedRankParameter is read only when the think is an EnemyThinkBase, so other
        /// think types skip the directives name.
        /// </summary>
        public void setSpawnInfo(EnemySpawnInfo info, EnemySpawnInfoOptionBase spawnInfoOption)
        {
            lock (app.EnemyOrder.LockObj) {
                app.EnemyThinkBase enemyThink = (this.think as app.EnemyThinkBase);
                if (enemyThink != null) {
                    // A null info, or a null specifiedRankParameter on an EnemyThinkBase enemy,
                    // throws here, before the action controller is reached.
                    enemyThink.specifiedDirectivesName = info.specifiedRankParameter.SpecifiedDirectivesName;
                }
                if (this.enemyActionController != null) {
                    // Both the think and the action controller are updated in one locked step, so
                    // no other locked call sees only half of the spawn info applied.
                    this.enemyActionController.setSpawnInfo(info, spawnInfoOption);
                }
            }
            return;
        }

        public void requestOperationFromGenerator(app.EnemyGenerator.Operation operation)
        {
            lock (app.EnemyOrder.LockObj) {
                if (this.enemyActionController != null) {
                    // The operation is passed on unchanged; without an action controller it is
                    // dropped.
                    this.enemyActionController.requestOperationFromGenerator(operation);
                }
            }
            return;
        }

        /// <summary>
        /// Duplicates are allowed, and nothing here caps the queue's length.
        /// </summary>
        public void requestOrder(app.EnemyOrder.EnemyOrderWork work)
        {
            lock (this.LockOrderStack) {
                // Only LockOrderStack is taken, so queuing an order never waits on the global
                // LockObj.
                this.OrderStack.Add(work);
            }
            return;
        }

        /// <summary>
        /// Returns null when the queue is empty.
        /// </summary>
        public app.EnemyOrder.EnemyOrderWork receiveOrder()
        {
            app.EnemyOrder.EnemyOrderWork work = null;
            lock (this.LockOrderStack) {
                if (this.OrderStack.Count > 0) {
                    // Example: after requestOrder(A) and then requestOrder(B), the calls return A,
                    // then B, then null. RemoveAt(0) shifts the remaining items down by one each
                    // time.
                    work = this.OrderStack[0];
                    this.OrderStack.RemoveAt(0);
                }
            }
            return work;
        }

        public void requestSafeZoneSituation(via.GameObject target)
        {
            lock (app.EnemyOrder.LockObj) {
                if (this.enemyActionController != null) {
                    // The overload with a target and the overload without one reach separate
                    // controller methods.
                    this.enemyActionController.requestSafeZoneSituation(target);
                }
            }
            return;
        }

        public void requestSafeZoneSituation()
        {
            lock (app.EnemyOrder.LockObj) {
                if (this.enemyActionController != null) {
                    this.enemyActionController.requestSafeZoneSituation();
                }
            }
            return;
        }

        public void requestLeaveSafeZoneSituation()
        {
            lock (app.EnemyOrder.LockObj) {
                if (this.enemyActionController != null) {
                    this.enemyActionController.requestLeaveSafeZoneSituation();
                }
            }
            return;
        }

        public void enterActionRestrictZone(CharacterExistActionRestrictZoneGroup.ActionRestrictWork work)
        {
            lock (app.EnemyOrder.LockObj) {
                if (this.enemyActionController != null) {
                    // Entering and leaving pass the same work object, which lets the controller
                    // pair a cancel with its earlier restrict.
                    this.enemyActionController.requestActionRestrict(work);
                }
            }
            return;
        }

        public void leaveActionRestrictZone(CharacterExistActionRestrictZoneGroup.ActionRestrictWork work)
        {
            lock (app.EnemyOrder.LockObj) {
                if (this.enemyActionController != null) {
                    this.enemyActionController.requestCancelActionRestrict(work);
                }
            }
            return;
        }

        /// <summary>
        /// CollidersEnableList is appended to, so a fresh savedata instance is expected, or old
        /// entries stay at the front.
        /// </summary>
        public virtual void saveData(app.EnemyStatus.EnemySaveDataClass savedata)
        {
            // Position and rotation are read straight from the transform; the character controller
            // is not consulted on save.
            savedata.Position = this.GameObject.Transform.Position;
            savedata.Rotation = this.GameObject.Transform.Rotation;
            savedata.IsUpdate = GameManager.getUpdateSelf(this.GameObject);
            savedata.IsDraw = this.GameObject.DrawSelf;
            via.physics.RequestSetCollider requestSetCollider = this.GameObject.getComponent<via.physics.RequestSetCollider>();
            if (requestSetCollider != null) {
                // The field is left untouched when the component is missing, so it keeps the save
                // class's default.
                savedata.RequestSetColliderEnable = requestSetCollider.Enabled;
            }
            via.physics.Colliders colliders = this.GameObject.getComponent<via.physics.Colliders>();
            if (colliders != null) {
                savedata.CollidersEnable = colliders.Enabled;
                uint index = 0;
                // The count is read on every pass, and the list order follows collider index,
                // which loadData relies on to match entries.
                while (index < colliders.getCollidersCount()) {
                    savedata.CollidersEnableList.Add(colliders.getCollider(index).Enabled);
                    index++;
                }
            }
            DamageController damageController = this.GameObject.getComponent<DamageController>();
            if (damageController != null) {
                // Both current and maximum health are stored, so loadData can restore them
                // together through setHealth.
                savedata.Health = damageController.health;
                savedata.MaxHealth = damageController.maxHealth;
            }
            if (this.Think != null) {
                // The think state is saved twice: the common state object and a name from
                // getThinkStateName, which is empty unless overridden.
                savedata.CommonnThinkState = this.Think.thinkState.getState();
                savedata.ThinkState = this.getThinkStateName();
            }
            return;
        }

        /// <summary>
        /// characterController.warp() runs after the transform is set so the physics controller
        /// picks up the restored position instead of sweeping from the old one.
        /// </summary>
        public virtual void loadData(app.EnemyStatus.EnemySaveDataClass savedata)
        {
            // Rotation is restored together with position before warp, so both are in place when
            // warp runs.
            this.GameObject.Transform.Position = savedata.Position;
            this.GameObject.Transform.Rotation = savedata.Rotation;
            via.physics.CharacterController characterController = this.GameObject.getComponent<via.physics.CharacterController>();
            if (characterController != null) {
                characterController.warp();
            }
            // The update flag is restored through GameManager rather than on the object, matching
            // how saveData read it.
            GameManager.setUpdateSelf(this.GameObject, savedata.IsUpdate);
            this.GameObject.DrawSelf = savedata.IsDraw;
            via.physics.RequestSetCollider requestSetCollider = this.GameObject.getComponent<via.physics.RequestSetCollider>();
            if (requestSetCollider != null) {
                requestSetCollider.Enabled = savedata.RequestSetColliderEnable;
            }
            via.physics.Colliders colliders = this.GameObject.getComponent<via.physics.Colliders>();
            if (colliders != null) {
                // The component-level enable is applied first, then each collider is set one by
                // one.
                colliders.Enabled = savedata.CollidersEnable;
                int index = 0;
                // Entries beyond the current collider count are skipped, so a save from an object
                // with more colliders loads without an index error.
                while (index < savedata.CollidersEnableList.Count) {
                    // Example: a save with 5 entries applied to 3 colliders sets colliders 0 to 2
                    // and skips entries 3 and 4. A save with 2 entries leaves colliders 2 and
                    // later unchanged.
                    if (index < colliders.getCollidersCount()) {
                        via.physics.Collider collider = colliders.getCollider((uint) index);
                        if (collider != null) {
                            collider.Enabled = savedata.CollidersEnableList[index];
                        }
                    }
                    index++;
                }
            }
            // Health is set before restart, and the saved think state is applied after it, since
            // restart resets the think.
            this.setHealth(savedata.Health, savedata.MaxHealth);
            // restart also restarts the animation and motion controllers and the command action,
            // so any in-progress action is reset on load.
            this.restart();
            if (this.Think != null) {
                // Only the common state is restored; the ThinkState name written by saveData is
                // not read back here.
                this.Think.thinkState.setState(savedata.CommonnThinkState);
            }
            return;
        }

        public virtual app.EnemyStatus.EnemySaveDataClass makeSaveInstance()
        {
            // Overrides can return a derived save class so that overridden saveData and loadData
            // have room for extra fields.
            return new app.EnemyStatus.EnemySaveDataClass();
        }

        public virtual void saveStampData(app.EnemyStatus.EnemyStampSaveDataClass savedata)
        {
            // Passed by ref, so saveStamps can replace the StampData reference inside the save
            // object, not only fill it.
            this.saveStamps(ref savedata.StampData);
            return;
        }

        public virtual void loadStampData(app.EnemyStatus.EnemyStampSaveDataClass savedata)
        {
            this.setStamps(savedata.StampData);
            return;
        }

        public virtual app.EnemyStatus.EnemyStampSaveDataClass makeStampSaveInstance()
        {
            return new app.EnemyStatus.EnemyStampSaveDataClass();
        }

        protected override void doAwake()
        {
            // The base class awakens first, then this class caches components from the same
            // GameObject.
            base.doAwake();
            this.CommandAction = this.GameObject.getComponent<CommandActionController>();
            // Any of these lookups can come back null; only some later uses check for that.
            this.Think = this.GameObject.getComponent<app.AI.ThinkBase>();
            this.CharacterStatus = Util.getCharacterStatus<ICharacterStatus>(this.GameObject);
            this.VisionSensor = this.GameObject.getComponent<app.AI.AIVisionSensor>();
            this.BasicAnimController = this.GameObject.getComponent<BasicAnimationController>();
            this.MotManager = this.GameObject.getComponent<MotionManager>();
            this.enemyActionController = this.GameObject.getComponent<EnemyActionController>();
            this.progressiveHandle = 0;
            return;
        }

        protected virtual void onAppear(app.AI.AIThinkAppearSet appearSet)
        {
            // The default ignores the appear set; both setThinkAppear overloads call this hook
            // last, after the think has been restarted.
            return;
        }

        /// <summary>
        /// Throws NullReferenceException if appearSet is not an AIThinkAppearSet of EnumType.
        /// </summary>
        protected EnumType getAppearType<EnumType>(app.AI.AIThinkAppearSet appearSet)
        {
            // The as-cast yields null instead of throwing, so the failure surfaces on the property
            // read.
            app.AI.AIThinkAppearSet<EnumType> typedSet = (appearSet as app.AI.AIThinkAppearSet<EnumType>);
            return typedSet.AppearType;
        }

        protected virtual string getThinkStateName()
        {
            // saveData stores whatever this returns as ThinkState, so overrides decide what name
            // is saved.
            return string.Empty;
        }

        /// <summary>
        /// Carries only an integer Type; queued items are passed through unchanged and their
        /// meaning is left to whoever calls receiveOrder.
        /// </summary>
        public class EnemyOrderWork
        {
            public int Type;

            public EnemyOrderWork()
            {
                return;
            }
        }
    }
}
