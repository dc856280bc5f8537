/*
 * Last-boss think. It tracks the boss phase as a LastBossState, from which the per-battle ended
 * flags are derived. At start it caches the spawn infos registered under the boss generator alias.
 * Its target is always the player. setupGoals hands the shared memory to the goal updater and
 * registers the Battle1 flow as the basic goal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using app.AI;
using app.AI.CommonGoal;
using via;
using via.attribute;
using via.gui;
using via.wwise;
using System.Runtime.CompilerServices;

/*
 *  Em8500 ラストボスオーナー
 */

namespace app
{
    [MenuCategoryAttribute("Behavior/Enemy/Em8500/")]
    public class Em8500Think : EnemyThinkBase
    {
        /// <summary>
        /// The declaration order is load-bearing, because the ended flags compare with &gt;=. For
        /// example, with currentState Battle4, isBattle1Ended through isBattle3Ended are true and
        /// isBattle4Ended is false.
        /// </summary>
        public enum LastBossState
        {
            None, Battle1, Battle2, Battle3, Battle4, Battle5, End
        }

        List<EnemySpawnInfo> SpawnInfoList = new List<EnemySpawnInfo>();

        Em8500Memory MyMemory = new Em8500Memory();
        public bool isBattle1Ended { get { return currentState >= LastBossState.Battle2; } }
        public bool isBattle2Ended { get { return currentState >= LastBossState.Battle3; } }
        public bool isBattle3Ended { get { return currentState >= LastBossState.Battle4; } }
        public bool isBattle4Ended { get { return currentState >= LastBossState.Battle5; } }
        public bool isBattle5Ended { get { return currentState == LastBossState.End; } }
        public bool isBattle3CanEscape { get; set; }

        /// <summary>
        /// Em8500SpawnStateController looks up spawn infos with this same hash.
        /// </summary>
        public static readonly uint GeneratorAliasHash = str.makeHash("LastBossGenerator");

        Queue<GameObject> Battle4CurrentMoveTargets = new Queue<GameObject>();

        public LastBossState currentState { get; set; }

        public List<EnemySpawnInfo> spawnInfoList { get { return SpawnInfoList; } }
        public Queue<GameObject> battle4CurrentMoveTargets { get { return Battle4CurrentMoveTargets; } }

        public GameObjectRef Em9900Obj;

        Em8500SpawnStateController SpawnStateController;
        public Em8500SpawnStateController spawnStateController { get { return SpawnStateController; } }
        
        public GameObject em9900Obj { get { if (Em9900Obj.IsEmpty) { return null; } return Em9900Obj.Target; } }
        
        /// <summary>
        /// Matches by substring of the object name, so every spawn info whose name contains the
        /// text is spawned. The list is filled in doStart.
        /// </summary>
        public void requestSpawn(string spawnInfoName)
        {
            foreach (EnemySpawnInfo spawnInfo in spawnInfoList)
            {
                if (spawnInfo.GameObject.Name.Contains(spawnInfoName))
                {
                    SingletonBehavior<EnemyGeneratorManager>.Instance.requestSpawn(spawnInfo, 0);
                }
            }
        }

        protected override void doAwake()
        {
            base.doAwake();
            SpawnStateController = GameObject.getComponent<Em8500SpawnStateController>();
        }

        protected override void doStart()
        {
            base.doStart();
            // Replaces the initially empty list with the manager's result for the boss alias.
            SpawnInfoList = SingletonBehavior<EnemyGeneratorManager>.Instance.findSpawnInfos(GeneratorAliasHash);
        }

        protected override void updateTarget()
        {
            // The target is always the player, whatever else is nearby.
            _Target = GameManager.getPlayer();
        }

        protected override void createGoals()
        {
            base.createGoals();
        }

        protected override void setupGoals()
        {
            base.setupGoals();

            // MyMemory is handed to the goals here, giving them shared access to its timers.
            GoalUpdater.setup(this, MyMemory);

            GoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting { selectMode = GoalArbitrator.Mode.HighScore, selectCycle = GoalArbitrator.Cycle.EveryFrame };

            Em8500.Goal.LastBossBattle1Flow goal = new Em8500.Goal.LastBossBattle1Flow();
            // Em8500.ThinkState is a separate enum from LastBossState; the evaluator keys on the
            // former.
            goal.evaluation.addEvaluator(new Em8500.Evaluator.SpecifiedThinkState(Em8500.ThinkState.Battle1));

            GoalUpdater.addBasicGoal(goal);
        }
    }
}
