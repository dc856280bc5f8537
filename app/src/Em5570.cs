/*
 * Controls an enemy that moves without gravity and can ride another enemy: when spawned under a
 * parent tagged Enemy it stays attached, its local x and z are zeroed in update, and its local
 * height is forced to 0.8 in late update. Damage requests play the damage action and, for fire
 * damage, keep one fire effect alive while hits keep arriving, ending it when the fire timer
 * completes. Recovery, suspend and setSpawnInfo share one lock while touching the think
 * component's navigation, updater and target. Condition evaluators read attack-hit and battle
 * flags from the status interface fetched during setup.
 */
using via;
using via.navigation;
using via.behaviortree;
using via.effect;
using via.gui;
using via.motion;
using via.render;
using via.timeline;

namespace app
{
    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em5570/")]
    public class Em5570ActionController: app.EnemyActionController
    {
		#region Events		
        #endregion

        #region Fields
        private Em5570Order MyOrder;
        private Em5570Think MyThink;
        private app.Collision.HitController MyHitController;
        private IEm5570Status MyStatus;
        private CreatedEffectContainer FireEffect;
        /// <summary>
        /// Restarted for FireHitTime seconds by each fire hit; when it completes, doUpdate finishes
        /// FireEffect.
        /// </summary>
        private TinyTimer FireHitTimer = new TinyTimer();
        private float FireHitTime = 1f;
        /// <summary>
        /// Started by setAttackHitTimer for AttackCheckInterval seconds and advanced in doUpdate;
        /// IsAttackHit is true while it is set and moving.
        /// </summary>
        private TinyTimer AttackTimer = new TinyTimer();
        private float AttackCheckInterval = 1f;
        private object LockObject = new object();
        #endregion

        #region Properties
        public bool IsAttack
        {
    	    get { return MyCommandActionContainer.isActive(2); }
        }

        public bool IsAttackHit
        {
    	    get { return AttackTimer.isSet && AttackTimer.isMove; }
        }

        public bool IsIdle
        {
    	    get { return MyCommandActionContainer.isActive(0); }
        }

        public bool IsMove
        {
    	    get { return MyCommandActionContainer.isActive(1); }
        }

        public override bool isForbidDamageReaction
        {
    	    get { return false; }
        }
        #endregion

        #region Methods
        public override bool finishDead(bool needChangeDeadbody = true, bool needOccludedCheck = true)
        {
            // The think updater is stopped before the base finishes the death.
            MyThink.stopUpdater();
            return base.finishDead(needChangeDeadbody, needOccludedCheck);
        }

        public override void giveDamage(app.Collision.HitController.DamageInfo damageInfo, System.Collections.Generic.Dictionary<app.Collision.PartsType, float> stunPartsByDamage)
        {
            base.giveDamage(damageInfo, stunPartsByDamage);
            // The damage position is copied to the think component after the base has processed
            // the damage.
            MyThink.damagePosition = damageInfo.DamagePosition;
        }

        public override void recoveryAll()
        {
            base.recoveryAll();
            // Under the lock this clears the fire timer, resets the follow bug and drops the
            // target.
            lock (LockObject)
            {
                FireHitTimer.clear();
                MyThink.resetFollowBug();
                MyThink.setTarget(null, EnemyThinkBase.ReasonType.Outer);
            }
        }

        public void setAttackHitTimer()
        {
            AttackTimer.set(AttackCheckInterval, false, TinyTimer.Mode.Up);
        }

        public override void setSpawnInfo(EnemySpawnInfo info, EnemySpawnInfoOptionBase option)
        {
            base.setSpawnInfo(info, option);
            lock (LockObject)
            {
                via.Transform spawnParent = info.GameObject.Transform.Parent;
                // Only a spawn parent tagged Enemy is adopted, and movement adjustment is then
                // turned off; any other parent leaves the transform unchanged.
                if (spawnParent != null && spawnParent.GameObject.Tag == "Enemy")
                {
                    GameObject.Transform.Parent = spawnParent;
                    movementController.IsAdjust = false;
                }
            }
        }

        public override bool suspend(EnemySpawnInfoOptionBase option)
        {
            // Both kinds of navigation and the think updater are stopped under the lock before the
            // base suspend runs.
            lock (LockObject)
            {
                MyThink.navigation.stop();
                MyThink.volumeSpaceNavigation.stop();
                MyThink.stopUpdater();
            }
            return base.suspend(option);
        }

        protected override void setOperationFromGenerator(EnemyGenerator.Operation operation)
        {
            // Same handling as other enemies: only Dead is acted on, with health set to zero
            // before the dead action is requested.
            if (operation != EnemyGenerator.Operation.Dead)
            {
                return;
            }
            enemyDamageController.setHealth(0f, -1f);
            requestDeadAction();
        }

        protected override void doAwake()
        {
            base.doAwake();
            MyCommandActionContainer.add<app.Em5570.Action.Dead>();
            MyCommandActionContainer.add<app.Em5570.Action.Damage>();
            MyCommandActionContainer.add<app.Em5570.Action.Appear>();
            MyCommandActionContainer.add<app.Em5570.Action.Attack>();
            MyCommandActionContainer.add<app.Em5570.Action.Move>();
            MyCommandActionContainer.add<app.Em5570.Action.Idle>();
            // Gravity is disabled for every instance, whether riding or not.
            movementController.IsUseGravity = false;
            MyOrder = Util.getCharacterOrder<Em5570Order>(GameObject);
            MyThink = GameObject.getComponent<Em5570Think>();
            MyHitController = GameObject.getComponent<app.Collision.HitController>();
            MyStatus = Util.getInterface<IEm5570Status>(GameObject);
        }

        protected override void doStart()
        {
            base.doStart();
        }

        protected override void doUpdate()
        {
            base.doUpdate();
            // Ends the fire effect once the timer reports completion, if an effect exists.
            if (FireHitTimer.checkUpdate(false) && FireEffect != null)
            {
                FireEffect.finishAll();
            }
            if (isRidingEnemy())
            {
                // Keeps the rider centred on its parent: x and z are zeroed and y is kept, and
                // doLateUpdate then sets y. Example: local (1.2, 0.3, -0.5) becomes (0, 0.3, 0)
                // here and (0, 0.8, 0) after late update.
                GameObject.Transform.LocalPosition = new via.vec3(0f, GameObject.Transform.LocalPosition.y, 0f);
            }
            AttackTimer.update();
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();
            if (isRidingEnemy())
            {
                via.vec3 localPosition = GameObject.Transform.LocalPosition;
                GameObject.Transform.LocalPosition = new via.vec3(localPosition.x, 0.8f, localPosition.z);
            }
        }

        protected override void requestDamageAction(EnemyActionController.ResistResultSet resultSet)
        {
            base.requestDamageAction(resultSet);
            ActionCode damageAction = new ActionCode(3);
            myCommandActionController.requestCommandAction(damageAction);
            // Damage without the fire attribute stops after requesting the damage action.
            if (damageAttribute != EnemyActionController.DamageAttribute.Fire)
            {
                return;
            }
            // A new fire effect, taken from the Em5520Effect ids, is requested only when the timer
            // is not running; the old effect is killed only if it has finished emitting.
            if (!FireHitTimer.isMove)
            {
                if (FireEffect != null && FireEffect.isFinishedEmitting)
                {
                    FireEffect.killAll();
                }
                EffectID fireEffectId = Em5520Effect.IDHolder.getID(Em5520Effect.IDAlias.Fire);
                FireEffect = objectEffectManager.requestEffect(fireEffectId);
            }
            // Every fire hit restarts the timer, so hits closer together than FireHitTime share
            // one effect.
            FireHitTimer.set(FireHitTime, false, TinyTimer.Mode.Up);
        }

        protected override void requestDeadAction()
        {
            base.requestDeadAction();
            MyThink.navigation.stop();
            MyThink.volumeSpaceNavigation.stop();
            // The fire effect is finished on death; navigation was stopped just before, and the
            // battle is ended after.
            if (FireEffect != null)
            {
                FireEffect.finishAll();
            }
            sendBattleEnded();
        }

        private bool isRidingEnemy()
        {
            via.Transform parent = GameObject.Transform.Parent;
            return parent != null && parent.GameObject.Tag == "Enemy";
        }
        #endregion
    }

    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em5570/")]
    public class Em5570DamageController: app.EnemyDamageController
    {
        protected override void doAwake()
        {
            base.doAwake();
        }
    }
}

namespace app.Em5570.Evaluator
{
    public class IsAttackHitEnable: app.Em5570.Evaluator.Em5570ConditionBase
    {
        protected override bool condition()
        {
            // Delegates to the status interface's IsAttackHit.
            return MyStatus.IsAttackHit;
        }
    }
    public class IsBattleEnable: app.Em5570.Evaluator.Em5570ConditionBase
    {
        protected override bool condition()
        {
            // Delegates to the status interface's IsBattle.
            return MyStatus.IsBattle;
        }
    }
    public abstract class Em5570ConditionBase: app.Enemy.Evaluator.EnemyConditionBase
    {
        protected IEm5570Status MyStatus;

        public override void setup()
        {
            base.setup();
            // The status is looked up here, so condition() relies on setup having run first.
            MyStatus = Util.getCharacterStatus<IEm5570Status>(Context.GameObject);
        }
    }
}
