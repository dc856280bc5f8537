/*
 * Connects the think system to Em8100's controllers. doAwake caches the think, action, status,
 * damage, weak, movement, motion, sound and rank components, and the overrides below forward
 * requests to them. Think on and off requests go to Em8100Think, while order requests and state
 * sets are handled under LockObj. An Em8100ThinkStateSet sets the battle mode and resets health
 * and splash rates on Battle. When a player exists it then rebuilds the arena: prop visibility and
 * collision, leftover effects, climb points, water, the active enemy zone and the enemy rank.
 * Appear events are turned into Appear.Type and handed to the action controller.
 */
using System;

using via;

using app.AI;
using app.AI.CommonEvaluator;
using app.Em8100;


namespace app
{
    /// <summary>
    /// Update order -80 runs this order earlier than components with higher order values.
    /// </summary>
    [via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em8100/")]
    [via.attribute.UpdateOrderAttribute(-80)]
    public class Em8100Order : EnemyOrder, IEm8100Order, IEnemyOrder, ICharacterOrder
    {
        /// <summary>
        /// Assigned in doAwake; nothing here writes these fields afterwards, so they hold whatever
        /// components were present at awake.
        /// </summary>
        private MotionManager MotionManager;
        private Em8100Think MyThink;
        private Em8100ActionController MyAction;
        private IEm8100Status MyStatus;
        private Em8100DamageController MyDamageController;
        private Em8100WeakController MyWeakController;
        private MovementController MyMovementController;
        private WwiseContainerApp WwiseContainer;
        private EnemyRankManager MyEnemyRankManager;

        /// <summary>
        /// The request is dropped with no effect while MyThink is null, as before doAwake; the
        /// owner is passed through unchanged.
        /// </summary>
        public override void requestThinkOff(object owner)
        {
            if (MyThink != null)
            {
                MyThink.offThinkReq(owner);
            }
        }

        /// <summary>
        /// Mirrors requestThinkOff, with the same null guard.
        /// </summary>
        public override void requestThinkOn(object owner)
        {
            if (MyThink != null)
            {
                MyThink.onThinkReq(owner);
            }
        }

        /// <summary>
        /// Exposes the cached Em8100Think as the base class's think, so it is null until doAwake
        /// has run.
        /// </summary>
        protected override AI.ThinkBase think
        {
            get { return MyThink; }
        }
        /// <summary>
        /// LockObj serialises order requests with setThinkState, which mutates the same think
        /// state.
        /// </summary>
        public override AIThinkOrderSetBase.Handle requestThinkOrder(AIThinkOrderSet orderSet)
        {
            lock (LockObj)
            {
                return base.requestThinkOrder(orderSet);
            }
        }
        public override void setThinkState(AIThinkStateSet stateSet)
        {
            lock (LockObj)
            {
                // The base state handling runs first and inside the same lock, so it and the
                // Em8100 work below happen as one step for any other caller taking LockObj.
                base.setThinkState(stateSet);

                // Sets of another type skip all the setup below, including the arena prop reset.
                var MyStateSet = stateSet as Em8100ThinkStateSet;
                if (MyStateSet != null)
                {
                    GameObject player;
                    // Only Idle and Battle change the mode; any other ThinkState passes through
                    // the switch unchanged.
                    switch (MyStateSet.ThinkState)
                    {
                        case ThinkState.Idle:
                            MyThink.BattleMode = Em8100Think.Mode.Idle;

                            break;
                        case ThinkState.Battle:
                            MyThink.BattleMode = Em8100Think.Mode.Battle;

                            {
                                // Entering Battle restores full health from the battle directive
                                // and clears weak damage and splash rates, so a restarted fight
                                // begins fresh.
                                MyDamageController.setHealth(MyThink.BattleDirective.battle.Health, MyThink.BattleDirective.battle.Health);
                                MyWeakController.clearWeakDamage();
                                MyStatus.SplashRate = 0;
                                MyStatus.SplashAllRate = 0;

                                // restart runs only after health, weak damage and both splash
                                // rates have been reset.
                                MyAction.restart();
                            }
                            break;
                    }

                    // The arena setup below runs on every state change, Idle included, whenever a
                    // player exists.
                    player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
                    // Without a player none of the arena setup runs, including battleStart and the
                    // rank refresh.
                    if (player != null)
                    {
                        // Both movement flags are switched on at each setup.
                        MyMovementController.IsAdjust = true;
                        MyMovementController.IsUseGravity = true;

                        // EMAppear and EMPush are recomputed from the current player each time.
                        MyAction.EMAppear = MyAction.getNearEMAppear(player);
                        MyAction.EMPush = MyAction.getNearEMPush(player);

                        // Clearing first keeps the list at exactly five entries, one per named
                        // prop, however many state changes occur; a prop that is not found still
                        // takes its slot.
                        MyAction.EMHideLast.Clear();
                        // findObject may return null for a missing prop. The loop below then
                        // dereferences each entry without a null check.
                        MyAction.EMHideLast.Add(SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "sm9209_Boss2FBefore01A_Dynamic"), null));
                        MyAction.EMHideLast.Add(SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "sm1349_woodbox03A_Dynamic_00"), null));
                        MyAction.EMHideLast.Add(SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "sm1349_woodbox03A_Dynamic_01"), null));
                        MyAction.EMHideLast.Add(SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "sm0170_MetalShelf01A_Dynamic"), null));
                        MyAction.EMHideLast.Add(SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "sm1182_Table08A_Dynamic"), null));
                        // Props in the pre-fight set are shown and collidable again, while the
                        // post-fight set is hidden and made non-solid.
                        for (int i = 0; i < MyAction.EMHideLast.Count; i++)
                        {
                            // A prop without a Colliders component only has its drawing changed.
                            via.physics.Colliders com = MyAction.EMHideLast[i].getComponent<via.physics.Colliders>();
                            if (com != null)
                            {
                                com.Enabled = true;
                            }
                            MyAction.EMHideLast[i].DrawSelf = true;
                        }

                        // Same pattern with one named prop, but its collider is disabled and it is
                        // hidden.
                        MyAction.EMOpenableLast.Clear();
                        MyAction.EMOpenableLast.Add(SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "sm9210_Boss2FAfter01A_Dynamic"), null));
                        for (int i = 0; i < MyAction.EMOpenableLast.Count; i++)
                        {
                            via.physics.Colliders com = MyAction.EMOpenableLast[i].getComponent<via.physics.Colliders>();
                            if (com != null)
                            {
                                com.Enabled = false;
                            }
                            MyAction.EMOpenableLast[i].DrawSelf = false;
                        }

                        // The props nearest the player are chosen anew on each state change,
                        // replacing the previous lists.
                        MyAction.EMHide = MyAction.getNearEMHides(player);
                        // EMHide and EMOpenable are replaced, not merged, so props that were in
                        // the previous lists but not in the new ones keep whatever state they were
                        // left in.
                        for (int i = 0; i < MyAction.EMHide.Count; i++)
                        {
                            via.physics.Colliders com = MyAction.EMHide[i].getComponent<via.physics.Colliders>();
                            if (com != null)
                            {
                                com.Enabled = true;
                            }
                            MyAction.EMHide[i].DrawSelf = true;
                        }
                        MyAction.EMOpenable = MyAction.getNearEMOpenables(player);
                        for (int i = 0; i < MyAction.EMOpenable.Count; i++)
                        {
                            via.physics.Colliders com = MyAction.EMOpenable[i].getComponent<via.physics.Colliders>();
                            if (com != null)
                            {
                                com.Enabled = false;
                            }
                            MyAction.EMOpenable[i].DrawSelf = false;
                        }

                        // Exit props are treated like EMHide: collider on and drawn.
                        MyAction.EMExit = MyAction.getNearEMExits(player);
                        for (int i = 0; i < MyAction.EMExit.Count; i++)
                        {
                            via.physics.Colliders com = MyAction.EMExit[i].getComponent<via.physics.Colliders>();
                            if (com != null)
                            {
                                com.Enabled = true;
                            }
                            MyAction.EMExit[i].DrawSelf = true;
                        }

                        // Explosion and burn effects left over from a previous attempt are
                        // finished.
                        for (int i = 0, Max = MyAction.ExplosionEffect.Count; i < Max; i++)
                            MyAction.ExplosionEffect[i].finishAll();

                        // The effect lists are not cleared, so the same finished effect objects
                        // stay in them.
                        for (int i = 0, Max = MyAction.BurnEffect.Count; i < Max; i++)
                            MyAction.BurnEffect[i].finishAll();

                        // The event floor is disabled and hidden during battle.
                        var floor = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "sm9195_BoatBossEventFloor01A_Dynamic"), null);
                        // A missing floor or collider is skipped rather than failing.
                        if (floor != null)
                        {
                            var colli = floor.getComponent<via.physics.Colliders>();
                            if (colli != null)
                            {
                                colli.Enabled = false;
                            }
                            floor.DrawSelf = false;
                        }

                        #region 検索

                        // EMClimb is the single object named BeamPoint, while EMClimbList gathers
                        // every prop labelled with the EmClimb attribute.
                        MyAction.EMClimb = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "BeamPoint"), null);
                        MyAction.EMClimbList = SingletonBehavior<ObjectManager>.Instance.findObjectList(Group.Prop, new QueryInfo(ObjectLabel.Attribute.EmClimb));
                        MyAction.ShallowWater = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Vfx, "ShallowWater"), null);

                        // battleStart runs after the climb points and the water object are looked
                        // up.
                        MyAction.battleStart();

                        // When several zones have groups, the last one in the list wins. The cast
                        // is unchecked, so a non-EnemyExistZone entry leaves enemyExistZone null.
                        var zones = SingletonBehavior<ObjectManager>.Instance.getBehaviorList(ObjectManager.ListType.EnemyExistZone);
                        // If the list is null or empty, or no zone has groups,
                        // MyAction.EnemyExistZone keeps its earlier value.
                        if (zones != null && zones.Count > 0)
                        {
                            for (int i = 0; i < zones.Count; ++i)
                            {
                                EnemyExistZone enemyExistZone = zones[i] as EnemyExistZone;
                                if (enemyExistZone.groups.Count > 0)
                                {
                                    MyAction.EnemyExistZone = enemyExistZone;
                                }   
                            }
                        }

                        #endregion

                        // The enemy rank is refreshed after the arena has been set up.
                        MyEnemyRankManager.upToDate();
                    }
                }
            }
        }
        protected override void doAwake()
        {
            // The base awake runs before the component lookups below.
            base.doAwake();

            // These component references are cached once on awake. Callers above assume they are
            // present.
            MyThink = base.GameObject.getComponent<Em8100Think>();
            MyAction = base.GameObject.getComponent<Em8100ActionController>();
            // The status is fetched through Util.getCharacterStatus as the IEm8100Status interface
            // rather than with getComponent.
            MyStatus = Util.getCharacterStatus<IEm8100Status>(base.GameObject);
            MyDamageController = base.GameObject.getComponent<Em8100DamageController>();
            MyWeakController =  base.GameObject.getComponent<Em8100WeakController>();
            MyMovementController = base.GameObject.getComponent<MovementController>();
            MotionManager = base.GameObject.getComponent<MotionManager>();
            WwiseContainer = base.GameObject.getComponent<WwiseContainerApp>();
            MyEnemyRankManager = base.GameObject.getComponent<EnemyRankManager>();
        }

        /// <summary>
        /// Appear only groups the Type enum that onAppear passes to getAppearType.
        /// </summary>
        [System.Serializable]
        public class Appear
        {
            public enum Type
            {
                None,
                Restart,
                ForceBattleStart
            }
        }

        protected override void onAppear(AIThinkAppearSet appearSet)
        {
            // Appear events are ignored until MyStatus is resolved.
            if (MyStatus != null)
            {
                // MyAction is not checked itself; it is fetched in the same doAwake as MyStatus.
                MyAction.onAppear(getAppearType<Appear.Type>(appearSet));
            }
        }
        
        /// <summary>
        /// Does nothing when no WwiseContainerApp was found at awake; otherwise it triggers the
        /// given sound hash.
        /// </summary>
        private void triggerSE(uint hash)
        {
            if (WwiseContainer == null)
                return;
            WwiseContainer.trigger(hash);
            return;
        }

        /// <summary>
        /// Each order instance creates its own TaskSetting when it is constructed.
        /// </summary>
        MotionManager.TaskSetting Em8100OwnerTask = new MotionManager.TaskSetting();
    }
}
