/*
 * Sends one spawn, kill, suspend or resume request for an enemy spawn point to
 * EnemyGeneratorManager and waits for it to finish. start resolves the target from SpawnInfo, else
 * by container lookup, fetches its EnemySpawnInfo and issues the request chosen by Operation. A
 * request counts as refused when requestedOperation still reads None afterwards; update then
 * reissues it each frame until taken, and ends the action once isCompletedOperation turns true.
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
    /// EnemyNPCの生成
    /// </summary>
    public class EnemyGenerate : Action
    {
        [Description("生成元情報")]
        public ObjectManager.SelectableContainerObjectName GameObjContainer
            = new ObjectManager.SelectableContainerObjectName();

        [Description("生成元情報")]
        public GameObjectRef SpawnInfo;
        
        [Description("指示")]
        public EnemyGenerator.Operation Operation;

        /// <summary>
        /// Forwarded only with the Resume operation; the other operations ignore it.
        /// </summary>
        [Description("Resume時にパラメータをリセットする")]
        public bool IsReset;

        /// <summary>
        /// When set, start issues nothing while the difficulty is Hard, and update ends the action
        /// if Hard is read after a request was made.
        /// </summary>
        [Description("Hard時には利用しない")]
        public bool InHardIgnored;

        EnemySpawnInfo mySpawnInfo;
        /// <summary>
        /// Set when the manager left requestedOperation at None, telling update to retry the same
        /// request.
        /// </summary>
        bool isFailedRequest;

        public override void start(ActionArg arg)
        {
            base.start(arg);

            var target = SpawnInfo.Target;
            if (target == null)
            {
                target = ObjectManager.Instance.findObjectInContainer(GameObjContainer.ContainerName ,GameObjContainer.ObjectName);
            }
            // With no target, mySpawnInfo stays unset and update returns early every frame.
            if (target == null) return;
            
            if (InHardIgnored)
            {
                if (GameManager.Instance.gameDifficulty == GameManager.Difficulty.Hard)
                {
                    return;
                }
            }

            mySpawnInfo = target.getComponent<EnemySpawnInfo>();
            if (Operation == EnemyGenerator.Operation.Spawn)
            {
                EnemyGeneratorManager.Instance.requestSpawn(mySpawnInfo, 0);
            }
            else if (Operation == EnemyGenerator.Operation.Kill)
            {
                EnemyGeneratorManager.Instance.requestKill(mySpawnInfo);
            }
            else if (Operation == EnemyGenerator.Operation.Suspend)
            {
                EnemyGeneratorManager.Instance.requestSuspend(mySpawnInfo);
            }
            else if (Operation == EnemyGenerator.Operation.Resume)
            {
                EnemyGeneratorManager.Instance.requestResume(mySpawnInfo, IsReset, false, 0);
            }

            // requestedOperation still None means the manager did not take the request, so it is
            // marked for a retry in update.
            if( mySpawnInfo.requestedOperation == EnemyGenerator.Operation.None)
            {
                isFailedRequest = true;
            }
        }

        public override void update(ActionArg arg)
        {
            base.update(arg);
            if (mySpawnInfo == null) return;

            if (InHardIgnored)
            {
                if (GameManager.Instance.gameDifficulty == GameManager.Difficulty.Hard)
                {
                    arg.notifyActionEnd();
                    return;
                }
            }

            // リクエスト失敗した場合は再リクエストする
            if (isFailedRequest)
            {
                // Cleared first so that it is set again only if this new attempt is also refused.
                isFailedRequest = false;

                if (Operation == EnemyGenerator.Operation.Spawn)
                {
                    EnemyGeneratorManager.Instance.requestSpawn(mySpawnInfo, 0);
                }
                else if (Operation == EnemyGenerator.Operation.Kill)
                {
                    EnemyGeneratorManager.Instance.requestKill(mySpawnInfo);
                }
                else if (Operation == EnemyGenerator.Operation.Suspend)
                {
                    EnemyGeneratorManager.Instance.requestSuspend(mySpawnInfo);
                }
                else if (Operation == EnemyGenerator.Operation.Resume)
                {
                    EnemyGeneratorManager.Instance.requestResume(mySpawnInfo, IsReset, false, 0);
                }

                if (mySpawnInfo.requestedOperation == EnemyGenerator.Operation.None)
                {
                    isFailedRequest = true;
                }
            }

            // Checked after any retry, so completion ends the action on the same frame.
            if (mySpawnInfo.isCompletedOperation)
            {
                isFailedRequest = false;
                arg.notifyActionEnd();
            }
        }
    }
}
