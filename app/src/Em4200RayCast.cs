using System.Collections.Generic;

namespace app
{
    /// <summary>
    /// Ray cast keywords of Em4200, and their hashes as EnemyRayCastHolder keys them, so that all of
    /// the enemy's requests can be removed together.
    /// </summary>
    public class Em4200RayCast
    {
        public class Keywords
        {
            public static readonly string SightToTarget = "SightToTarget";
        }

        public static readonly List<uint> HashesList = new List<uint>
        {
            via.str.makeHash(Keywords.SightToTarget),
        };
    }
}
