/*
 * Runs the action side of one enemy type: on awake it registers the Dead, Damage, Attack and Idle
 * command actions, and IsIdle and IsAttack report which one is active. Each hit first passes
 * through giveDamage, which keeps the hit position, and then through the resist handlers, which
 * gather the struck parts into damagePartsList and request the Damage action. A Fire hit also
 * spawns an effect at the kept position, and isEndEffect reports whether that effect has finished.
 * Death, whether from damage or from a generator Dead operation, ends the battle and adds to the
 * statistics, and knife kills also count toward an achievement.
 */
using app.Em5540;
using app.Em5540.Action;
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.attribute;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em5540/")]
    public class Em5540ActionController : EnemyActionController
    {
        public static readonly string AttackColliderAttachJointName = "_05";

        /// <summary>
        /// Holds the zero vector until the first hit; each giveDamage overwrites it, so a fire
        /// effect always uses the latest hit position.
        /// </summary>
        private vec3 DamagePos;

        /// <summary>
        /// Only the latest fire effect is held, because each Fire hit replaces this handle, so
        /// isEndEffect tracks that one effect alone.
        /// </summary>
        private CreatedEffectContainer FireEffect;

        /// <summary>
        /// The container is keyed by action ID (Em5540.Action.ActionNo): 0 Idle, 1 Attack, 2 Damage, 3 Dead.
        /// </summary>
        public bool IsIdle
        {
            get
            {
                return MyCommandActionContainer.isActive(0);
            }
        }

        public bool IsAttack
        {
            get
            {
                return MyCommandActionContainer.isActive(1);
            }
        }

        /// <summary>
        /// Starts as an empty list, but the public setter can replace it, and onMultiResist
        /// rebuilds it when it has been set to null.
        /// </summary>
        public List<EnemyResistParameter.EnemyResistParts> damagePartsList { get; set; } = new List<EnemyResistParameter.EnemyResistParts>();

        /// <summary>
        /// Always false here, so this enemy never blocks damage reactions through this property.
        /// </summary>
        public override bool isForbidDamageReaction
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// No effect ever started counts as finished.
        /// </summary>
        public bool isEndEffect()
        {
            return FireEffect == null || FireEffect.isFinished;
        }

        #region override function
        public override void recoveryAll()
        {
            base.recoveryAll();
        }

        protected override void setOperationFromGenerator(EnemyGenerator.Operation operation)
        {
            // Only the Dead operation is handled; every other generator operation falls through
            // and is ignored.
            switch (operation)
            {
                case EnemyGenerator.Operation.Dead:
                    //体力、もう無いよね…
                    enemyDamageController.setHealth(0f, -1f);
                    requestDeadAction();
                    break;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();

            // All four actions are registered in doAwake, so they exist before doStart or any
            // damage can request them.
            MyCommandActionContainer.add<Dead>();
            MyCommandActionContainer.add<Damage>();
            MyCommandActionContainer.add<Attack>();
            MyCommandActionContainer.add<Idle>();
        }

        protected override void doStart()
        {
            base.doStart();

            // A sound event fires on start, and doOnDestroy fires a second event when the object
            // is destroyed.
            wwiseContainerApp.trigger(1428153089u);

            // Registration is skipped when no blackboard singleton exists, so the enemy still
            // starts in scenes without one.
            if (SingletonBehavior<AI.AIWorldBlackBoard>.Instance != null)
                SingletonBehavior<AI.AIWorldBlackBoard>.Instance.addToEnemyList(base.GameObject);

            hitController.SumupDamageHandler += delegate (Collision.HitController hitcontroller, Collision.HitInfo hitInfo, bool updated)
            {
                var col = hitInfo.DamageCollidable as via.physics.Collider;
                var udata = col.UserData as Collision.ShapeUserData;
            };
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            wwiseContainerApp.trigger(4231811809u);
        }

        public override void giveDamage(Collision.HitController.DamageInfo damageInfo, Dictionary<Collision.PartsType, float> stunPartsByDamage)
        {
            // The hit position is kept so requestDamageAction can place the fire effect where the
            // hit landed.
            DamagePos = damageInfo.DamagePosition;
            base.giveDamage(damageInfo, stunPartsByDamage);
        }

        /// <summary>
        /// Collects the parts hit at every resist level into damagePartsList, skipping parts
        /// already listed; the list is created here on first use.
        /// </summary>
        protected override bool onMultiResist(Collision.HitController.DamageInfo damageInfo, EnemyResistController.MultiResistResultSet multiResistResultSet)
        {
            var initMulti = base.onMultiResist(damageInfo, multiResistResultSet);

            if (damagePartsList == null)
            {
                damagePartsList = new List<EnemyResistParameter.EnemyResistParts>();
            }
            // Each resist level is looked up separately because any level may be missing from the
            // dictionary. FindAll checks against the list as it stood before that AddRange, so a
            // part listed twice within one level is added twice.
            if (multiResistResultSet.dict.ContainsKey(EnemyResistParameter.EnemyResistType.Small))
            {
                damagePartsList.AddRange(multiResistResultSet.dict[EnemyResistParameter.EnemyResistType.Small].
                    FindAll((EnemyResistParameter.EnemyResistParts parts) =>
                    {
                        return !damagePartsList.Contains(parts);
                    }));
            }
            if (multiResistResultSet.dict.ContainsKey(EnemyResistParameter.EnemyResistType.Middle))
            {
                damagePartsList.AddRange(multiResistResultSet.dict[EnemyResistParameter.EnemyResistType.Middle].
                    FindAll((EnemyResistParameter.EnemyResistParts parts) =>
                    {
                        return !damagePartsList.Contains(parts);
                    }));
            }
            if (multiResistResultSet.dict.ContainsKey(EnemyResistParameter.EnemyResistType.Large))
            {
                damagePartsList.AddRange(multiResistResultSet.dict[EnemyResistParameter.EnemyResistType.Large].
                    FindAll((EnemyResistParameter.EnemyResistParts parts) =>
                    {
                        return !damagePartsList.Contains(parts);
                    }));
            }
            if (multiResistResultSet.dict.ContainsKey(EnemyResistParameter.EnemyResistType.BlownAway))
            {
                damagePartsList.AddRange(multiResistResultSet.dict[EnemyResistParameter.EnemyResistType.BlownAway].
                    FindAll((EnemyResistParameter.EnemyResistParts parts) =>
                    {
                        return !damagePartsList.Contains(parts);
                    }));
            }
            return initMulti;
        }

        protected override void requestDamageAction(ResistResultSet resultSet)
        {
            base.requestDamageAction(resultSet);
            // This adds without a duplicate check.
            damagePartsList.Add(resultSet.resistParts);

            // The Damage action is requested for every damage type; only the effect below depends
            // on the Fire attribute.
            ActionCode actionCode = new ActionCode(2);
            myCommandActionController.requestCommandAction(actionCode);
            // The effect is spawned only when the damage attribute is Fire, facing opposite
            // this object's Z axis.
            if (this.damageAttribute == DamageAttribute.Fire)
            {
                // The rotation comes from a basis built on the reversed Z axis with world up as Y,
                // so the effect points back out of the enemy's front.
                var composeMat = MathEx.makeMatrixZY(-base.GameObject.Transform.AxisZ, vec3.AxisY, default(via.vec3));
                var rot = MathEx.getRotation(composeMat);
                var effId = Em5540Effect.IDHolder.getID(Em5540Effect.IDAlias.Fire);

                // The new handle takes the place of the old one; the shown code does nothing else
                // with the previous effect.
                FireEffect = objectEffectManager.requestEffect(effId, DamagePos, rot, null, null);
            }
        }

        protected override void requestDeadAction()
        {
            base.requestDeadAction();
            // The battle is marked as ended before the broken insect door count is recorded.
            sendBattleEnded();
            //統計情報
            if (SingletonBehavior<Telemetry>.Instance != null)
            {
                // The count is skipped when no Telemetry singleton exists; sendBattleEnded still
                // runs in that case.
                SingletonBehavior<Telemetry>.Instance.addCountOthers(Telemetry.OtherCountType.CountOfBrokenInsectDoors);
            }
        }

        protected override void onDeadForStats(Collision.HitController.DamageInfo damageInfo)
        {
            base.onDeadForStats(damageInfo);
            // The knife achievement counts only deaths caused by knife damage.
            if (isDamageByKnife(damageInfo))
            {
                //実績
                if (SingletonBehavior<Achievement>.Instance != null)
                {
                    // Nothing is counted when no Achievement singleton exists, even for a knife
                    // kill.
                    SingletonBehavior<Achievement>.Instance.addCount(Achievement.VariablesTagID.CountOfBrokenInsectDoorsByKnife);
                }
            }
        }
        #endregion
    }
}
