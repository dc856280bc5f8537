/*
 * Hands out pre-placed spawn points for two enemy kinds. doStart collects every EnemySpawnInfo
 * under this object and sorts them by UnitAlias into an Em5400 list and an Em5520 list. The two
 * spawn methods then reuse idle entries, moving each one to the requested position and asking the
 * EnemyGeneratorManager singleton to spawn it. Spawning before doStart has run finds empty lists
 * and does nothing.
 */
namespace app
{
    using System.Collections.Generic;
    using via;

    public class Em3600SpawnManager : DoomsBehavior
    {
        private List<EnemySpawnInfo> Em5400SpawnList = new List<EnemySpawnInfo>();
        private List<EnemySpawnInfo> Em5520SpawnList = new List<EnemySpawnInfo>();

        /// <summary>
        /// Walks the list in order and stops after num successful requests; failed requests are not
        /// counted, so later idle entries are tried. Example: num 2 over entries [busy, idle but
        /// refused, idle, idle] spawns from the third and fourth. A num of 0 or less spawns
        /// nothing, and so does a missing generator.
        /// </summary>
        public void spawnEm5400(via.vec3 pos, int num = 1)
        {
            if(SingletonBehavior<EnemyGeneratorManager>.Instance == null)
            {
                return;
            }
            int spawnedCount = 0;
            bool isSucceeded;
            foreach(EnemySpawnInfo info in this.Em5400SpawnList)
            {
                if(spawnedCount >= num)
                {
                    break;
                }
                // An entry counts as idle when its EnemyInstance is null; its position is moved to
                // pos even if the request then fails.
                if(info.EnemyInstance == null)
                {
                    isSucceeded = false;
                    info.GameObject.Transform.Position = pos;
                    SingletonBehavior<EnemyGeneratorManager>.Instance.requestSpawn(info, ref isSucceeded, 0);
                    if(isSucceeded)
                    {
                        spawnedCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Same loop as spawnEm5400, over the Em5520 list.
        /// </summary>
        public void spawnEm5520(via.vec3 pos, int num = 1)
        {
            if(SingletonBehavior<EnemyGeneratorManager>.Instance == null)
            {
                return;
            }
            int spawnedCount = 0;
            bool isSucceeded;
            foreach(EnemySpawnInfo info in this.Em5520SpawnList)
            {
                if(spawnedCount >= num)
                {
                    break;
                }
                if(info.EnemyInstance == null)
                {
                    isSucceeded = false;
                    info.GameObject.Transform.Position = pos;
                    SingletonBehavior<EnemyGeneratorManager>.Instance.requestSpawn(info, ref isSucceeded, 0);
                    if(isSucceeded)
                    {
                        spawnedCount++;
                    }
                }
            }
        }

        protected override void doStart()
        {
            base.doStart();
            List<EnemySpawnInfo> infoArray = new List<EnemySpawnInfo>();
            Util.getComponentsInChildren<EnemySpawnInfo>(base.GameObject, infoArray);
            infoArray.ForEach(delegate (EnemySpawnInfo info) {
                string unitAlias;
                // Entries with a null alias, or with any alias other than these two, join neither
                // list.
                if((unitAlias = info.UnitAlias) != null)
                {
                    if(unitAlias != "Em5400")
                    {
                        if(unitAlias != "Em5520")
                        {
                            return;
                        }
                    }
                    else
                    {
                        this.Em5400SpawnList.Add(info);
                        return;
                    }
                    this.Em5520SpawnList.Add(info);
                }
            });
        }
    }
}
