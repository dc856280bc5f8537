/*
 * Runs this enemy's AI thinking and treats its bug effects as its life. Up to ten bug effects are
 * tracked by index 0 to 9, in UseEffectIdList and UseEffectDic. Once the list is empty, health is
 * forced to zero every update. deleteBug removes one bug and marks its id so hits for it are
 * skipped. resetBugs restores full health and every bug, and LoadFromDoor restores a saved health
 * and bug list. initEm5540 caches components once. setupFollowInfo creates the effects once until
 * IsSetup is cleared again. The target is always the player, and goals go from undiscovered to
 * discovery and attack, with death as an interrupt.
 */
using app.Em5540.Evaluator;
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.attribute;
using via.effect;

namespace app
{
    using AI;
    using app.Em5540;

    [MenuCategory("Behavior/Enemy/Em5540/")]
    public class Em5540Think : EnemyThinkBase
    {
        public Em5540Directive CurrentDirective
        {
            get
            {
                // A new default directive is built on each call when none of this type is set, so
                // values changed on that fallback are not kept.
                Em5540Directive result = battleDirectiveBase as Em5540Directive;
                if (result == null)
                    result = new Em5540Directive();

                return result;
            }
        }

        /// <summary>
        /// Status exposes this flag as IsBattle, which the IsBattleEnable condition reads.
        /// </summary>
        public bool isBattle { get; set; }

        /// <summary>
        /// EffectNum must not exceed BugEffectIdArray's length, since setupFollowInfo indexes the
        /// array with 0 to EffectNum - 1.
        /// </summary>
        private const int EffectNum = 10;
        private static readonly Em5540Effect.IDAlias[] BugEffectIdArray = {Em5540Effect.IDAlias.BugWait_00, Em5540Effect.IDAlias.BugWait_01, Em5540Effect.IDAlias.BugWait_02,
                                                                    Em5540Effect.IDAlias.BugWait_03, Em5540Effect.IDAlias.BugWait_04, Em5540Effect.IDAlias.BugWait_05,
                                                                    Em5540Effect.IDAlias.BugWait_06, Em5540Effect.IDAlias.BugWait_07, Em5540Effect.IDAlias.BugWait_08,
                                                                    Em5540Effect.IDAlias.BugWait_09};
        private ObjectEffectManager MyEffectManager;
        private DamageController MyDamageController;
        /// <summary>
        /// Null means the bugs have not been set up yet, and setupFollowInfo then creates all ten.
        /// An empty list means every bug is gone, and doUpdate then zeroes health.
        /// </summary>
        private List<int> UseEffectIdList;
        private Dictionary<int, CreatedEffectContainer> UseEffectDic = new Dictionary<int, CreatedEffectContainer>();
        private CreatedEffectContainer ResidentEffect;
        private Em5540ActionController MyAction;
        private IEm5540Status MyStatus;
        public ObjectEffectManager myEffect
        {
            get
            {
                return MyEffectManager;
            }
        }

        public DamageController myDamageController
        {
            get
            {
                return MyDamageController;
            }
        }

        public List<int> useEffectIdList
        {
            get
            {
                return UseEffectIdList;
            }
        }

        private Em5540Attackers Em5540Attackers;

        public Em5540Attackers em5540Attackers
        {
            get
            {
                // The attackers pool is fetched lazily from the world blackboard and kept once
                // found.
                if (Em5540Attackers == null && AIWorldBlackBoard.Instance != null)
                {
                    Em5540Attackers = AIWorldBlackBoard.Instance.bugEnemyCommonBoard.em5540Attackers;
                }

                return Em5540Attackers;
            }
        }

        public void resetBugs()
        {
            // Effects are killed while the list still exists, because killEffect uses the list to
            // find which dictionary entries to kill.
            myDamageController.recoveryHealthAll(-1);
            killEffect();
            if (UseEffectIdList != null)
            {
                UseEffectIdList.Clear();
                // The list is set to null, not left empty, so setupFollowInfo takes the branch
                // that recreates all ten bugs. The dictionary must be empty too, because Add fails
                // on a key that is already present.
                UseEffectIdList = null;
            }
            UseEffectDic.Clear();
            // Skip ids added by deleteBug are cleared so hits on restored bugs register again.
            MyAction.hitController.clrRequestSkipId();
            MyAction.myCommandActionController.restart();
            restart();
            // IsSetup is cleared so the setupFollowInfo call below runs instead of returning
            // early.
            IsSetup = false;
            MyAction.wwiseContainerApp.trigger(1428153089u);

            setupFollowInfo();
            Util.setActive(GameObject, true);
        }

        public void deleteBug(uint id)
        {
            // The effect is finished only if it was created. Ids listed without an effect, as
            // after LoadFromDoor, are still removed from the list and marked for skipping.
            if (UseEffectDic.ContainsKey((int)id))
            {
                UseEffectDic[(int)id].finishAll();
                UseEffectDic.Remove((int)id);
            }

            useEffectIdList.Remove((int)id);
            MyAction.hitController.addRequestSkipId((int)id);
        }

        public void deleteResidentEffect()
        {
            if (ResidentEffect != null)
            {
                ResidentEffect.finishAll();
            }
        }

        /// <summary>
        /// initEm5540 does nothing after its first run, so calling it here only matters if this
        /// runs before doAwake. The caller's list object becomes the live list, so later deletions
        /// change it too.
        /// </summary>
        public void LoadFromDoor(float health, List<int> list)
        {
            initEm5540();
            myDamageController.setHealth(health, -1);
            UseEffectIdList = list;
            if (UseEffectIdList == null)
            {
                // A null saved list becomes an empty list, and the next doUpdate then sets health
                // to zero.
                UseEffectIdList = new List<int>();
            }
            else
            {
                for (int i = 0; i < EffectNum; ++i)
                {
                    // Every index missing from the saved list is deleted. For example, a saved
                    // list {0, 3} deletes indices 1, 2 and 4 to 9.
                    if (!UseEffectIdList.Contains(i))
                    {
                        deleteBug((uint)i);
                    }
                }
            }
        }

        protected override void doAwake()
        {
            base.doAwake();
            initEm5540();
        }

        protected override void doStart()
        {
            base.doStart();
            setupFollowInfo();
            if (AIWorldBlackBoard.Instance != null)
            {
                Em5540Attackers = AIWorldBlackBoard.Instance.bugEnemyCommonBoard.em5540Attackers;
            }
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            // Removing the last bug kills the enemy. This repeats every update while the list
            // stays empty.
            if (useEffectIdList != null && useEffectIdList.Count == 0)
            {
                myDamageController.setHealth(0.0f, -1);
            }

            if (!MyStatus.IsDead && Target != null)
            {
                // When the target is in front within 180 degrees, or the action controller reports
                // occlusion, the object is activated with the three-argument setActive and the
                // update returns early. Otherwise the two-argument form is used.
                bool isEnableDelete = MathEx.isFrontDeg(GameObject.Transform, Target.Transform.Position, 180.0f);
                if (MyAction.isOccluded || isEnableDelete == true)
                {
                    Util.setActive(GameObject, true, false);
                    return;
                }

                Util.setActive(GameObject, true);
            }
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            killEffect();
        }

        private void killEffect()
        {
            if (useEffectIdList != null)
            {
                // Only ids still in the list are killed. Bugs already removed by deleteBug were
                // finished there.
                useEffectIdList.ForEach(id =>
                {
                    if (UseEffectDic.ContainsKey(id))
                    {
                        UseEffectDic[id].killAll();
                    }
                });
            }

            if (ResidentEffect != null)
            {
                ResidentEffect.killAll();
            }
        }

        protected override void setupGoals()
        {
            base.setupGoals();

            // Discovery needs a target, UnDiscovery has no precondition and succeeds once a target
            // appears, and Dead interrupts whenever the status reports death.
            GoalUpdater.setup(this);
            GoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            GoalUpdater.addBasicGoal(new app.Em5540.Goal.Discovery());
            GoalUpdater.addBasicGoal(new app.Em5540.Goal.UnDiscovery());

            GoalUpdater.interruptGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            GoalUpdater.addInterruptGoal(new app.Em5540.Goal.Dead());
        }

        protected override void updateTarget()
        {
            // While no target is set, the player is picked on each update until one exists.
            if (Target == null && ObjectManager.Instance != null)
            {
                GameObject player = ObjectManager.Instance.getPlayer();
                setTarget(player, ReasonType.Outer);
            }
        }

        private void initEm5540()
        {
            // IsLoaded makes this run once per component, whether it is first reached from doAwake
            // or from LoadFromDoor.
            if (IsLoaded == false)
            {
                MyEffectManager = GameObject.getComponent<ObjectEffectManager>();
                MyDamageController = GameObject.getComponent<DamageController>();
                MyAction = GameObject.getComponent<Em5540ActionController>();
                MyStatus = GameObject.getInterface<IEm5540Status>();
                UseEffectIdList = null;
                IsSetup = false;
                IsLoaded = true;
            }
        }


        private bool IsSetup;
        private bool IsLoaded;
        private void setupFollowInfo()
        {
            // Setup runs once until resetBugs clears IsSetup. The dictionary Add calls below would
            // fail on keys that are already present.
            if (IsSetup)
                return;

            if (UseEffectIdList == null)
            {
                UseEffectIdList = new List<int>();
                for (int i = 0; i < EffectNum; ++i)
                {
                    EffectID id = Em5540Effect.IDHolder.getID(BugEffectIdArray[i]);
                    CreatedEffectContainer bug = myEffect.requestEffect(id);
                    UseEffectIdList.Add(i);
                    UseEffectDic.Add(i, bug);
                }
            }
            else
            {
                // With a saved list, effects are created only for the listed bugs, keeping
                // dictionary keys equal to list entries.
                for (int i = 0; i < EffectNum; ++i)
                {
                    if (UseEffectIdList.Contains(i))
                    {
                        EffectID id = Em5540Effect.IDHolder.getID(BugEffectIdArray[i]);
                        CreatedEffectContainer bug = myEffect.requestEffect(id);
                        UseEffectDic.Add(i, bug);
                    }
                }
            }

            // The resident effect is requested on every setup, alongside the bug effects.
            EffectID resId = Em5540Effect.IDHolder.getID(Em5540Effect.IDAlias.Resident);
            ResidentEffect = myEffect.requestEffect(resId);

            IsSetup = true;
        }
    }
}
