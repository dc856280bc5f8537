/*
 * Per-spawn-point phase thresholds read by Em8500SpawnStateController. It caches the
 * EnemySpawnInfo on the same object at awake and forwards spawn and kill requests for it to the
 * EnemyGeneratorManager.
 */
using via.gui;
using via.wwise;
using System.Runtime.CompilerServices;
namespace app
{
    public class Em8500SpawnStateNo : DoomsBehavior
    {
        public int AppearStateNo;
        public int DisappearStateNo;

        EnemySpawnInfo SpawnInfo = null;

        protected override void doAwake()
        {
            base.doAwake();

            SpawnInfo = GameObject.getComponent<EnemySpawnInfo>();
        }

        public void requestSpawn()
        {
            SingletonBehavior<EnemyGeneratorManager>.Instance.requestSpawn(SpawnInfo, 0);
        }

        public void requestKill()
        {
            SingletonBehavior<EnemyGeneratorManager>.Instance.requestKill(SpawnInfo);
        }
    }
}
