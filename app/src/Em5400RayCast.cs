/*
 * Gives the Em5400 wall and target ray cast keywords both as strings and as hashes, so callers can
 * use whichever form they need.
 */
namespace app
{
    /// <summary>
    /// Ray cast keywords of Em5400 and their string hashes.
    /// </summary>
    public class Em5400RayCast
    {
        public class KeyWords
        {
            public static readonly string FowardWall = "FowardWall";
            public static readonly string BackWall = "BackWall";
            public static readonly string LeftWall = "LeftWall";
            public static readonly string RightWall = "RightWall";
            public static readonly string Target = "Target";
        }

        public class Hash
        {
            /// <summary>
            /// Each hash is made from the matching KeyWords string, so changing a keyword also
            /// changes its hash. Accessing Hash sets up KeyWords first.
            /// </summary>
            public static readonly uint FowardWall = via.str.makeHash(KeyWords.FowardWall);
            public static readonly uint BackWall = via.str.makeHash(KeyWords.BackWall);
            public static readonly uint LeftWall = via.str.makeHash(KeyWords.LeftWall);
            public static readonly uint RightWall = via.str.makeHash(KeyWords.RightWall);
            public static readonly uint Target = via.str.makeHash(KeyWords.Target);
        }
    }
}
