using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// Enemy instances placed in advance under a generator's EnemyPool-tagged child, and the spawn
    /// infos that the generator hands them to. An instance is free while its UpdateSelf is false;
    /// the generator matches instances to spawn infos by name (UnitAlias).
    /// </summary>
    [UpdateOrder(UpdateOrderGroup.EnemyPool)]
    public class EnemyPool : DoomsBehavior
    {
        public class AssociateUnit
        {
            /// <summary>
            /// The pooled enemy.
            /// </summary>
            public GameObject instanceObject;

            /// <summary>
            /// The object the enemy sat under when the pool woke, where returnTo puts it back.
            /// </summary>
            public GameObject poolObject;
        }

        public List<EnemySpawnInfo> SpawnInfos { get; private set; } = new List<EnemySpawnInfo>();

        public List<AssociateUnit> Instancies { get; private set; } = new List<AssociateUnit>();

        /// <summary>
        /// Every child of the pool object is a pooled instance, recorded with its parent so that it
        /// can be returned there.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            foreach (Transform child in GameObject.Transform.Children)
            {
                Instancies.Add(new AssociateUnit { instanceObject = child.GameObject, poolObject = GameObject });
            }
        }

        /// <summary>
        /// An info is kept once, however often it is added.
        /// </summary>
        public void addSpawnInfo(EnemySpawnInfo info)
        {
            if (info != null && !SpawnInfos.Contains(info))
            {
                SpawnInfos.Add(info);
            }
        }

        public void removeSpawnInfo(EnemySpawnInfo info)
        {
            SpawnInfos.Remove(info);
        }

        /// <summary>
        /// Puts a pooled instance back under the object it was pooled under. Objects that are not
        /// pooled here are left where they are.
        /// </summary>
        public void returnTo(GameObject obj)
        {
            AssociateUnit unit = Instancies.Find(a => a.instanceObject == obj);
            if (unit != null && unit.poolObject != null)
            {
                obj.Transform.Parent = unit.poolObject.Transform;
            }
        }
    }
}
