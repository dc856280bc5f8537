/*
 * Chooses Em0010's battle parameters from the current think state and sets up its goals. The
 * battleDirective getter matches the state's string form against each configured unit and falls
 * back to DefaultBattleDirective. setupGoals runs the base setup, prepares GoalUpdater, adds the
 * Discovery and UnDiscovery basic goals, and sets the score modes used to pick basic and interrupt
 * goals.
 */
using System;
using System.Collections.Generic;
using via.attribute;
using via;

namespace app
{
    /// <summary>
    /// Em0010の思考をまとめたもの
    /// </summary>
    [MenuCategory("Behavior/Enemy/Em0010/")]
    public class Em0010Think : EnemyThinkBase
    {
        /// <summary>
        /// ディフォルトの思考パラメータ.
        /// </summary>
        [DataMember]
        private Em0010BattleDirective DefaultBattleDirective = new Em0010BattleDirective();

        /// <summary>
        /// ステートに応じた, 子の思考を取得
        /// </summary>
        [DataMember]
        private List<BattleDirectiveUnit> BattleDirectives = new List<BattleDirectiveUnit>();

        /// <summary>
        /// Units are scanned in list order, and the first one whose ThinkStateType.Select text
        /// equals thinkState.getState().ToString() wins. When two units share a selector, the later
        /// one is never reached. An empty list or no match returns DefaultBattleDirective.
        /// </summary>
        public Em0010BattleDirective battleDirective
        {
            get
            {
                foreach (BattleDirectiveUnit battleDirective in BattleDirectives)
                {
                    if (thinkState.getState().ToString() == battleDirective.ThinkStateType.Select)
                    {
                        return battleDirective.BattleDirective;
                    }
                }
                return DefaultBattleDirective;
            }
        }

        [Serializable]
        public class BattleDirectiveUnit
        {
            [DataMember]
            public Em0010.ThinkStateSet.Selector ThinkStateType;
            public Em0010BattleDirective BattleDirective = new Em0010BattleDirective();
        }

        protected override void setupGoals()
        {
            base.setupGoals();
            GoalUpdater.setup(this);
            GoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;        // 最初のみ.とりあえず

            GoalUpdater.addBasicGoal(new Em0010.Goal.Discovery());                            // 発見
            GoalUpdater.addBasicGoal(new Em0010.Goal.UnDiscovery());                          // 未発見

            GoalUpdater.interruptGoalSelectMode = AI.GoalArbitrator.Mode.HighScore;     // 高いスコア.とりあえず
        }
    }
}
