/*
 * Holds an FSM state until a referenced spawn point reports completion: start resolves the
 * EnemySpawnInfo component once, and update polls its isCompleted flag each frame, ending the
 * action when it turns true.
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
    /// EnemyNPCの生成状態の確認
    /// </summary>
    public class EnemyCheckDead : Action
    {
        [Description("死亡判定する情報")]
        public GameObjectRef SpawnInfo;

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
            // With no resolved spawn info the action keeps running and does not end itself.
            if (mySpawnInfo == null) return;

            if (mySpawnInfo.isCompleted)
            {
                arg.notifyActionEnd();
            }
        }
    }
}
