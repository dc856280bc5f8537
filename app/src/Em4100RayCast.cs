using System.Collections.Generic;

namespace app
{
    /// <summary>
    /// Ray cast keywords of Em4100, and their hashes as EnemyRayCastHolder keys them, so that all of
    /// the enemy's requests can be removed together.
    /// </summary>
    public class Em4100RayCast
    {
        public class Keywords
        {
            public static readonly string SightToTarget = "SightToTarget";
            public static readonly string LeftForwardWall = "LeftForwardWall";
            public static readonly string RightForwardWall = "RightForwardWall";
            public static readonly string FrontForwardWall = "FrontForwardWall";
            public static readonly string BackwardWall = "BackwardWall";
            public static readonly string UpperCeil = "UpperCeil";
        }

        public static readonly List<uint> HashesList = new List<uint>
        {
            via.str.makeHash(Keywords.SightToTarget),
            via.str.makeHash(Keywords.LeftForwardWall),
            via.str.makeHash(Keywords.RightForwardWall),
            via.str.makeHash(Keywords.FrontForwardWall),
            via.str.makeHash(Keywords.BackwardWall),
            via.str.makeHash(Keywords.UpperCeil),
        };
    }
}
