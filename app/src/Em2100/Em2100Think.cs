/*
 * Builds this enemy's decision making. On start it takes the game object's navigation component
 * and sets it to optimize trace lines as soon as possible. createGoals stores a follow goal in
 * pool slot 0 and a lead goal in slot 1. setupGoals then fetches both slots as basic goals, chosen
 * by first score every frame, with interrupt goals chosen by highest score. Move-to requests get a
 * new GotoMoveTo goal, and a serialized debug block holds flags for forbidding walk speeds.
 */
using via;

namespace app.Em2100
{
    /// <summary>
    /// エネミー2100のシンクコンポートです.
    /// </summary>
    [via.attribute.MenuCategory("Behavior/Enemy/Em2100/")]
    public class Em2100Think : AI.ThinkBase
    {
        [via.attribute.DataMember]
        protected GameObjectRef FollowTarget;
        private via.navigation.Navigation MyNavi;

        /// <summary>
        /// Resolves the serialized reference each time it is read.
        /// </summary>
        public GameObject followTarget { get { return this.FollowTarget.Target; } }

        public DebugParameter debugParam { get { return this.DebugParam; } }

        override protected void doStart() {
            base.doStart();
            // The next line assumes the game object carries a Navigation component.
            this.MyNavi = this.GameObject.getComponent<via.navigation.Navigation>();
            this.MyNavi.LineOptimizeTiming = via.navigation.Navigation.TraceLineOptimizeTiming.Asap;
        }

        override protected void updateBefore() {
            base.updateBefore();
        }

        override protected void createGoals() {
            base.createGoals();
            // Pool indices 0 and 1 must match the fetch calls in setupGoals, which runs with these
            // goals in place.
            this.GoalPool.pull(0, this.createFollowGoal());
            this.GoalPool.pull(1, this.createLeadGoal());
        }

        override protected void setupGoals() {
            base.setupGoals();
            this.GoalUpdater.setup(this, null);
            this.GoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
            this.GoalUpdater.basicGoalSelectCycle = AI.GoalArbitrator.Cycle.EveryFrame;
            this.GoalUpdater.addBasicGoal(this.GoalPool.fetch(0));
            this.GoalUpdater.addBasicGoal(this.GoalPool.fetch(1));
            this.GoalUpdater.interruptGoalSelectMode = AI.GoalArbitrator.Mode.HighScore;
        }

        override public AI.CommonGoal.MoveToTarget getMoveToGoal(uint type = 0) {
            // The type argument is ignored; each call returns a fresh goal.
            return new app.Em2100.Goal.GotoMoveTo();
        }

        private AI.Goal createFollowGoal() {
            Goal.FollowThink goal = new Goal.FollowThink();
            // The follow goal is scored by the follow-order evaluator, the lead goal by a
            // think-order evaluator set to Lead.
            goal.evaluation.addEvaluator(new Evaluator.SpecifiedFollowOrder());
            return goal;
        }

        private AI.Goal createLeadGoal() {
            Goal.LeadThink goal = new Goal.LeadThink();
            goal.evaluation.addEvaluator(new AI.CommonEvaluator.SpecifiedThinkOrder<ThinkOrder>(ThinkOrder.Lead));
            return goal;
        }

        /// <summary>
        /// Flags default to false and are serialized through the DebugParam field, read through
        /// debugParam.
        /// </summary>
        public class DebugParameter
        {
            public bool ForbidWalkSlow = false;
            public bool ForbidWalkNormal = false;
            public bool ForbidWalkFast = false;
        }
        [via.attribute.DataMember]
        private DebugParameter DebugParam = new DebugParameter();
    }
}
