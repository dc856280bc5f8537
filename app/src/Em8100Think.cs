/*
 * AI think component for this enemy. It builds four goals into a pool, registers two of them as
 * basic goals with their selection rules, and picks the target according to the battle mode.
 * BattleDirective exposes the base class's directive as the enemy-specific type for the status and
 * strike components. BattleMode and BattleStatus are plain stored values with no side effects.
 */
using via;
using via.attribute;
using app;
using app.AI;
using app.AI.CommonGoal;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em8100/")]
    public class Em8100Think : EnemyThinkBase
    {
        /// <summary>
        /// Public and marked with Description, so it can be set per instance; it defaults to
        /// Battle.
        /// </summary>
        [Description("バトルモード")]
        public Mode _Mode = Mode.Battle;
        Status _Status = Status.Front;

        public Em8100BattleDirective BattleDirective
        {
            get
            {
                // The directive is converted with "as", so any other directive type, like a
                // missing one, gives null.
                var directive = battleDirectiveBase;
                if (directive != null)
                {
                    return directive as Em8100BattleDirective;
                }
                return null;
            }
        }

        public Mode BattleMode
        {
            get
            {
                return _Mode;
            }

            set
            {
                _Mode = value;
            }
        }

        public Status BattleStatus
        {
            get
            {
                return _Status;
            }

            set
            {
                _Status = value;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();
        }

        protected override void createGoals()
        {
            // The pool indices matter, because setupGoals fetches goals by number: 0 idle, 1
            // discovery, 2 undiscovery and 3 battle.
            GoalPool.pull(0, createIdleGoal());
            GoalPool.pull(1, createDiscoveryGoal());
            GoalPool.pull(2, createUnDiscoveryGoal());
            GoalPool.pull(3, createBattleGoal());
        }

        protected override void setupGoals()
        {
            base.setupGoals();

            GoalUpdater.setup(this);

            // Basic goals are chosen by the first scoring goal, and a new choice is made when the
            // current goal finishes.
            GoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
            {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted,
                isSelectOnFinish = true
            };

            // Only the discovery and undiscovery goals are basic goals here; idle and battle stay
            // in the pool under indices 0 and 3.
            GoalUpdater.addBasicGoal(GoalPool.fetch(1));
            GoalUpdater.addBasicGoal(GoalPool.fetch(2));

            // Interrupts are chosen by the highest score instead of the first scoring goal.
            GoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
        }

        Goal createIdleGoal()
        {
            var goal = new app.Em8100.Goal.Idle();
            // Only the idle and battle goals get evaluators; discovery and undiscovery are created
            // without any.
            goal.evaluation.addEvaluator(new app.Em8100.Evaluator.IsIdleThink());

            return goal;
        }

        Goal createDiscoveryGoal()
        {
            var goal = new app.Em8100.Goal.Discovery();

            return goal;
        }

        Goal createUnDiscoveryGoal()
        {
            var goal = new app.Em8100.Goal.UnDiscovery();

            return goal;
        }

        Goal createBattleGoal()
        {
            var goal = new app.Em8100.Goal.Battle();
            goal.evaluation.addEvaluator(new app.Em8100.Evaluator.IsBattle());

            return goal;
        }

        /// <summary>
        /// The type argument is ignored, and every call returns a new goal.
        /// </summary>
        public override MoveToTarget getMoveToGoal(uint type = 0)
        {
            var goal = new app.Em8100.Goal.MoveToTarget();

            return goal;
        }

        protected override void updateTarget()
        {
            switch (BattleMode)
            {
                case Mode.Idle:
                    {
                        // Idle mode drops the target completely.
                        _Target = null;
                        break;
                    }
                case Mode.Battle:
                    {
                        var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
                        // When no player is found, the previous _Target is kept rather than
                        // cleared.
                        if (player != null)
                        {
                            _Target = player;
                        }
                        break;
                    }
            }
        }

        public enum Mode
        {
            Idle = 0,
            Battle,
        }

        /// <summary>
        /// The default, Front, is set in the field initializer and changed only through
        /// BattleStatus.
        /// </summary>
        public enum Status
        {
            Front = 0,
            Right,
            Left,
            Grab,
        }
    }
}
