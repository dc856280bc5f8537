/*
 * AI thinking for Em0000. createGoals puts Discovery, UnDiscovery and Wander goal objects into the
 * goal pool under their ids. setupGoals then fetches Discovery and Wander back by id as the basic
 * goals and sets how the goal updater picks among them. The target property yields the follow
 * target from the serialized reference.
 */
using via;
using via.attribute;
using via.behaviortree;

using static app.AI.Goal;


namespace app
{
    [MenuCategory("Behavior/Enemy/Em0000/")]
    public class Em0000Think : AI.ThinkBase
    {
        [DataMember]
        private GameObjectRef Target = new GameObjectRef();

        /// <summary>対象ゲームオブジェクト</summary>
        private GameObject TargetObj = null;

        public bool isWanderRestart = false;

        // Followのtarget参照
        public GameObject target { get { if (Target.IsEmpty) return null; if (TargetObj == null) TargetObj = Target.Target; return TargetObj; } }

        /// <summary>
        /// goalの生成
        /// </summary>
        protected override void createGoals()
        {
            base.createGoals();
            // setupGoals fetches goals by the ids pulled here, so each fetched id needs a matching
            // pull in this method.
            GoalPool.pull((int)app.Em0000.Goal.GoalId.Discovery, new app.Em0000.Goal.Discovery());
            GoalPool.pull((int)app.Em0000.Goal.GoalId.UnDiscovery, new app.Em0000.Goal.UnDiscovery());
            GoalPool.pull((int)app.Em0000.Goal.GoalId.Wander, new app.Em0000.Goal.Wander());
        }

        /// <summary>
        /// goalの登録
        /// </summary>
        protected override void setupGoals()
        {
            base.setupGoals();
            GoalUpdater.setup(this, null);

            // Basic goals are picked by first score and reselected when the running goal finishes,
            // while interrupt selection is switched to high score below.
            GoalUpdater.basicGoalSelectSetting = new AI.GoalArbitrator.Setting()
            {
                selectMode = app.AI.GoalArbitrator.Mode.FirstScore,
                selectCycle = app.AI.GoalArbitrator.Cycle.Permitted,
                isSelectOnFinish = true,
            };
            // Discovery takes a target when one is set, else Wander.
            GoalUpdater.addBasicGoal(GoalPool.fetch((int)app.Em0000.Goal.GoalId.Discovery));
            GoalUpdater.addBasicGoal(GoalPool.fetch((int)app.Em0000.Goal.GoalId.Wander));
            GoalUpdater.interruptGoalSelectMode = app.AI.GoalArbitrator.Mode.HighScore;
        }
    }
}
