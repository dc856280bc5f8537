/*
 * Holds an FSM state until an enemy's remaining health drops to a threshold: start resolves the
 * EnemySpawnInfo from the SpawnInfo reference, and update compares its health rate with HealthRate
 * every frame, ending the action once met.
 */
using System.Security.AccessControl;
using via;
using via.fsm;
using via.motion;
using via.attribute;
using app.AI;

namespace app.fsm
{
    /// <summary>
    /// EnemyNPCの体力の確認
    /// </summary>
    public class EnemyCheckHealthRate : Action
    {
        [Description("体力判定する情報")]
        public GameObjectRef SpawnInfo;

        [Description("残存率（この値を下回ると条件を満たしたことになる)")]
        [Slider(0.0, 1.0)]
        public float HealthRate;

        EnemySpawnInfo mySpawnInfo;

        public override void start(ActionArg arg)
        {
            base.start(arg);

            if (!SpawnInfo.IsEmpty)
            {
                var own = SpawnInfo.Target;
                if (own == null) return;
                mySpawnInfo = own.getComponent<EnemySpawnInfo>();
            }
        }

        public override void update(ActionArg arg)
        {
            base.update(arg);
            if (mySpawnInfo == null) return;

            // The test is inclusive: with HealthRate 0.25, a rate of exactly 0.25 already ends the
            // action.
            if (mySpawnInfo.getEnemyInstanceHealthRate() <= HealthRate)
            {
                arg.notifyActionEnd();
            }
        }
    }
}
