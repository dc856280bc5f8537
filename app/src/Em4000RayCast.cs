using System.Collections.Generic;

namespace app
{
    /// <summary>
    /// Ray cast keywords of Em4000, and their hashes as EnemyRayCastHolder keys them, so that all of
    /// the enemy's requests can be removed together.
    /// </summary>
    public class Em4000RayCast
    {
        public class Keywords
        {
            public static readonly string SightToTarget = "SightToTarget";
            public static readonly string SightToPlayer = "SightToPlayer";
            public static readonly string SightFromPlayer = "SightFromPlayer";
            public static readonly string LeftForwardWall = "LeftForwardWall";
            public static readonly string RightForwardWall = "RightForwardWall";
        }

        public static readonly List<uint> HashesList = new List<uint>
        {
            via.str.makeHash(Keywords.SightToTarget),
            via.str.makeHash(Keywords.SightToPlayer),
            via.str.makeHash(Keywords.SightFromPlayer),
            via.str.makeHash(Keywords.LeftForwardWall),
            via.str.makeHash(Keywords.RightForwardWall),
        };
    }
}
