/*
 * Ties this enemy's life to ten spawned bug effects. The think component creates them in doStart,
 * deleteBug removes one and tells the hit controller to skip its id, and once none remain every
 * update sets health to zero. The order, status, action and think components look each other up in
 * doAwake, so their cross-references can be used only after that. Goals take the player as target,
 * move from UnDiscovery to Discovery when a target exists, and attack when the status reports the
 * target in range; the Dead goal is chosen when health or a forced-dead order says so.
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
    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em5552/")]
    public class Em5552ActionController: app.EnemyActionController
    {
		/// <summary>
		/// Read by Em5552Status.IsIdleFromDerived; it reports whether command action 0 in the
		/// container is currently active.
		/// </summary>
		public bool IsIdle
		{
		    get { return MyCommandActionContainer.isActive(0); }
		}

		/// <summary>
		/// Collects the resist parts from multi-resist results and from single damage requests; it
		/// starts empty, and onMultiResist recreates it if it was set to null.
		/// </summary>
		public System.Collections.Generic.List<app.EnemyResistParameter.EnemyResistParts> damagePartsList
		{
		    get;set;
		} = new System.Collections.Generic.List<app.EnemyResistParameter.EnemyResistParts>();

		/// <summary>
		/// Always false, so this controller never forbids damage reactions.
		/// </summary>
		public override bool isForbidDamageReaction
		{
		    get { return false; }
		}
        
		public override void recoveryAll()
		{
		    base.recoveryAll();
		}

		protected override void setOperationFromGenerator(EnemyGenerator.Operation operation)
		{
		    // Only the generator's Dead operation is handled and every other operation is ignored.
		    // For Dead, health is set to zero first and then requestDeadAction runs, which also
		    // ends the battle and bumps the telemetry counter.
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
		    // Registers the command actions that IsIdle and the ActionCode requests in this class
		    // refer to by number.
		    MyCommandActionContainer.add<app.Em5552.Action.Dead>();
		    MyCommandActionContainer.add<app.Em5552.Action.Damage>();
		    MyCommandActionContainer.add<app.Em5552.Action.Attack>();
		    MyCommandActionContainer.add<app.Em5552.Action.Idle>();
		}

		protected override void doStart()
		{
		    base.doStart();
		    // Sends a sound event on start; doOnDestroy and Em5552Order.onActivate both send one
		    // other, shared event id.
		    wwiseContainerApp.trigger(1428153089u);
		    // Without a world blackboard singleton the enemy is simply not added to its enemy
		    // list.
		    if (SingletonBehavior<app.AI.AIWorldBlackBoard>.Instance != null)
		    {
		        SingletonBehavior<app.AI.AIWorldBlackBoard>.Instance.addToEnemyList(GameObject);
		    }
		}

		protected override void doOnDestroy()
		{
		    base.doOnDestroy();
		    wwiseContainerApp.trigger(4231811809u);
		}

		protected override bool onMultiResist(app.Collision.HitController.DamageInfo damageInfo, EnemyResistController.MultiResistResultSet multiResistResultSet)
		{
		    // The base result is returned unchanged; this override only records parts.
		    bool result = base.onMultiResist(damageInfo, multiResistResultSet);
		    if (damagePartsList == null)
		    {
		        damagePartsList = new System.Collections.Generic.List<EnemyResistParameter.EnemyResistParts>();
		    }

		    // Only these four resist buckets are read, and other resist types in the result
		    // dictionary are ignored.
		    EnemyResistParameter.EnemyResistType[] resistTypes =
		    {
		        EnemyResistParameter.EnemyResistType.Small,
		        EnemyResistParameter.EnemyResistType.Middle,
		        EnemyResistParameter.EnemyResistType.Large,
		        EnemyResistParameter.EnemyResistType.BlownAway,
		    };
		    foreach (EnemyResistParameter.EnemyResistType resistType in resistTypes)
		    {
		        if (!multiResistResultSet.dict.ContainsKey(resistType))
		        {
		            continue;
		        }
		        // Parts already in damagePartsList are filtered out before appending. Example: if
		        // the list holds A and the Small bucket holds A and B, only B is added.
		        damagePartsList.AddRange(multiResistResultSet.dict[resistType].FindAll(parts => !damagePartsList.Contains(parts)));
		    }
		    return result;
		}

		protected override void requestDamageAction(EnemyActionController.ResistResultSet resultSet)
		{
		    base.requestDamageAction(resultSet);
		    // A single damage result appends its resistParts directly, without the Contains filter
		    // used in onMultiResist, and then requests the damage command action.
		    damagePartsList.Add(resultSet.resistParts);
		    ActionCode damageAction = new ActionCode(2);
		    myCommandActionController.requestCommandAction(damageAction);
		}

		protected override void requestDeadAction()
		{
		    base.requestDeadAction();
		    // The battle is ended on every dead request, including the one from
		    // setOperationFromGenerator; the telemetry counter is incremented only when a
		    // Telemetry singleton exists.
		    sendBattleEnded();
		    if (SingletonBehavior<Telemetry>.Instance != null)
		    {
		        SingletonBehavior<Telemetry>.Instance.addCountOthers(Telemetry.OtherCountType.CountOfBrokenInsectDoors);
		    }
		}
    }

    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em5552/")]
    public class Em5552DamageController: app.EnemyDamageController
    {
    }

    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em5552/")]
    public class Em5552Order: app.EnemyOrder, app.IEm5552Order, app.IEnemyOrder, 
        app.ICharacterOrder
    {
        /// <summary>
        /// These components are cached in doAwake. requestThinkOrder and setThinkState use them
        /// without null checks, so doAwake must already have run.
        /// </summary>
        private Em5552ActionController MyAction;
        private Em5552Think MyThink;
        private IEm5552Status MyStatus;
        private app.Em5552.Em5552ThinkOrderSet MyOrderSet;

        #region Methods
        protected override void doAwake()
        {
            base.doAwake();
            MyAction = GameObject.getComponent<Em5552ActionController>();
            MyThink = GameObject.getComponent<Em5552Think>();
            MyStatus = Util.getCharacterStatus<IEm5552Status>(GameObject);
        }

        public override app.AI.AIThinkOrderSetBase.Handle requestThinkOrder(app.AI.AIThinkOrderSet orderSet)
        {
            // The whole call holds the shared EnemyOrder lock. A Dead order forces death in two
            // ways: IsForceDead makes Em5552Status.IsDead true at once, and health is set to zero.
            // Other Em5552 order sets are only stored, and sets of any other type skip both steps
            // but still reach the base.
            lock (EnemyOrder.LockObj)
            {
                app.Em5552.Em5552ThinkOrderSet em5552OrderSet = orderSet as app.Em5552.Em5552ThinkOrderSet;
                if (em5552OrderSet != null)
                {
                    if (em5552OrderSet.ThinkOrder == app.Em5552.ThinkOrder.Dead)
                    {
                        MyStatus.IsForceDead = true;
                        MyThink.myDamageController.setHealth(0f, -1f);
                    }
                    MyOrderSet = em5552OrderSet;
                }
                return base.requestThinkOrder(orderSet);
            }
        }

        public override void setThinkState(app.AI.AIThinkStateSet stateSet)
        {
            lock (EnemyOrder.LockObj)
            {
                base.setThinkState(stateSet);
                // The action controller receives the new state set inside the same lock, after the
                // base has applied it.
                MyAction.onSetThinkStateSet(stateSet);
            }
        }

        public override void onActivate(bool isUpdate, bool isDraw)
        {
            base.onActivate(isUpdate, isDraw);
            // When update and draw are both switched off, the same sound event as doOnDestroy is
            // sent; the null check keeps this from running if doAwake has not cached MyAction.
            if (!isUpdate && !isDraw && MyAction != null)
            {
                MyAction.wwiseContainerApp.trigger(4231811809u);
            }
        }

        protected override void onAppear(app.AI.AIThinkAppearSet appearSet)
        {
            base.onAppear(appearSet);
            this.getAppearType<Em5552Order.Appear.Type>(appearSet);
        }
        #endregion

        [System.Serializable]
        public class Appear
        {
            /// <summary>
            /// Idle is the only appear type, and Em5552ThinkAppearSet is parameterised by this
            /// enum.
            /// </summary>
            public enum Type : int
            {
                Idle = 0,
            }
        }
    }

    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em5552/")]
    public class Em5552Status: app.EnemyStatus, app.IEm5552Status, app.IEnemyStatus, 
        app.ICharacterStatus
    {
        private Em5552ActionController MyAction;
        private Em5552Think MyThink;
        private Em5552DamageController MyDamage;

        #region Properties
        protected override bool IsIdleFromDerived
        {
    	    // The idle state comes entirely from the action controller's IsIdle.
    	    get { return MyAction.IsIdle; }
        }

        public override bool IsAttack
        {
    	    // Always false for this enemy.
    	    get { return false; }
        }

        /// <summary>
        /// True only when a target exists, passes the 180-degree front check, the joint named _00
        /// is found, and the squared XZ distance from that joint to the target is below AttackRange
        /// squared. Comparing squares avoids a square root: with AttackRange 4 the limit is 16, so
        /// a target 3 units away (9) qualifies and one 5 away (25) does not. A missing joint gives
        /// false.
        /// </summary>
        public bool IsAttackable
        {
    	    get
    	    {
    	        if (MyThink.Target != null && MathEx.isFrontDeg(GameObject.Transform, MyThink.Target.Transform.Position, 180f))
    	        {
    	            via.Joint rootJoint = GameObject.Transform.getJointByName("_00");
    	            if (rootJoint != null)
    	            {
    	                float distanceSq = MathEx.distanceXZSq(rootJoint.Position, MyThink.Target.Transform.Position);
    	                // If no Em5552 battle directive is set, CurrentDirective returns a newly
    	                // constructed one, and AttackRange is read from that.
    	                Em5552Directive directive = MyThink.CurrentDirective;
    	                if (distanceSq < MathEx.sq(directive.MyCommonParam.AttackRange))
    	                {
    	                    return true;
    	                }
    	            }
    	        }
    	        return false;
    	    }
        }

        public bool IsBattle
        {
    	    get { return MyThink.isBattle; }
        }

        public override bool IsDead
        {
    	    // Dead when the damage controller reports death or when a Dead think order has set
    	    // IsForceDead.
    	    get { return MyDamage.isDead || IsForceDead; }
        }

        public bool IsForceDead
        {
    	    get;set;
        }
        #endregion

        protected override void doAwake()
        {
            base.doAwake();
            MyAction = GameObject.getComponent<Em5552ActionController>();
            MyThink = GameObject.getComponent<Em5552Think>();
            MyDamage = GameObject.getComponent<Em5552DamageController>();
        }
    }

    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em5552/")]
    public class Em5552StrikeController: app.EnemyStrikeController
    {
        /// <summary>
        /// The base is still called, but its answer is discarded, so grappling is always reported
        /// as forbidden.
        /// </summary>
        protected override bool isForbitToGrapple()
        {
            base.isForbitToGrapple();
            return true;
        }
    }

    [via.attribute.MenuCategoryAttribute(@"Behavior/Enemy/Em5552/")]
    public class Em5552Think: app.EnemyThinkBase
    {
		#region Events		
        #endregion

        #region Fields
        /// <summary>
        /// Must equal the length of BugEffectIdArray, because setupFollowInfo indexes that array
        /// from 0 to EffectNum - 1.
        /// </summary>
        private const int EffectNum = 10;

        private static readonly Em5552Effect.IDAlias[] BugEffectIdArray = new Em5552Effect.IDAlias[]
        {
            Em5552Effect.IDAlias.BugWait_00, Em5552Effect.IDAlias.BugWait_01, Em5552Effect.IDAlias.BugWait_02,
            Em5552Effect.IDAlias.BugWait_03, Em5552Effect.IDAlias.BugWait_04, Em5552Effect.IDAlias.BugWait_05,
            Em5552Effect.IDAlias.BugWait_06, Em5552Effect.IDAlias.BugWait_07, Em5552Effect.IDAlias.BugWait_08,
            Em5552Effect.IDAlias.BugWait_09,
        };

        private ObjectEffectManager MyEffectManager;
        private DamageController MyDamageController;
        private app.Collision.HitController MyHitCollider;
        private Em5552ActionController MyAction;
        private IEm5552Status MyStatus;
        private Em5540Attackers Em5540Attackers;
        /// <summary>
        /// Null until setupFollowInfo runs in doStart. doUpdate treats null as not yet set up and
        /// an empty list as every bug deleted; UseEffectDic maps the same indices to the created
        /// effect containers.
        /// </summary>
        private System.Collections.Generic.List<int> UseEffectIdList;
        private System.Collections.Generic.Dictionary<int, CreatedEffectContainer> UseEffectDic = new System.Collections.Generic.Dictionary<int, CreatedEffectContainer>();
        #endregion

        #region Properties
        public Em5552Directive CurrentDirective
    	{
    	    get
    	    {
    	        Em5552Directive directive = battleDirectiveBase as Em5552Directive;
    	        if (directive == null)
    	        {
    	            directive = new Em5552Directive();
    	        }
    	        return directive;
    	    }
    	}

        public bool isBattle
    	{
    	    get;set;
    	}

        /// <summary>
        /// Retried on access: if doStart found no blackboard, the first later access made while one
        /// exists caches it. The result can still be null.
        /// </summary>
        public Em5540Attackers em5540Attackers
    	{
    	    get
    	    {
    	        if (this.Em5540Attackers == null && SingletonBehavior<app.AI.AIWorldBlackBoard>.Instance != null)
    	        {
    	            this.Em5540Attackers = SingletonBehavior<app.AI.AIWorldBlackBoard>.Instance.bugEnemyCommonBoard.em5540Attackers;
    	        }
    	        return this.Em5540Attackers;
    	    }
    	}

        public app.DamageController myDamageController
    	{
    	    get { return MyDamageController; }
    	}

        public app.ObjectEffectManager myEffect
    	{
    	    get { return MyEffectManager; }
    	}

        public System.Collections.Generic.List<int> useEffectIdList
    	{
    	    get { return UseEffectIdList; }
    	}
        #endregion

        #region Methods
        /// <summary>
        /// The id is used as the index that setupFollowInfo assigned (0 to 9). If the bug's effect
        /// is still tracked it is finished and forgotten; the index is then removed from the live
        /// list and the hit controller is asked to skip that id. An unknown id leaves both
        /// collections unchanged but still adds the skip request. Deleting the last of the ten
        /// empties the list, which doUpdate turns into zero health.
        /// </summary>
        public void deleteBug(uint id)
        {
            int effectId = (int)id;
            if (UseEffectDic.ContainsKey(effectId))
            {
                UseEffectDic[effectId].finishAll();
                UseEffectDic.Remove(effectId);
            }
            useEffectIdList.Remove(effectId);
            MyHitCollider.addRequestSkipId(effectId);
        }

        protected override void doAwake()
        {
            base.doAwake();
            MyEffectManager = GameObject.getComponent<ObjectEffectManager>();
            MyHitCollider = GameObject.getComponent<app.Collision.HitController>();
            MyDamageController = GameObject.getComponent<DamageController>();
            MyAction = GameObject.getComponent<Em5552ActionController>();
            MyStatus = Util.getInterface<IEm5552Status>(GameObject);
            // Reset to null so that the guard in setupFollowInfo lets it build the list once in
            // doStart.
            UseEffectIdList = null;
        }

        protected override void doStart()
        {
            base.doStart();
            setupFollowInfo();
            if (SingletonBehavior<app.AI.AIWorldBlackBoard>.Instance != null)
            {
                this.Em5540Attackers = SingletonBehavior<app.AI.AIWorldBlackBoard>.Instance.bugEnemyCommonBoard.em5540Attackers;
            }
        }

        protected override void doUpdate()
        {
            base.doUpdate();
            // A list that exists but is empty means every bug was deleted, so health is set to
            // zero again on every update; a null list, before doStart, skips this.
            if (useEffectIdList != null && useEffectIdList.Count == 0)
            {
                myDamageController.setHealth(0f, -1f);
            }
            // Activation changes only while the enemy is alive and has a target. If it is occluded
            // or the target is behind it, setActive is called with a false third argument and the
            // update returns early; otherwise the two-argument setActive is used.
            if (!MyStatus.IsDead && Target != null)
            {
                bool isTargetBehind = MathEx.isBackDeg(GameObject.Transform, Target.Transform.Position, 180f);
                if (MyAction.isOccluded || isTargetBehind)
                {
                    Util.setActive(GameObject, true, false);
                    return;
                }
                Util.setActive(GameObject, true);
            }
        }

        protected override void setupGoals()
        {
            // UnDiscovery is the only basic goal, and Dead and Discovery are interrupt goals; both
            // kinds use FirstScore arbitration, and Dead is registered before Discovery.
            base.setupGoals();
            GoalUpdater.setup(this, null);
            GoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            GoalUpdater.addBasicGoal(new app.Em5552.Goal.UnDiscovery());
            GoalUpdater.interruptGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            GoalUpdater.addInterruptGoal(new app.Em5552.Goal.Dead());
            GoalUpdater.addInterruptGoal(new app.Em5552.Goal.Discovery());
        }

        protected override void updateTarget()
        {
            // The player becomes the target only when none is set; this method never clears a
            // target.
            if (Target == null && SingletonBehavior<ObjectManager>.Instance != null)
            {
                via.GameObject player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
                setTarget(player, EnemyThinkBase.ReasonType.Outer);
            }
        }

        private void setupFollowInfo()
        {
            // Runs only once because of the null guard. For each index 0 to 9 it requests the
            // matching BugWait effect and stores the index in both the list and the dictionary, so
            // deleteBug can use one id for both. A second call returns at once, so
            // UseEffectDic.Add never receives a duplicate key from here.
            if (UseEffectIdList != null)
            {
                return;
            }
            UseEffectIdList = new System.Collections.Generic.List<int>();
            for (int index = 0; index < EffectNum; index++)
            {
                EffectID effectId = Em5552Effect.IDHolder.getID(BugEffectIdArray[index]);
                CreatedEffectContainer container = myEffect.requestEffect(effectId);
                UseEffectIdList.Add(index);
                UseEffectDic.Add(index, container);
            }
        }
        #endregion
    }

    public class Em5552WwiseMonitoredValue: app.EnemyWwiseMonitoredValue
    {
    }
}

namespace app.Em5552
{
    namespace Evaluator
    {
        public abstract class Em5552ConditionBase: app.Enemy.Evaluator.EnemyConditionBase
        {
        }
    }

    namespace Goal
    {
        public class Attack: Base
        {
            #region Methods
            public override bool precondition()
            {
                // Defers to the status check for range and front.
                return MyStatus.IsAttackable;
            }

            protected override void activateOwn()
            {
                base.activateOwn();
                // Pushes one action subgoal that requests action code 1, and this goal reports
                // success when that action succeeds. processOwn returns false, so the goal never
                // ends on its own.
                app.AI.CommonGoal.Action attackAction = new app.AI.CommonGoal.Action();
                attackAction.ActionCode = new ActionCode(1);
                attackAction.SuccessHandler += () => sendSuccessEvent();
                SubGoalUpdater.addBasicGoal(attackAction);
            }

            protected override bool processOwn()
            {
                return false;
            }
            #endregion
        }

        public abstract class Base: app.AI.AIGoal<app.Em5552Think>
        {
            protected via.GameObject Target;
            protected IEm5552Status MyStatus;

            #region Methods
            /// <summary>
            /// MyStatus is fetched from the context's GameObject here, so preconditions that read
            /// it rely on doSetup having run.
            /// </summary>
            protected override void doSetup()
            {
                base.doSetup();
                MyStatus = Util.getCharacterStatus<IEm5552Status>(Context.GameObject);
            }

            protected override void activateOwn()
            {
                base.activateOwn();
            }

            protected bool hasTarget()
            {
                return Context.Target != null;
            }

            protected bool isChangeTarget()
            {
                return Target != Context.Target;
            }
            #endregion
        }

        public class Dead: Base
        {
            #region Methods
            public override bool precondition()
            {
                // Follows Em5552Status.IsDead, which includes forced death from a Dead order.
                return MyStatus.IsDead;
            }

            protected override void activateOwn()
            {
                base.activateOwn();
                // The dead action subgoal has no handlers, and processOwn returns false, so this
                // goal stays active while the action runs.
                app.AI.CommonGoal.Action deadAction = new app.AI.CommonGoal.Action() { ActionCode = new ActionCode(3) };
                SubGoalUpdater.addBasicGoal(deadAction);
            }

            protected override bool processOwn()
            {
                return false;
            }
            #endregion
        }

        public class Discovery: Base
        {
            #region Methods
            public override bool precondition()
            {
                // Discovery becomes eligible as soon as the think component has a target.
                return hasTarget();
            }

            protected override void activateOwn()
            {
                base.activateOwn();
                // The AITarget keeps the target object present at activation, and the attack
                // subgoal is additionally gated by a 180-degree front evaluator on it.
                app.AI.AITarget aiTarget = new app.AI.AITarget() { TargetObj = Context.Target };
                Attack attackGoal = new Attack();
                attackGoal.evaluation.addEvaluator(new app.AI.CommonEvaluator.Front(aiTarget, 180f));
                SubGoalUpdater.addBasicGoal(attackGoal);
            }

            protected override bool processOwn()
            {
                // Losing the target reports failure and ends processing.
                if (!hasTarget())
                {
                    sendFailEvent();
                    return true;
                }
                return false;
            }
            #endregion
        }

        public class UnDiscovery: Base
        {
            #region Methods
            protected override void activateOwn()
            {
                base.activateOwn();
                // Only sets the subgoal selection mode and adds no subgoals, so this goal just
                // waits.
                SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            }

            protected override bool processOwn()
            {
                // Reports success once a target appears, which is the same condition as the
                // Discovery precondition.
                if (hasTarget())
                {
                    sendSuccessEvent();
                    return true;
                }
                return false;
            }
            #endregion
        }
    }

    public class Em5552ThinkAppearSet: app.AI.AIThinkAppearSet<Em5552Order.Appear.Type>
    {
    }

    public class Em5552ThinkOrderSet: app.AI.AIThinkOrderSet<app.Em5552.ThinkOrder>
    {
        public Em5552ThinkOrderSet()
        {
        }

        /// <summary>
        /// Creates an order set that already carries the given order, for example a Dead order that
        /// triggers forced death in Em5552Order.requestThinkOrder.
        /// </summary>
        public Em5552ThinkOrderSet(app.Em5552.ThinkOrder order)
        {
            this.ThinkOrder = order;
        }
    }

    public class Em5552ThinkStateSet: app.AI.AIThinkStateSet<app.Em5552.ThinkState>
    {
    }
}
