/*
 * Drives boss-phase spawning. At start it collects the Em8500SpawnStateNo component from each
 * spawn info registered under Em8500Think's generator alias. changeStateNo then spawns or kills
 * those enemies whose thresholds the new state number crosses.
 */
using System.Collections.Generic;
using via.gui;
using via.wwise;
using System.Runtime.CompilerServices;

namespace app
{
    public class Em8500SpawnStateController : DoomsBehavior
    {
        List<Em8500SpawnStateNo> SpawnStates = new List<Em8500SpawnStateNo>();
        int CurrentStateNo;

        public int currentStateNo { get { return CurrentStateNo; } }

        protected override void doAwake()
        {
            base.doAwake();
        }

        protected override void doStart()
        {
            base.doStart();

            // Uses the same alias hash as Em8500Think, so both see the same set of spawn infos.
            List<EnemySpawnInfo> list = SingletonBehavior<EnemyGeneratorManager>.Instance.findSpawnInfos(Em8500Think.GeneratorAliasHash);

            if (list != null)
            {
                foreach (EnemySpawnInfo spawnInfo in list)
                {
                    Em8500SpawnStateNo spawnStateNo = spawnInfo.GameObject.getComponent<Em8500SpawnStateNo>();

                    if (spawnStateNo != null)
                    {
                        SpawnStates.Add(spawnStateNo);
                    }
                }
            }
        }

        public void changeStateNo(int stateNo)
        {
            // Only upward crossings fire: a threshold t triggers when before < t <= new. Going
            // from 1 to 3, a point with Appear 2 spawns, and a point with Disappear 3 is killed;
            // kill is checked first, so it wins. Going from 3 back to 1 triggers nothing.
            int BeforeStateNo = CurrentStateNo;
            CurrentStateNo = stateNo;
            foreach (Em8500SpawnStateNo spawnState in SpawnStates)
            {
                // Spawn points whose object is not updating itself are skipped entirely.
                if(spawnState.GameObject.UpdateSelf)
                {
                    if (BeforeStateNo < spawnState.DisappearStateNo && spawnState.DisappearStateNo <= CurrentStateNo)
                    {
                        spawnState.requestKill();
                    }
                    else if (BeforeStateNo < spawnState.AppearStateNo && spawnState.AppearStateNo <= CurrentStateNo)
                    {
                        spawnState.requestSpawn();
                    }
                }
            }
        }
    }
}
