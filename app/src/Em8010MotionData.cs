/*
 * Precomputes the hashes Em8010 uses to address its motion variables (Hash) and motion tags (Tag),
 * once per nested class, so callers compare numbers instead of hashing strings on each use.
 */
namespace app
{
    /// <summary>
    /// Hashed motion variables and tags of Em8010; each value is makeHash of its own name.
    /// </summary>
    public static class Em8010MotionData
    {
        public static class Hash
        {
            /// <summary>
            /// Each string must stay equal to its field name; renaming a field alone leaves the old
            /// hash in place.
            /// </summary>
            public static readonly uint bClose = MotionDelegate.makeHash("bClose");
            public static readonly uint bDamage = MotionDelegate.makeHash("bDamage");
            public static readonly uint bOpen = MotionDelegate.makeHash("bOpen");
            public static readonly uint bStart = MotionDelegate.makeHash("bStart");
        }
        public static class Tag
        {
            public static readonly uint Close = MotionDelegate.makeHash("Close");
            public static readonly uint CloseLoop = MotionDelegate.makeHash("CloseLoop");
            public static readonly uint CuttingFinal = MotionDelegate.makeHash("CuttingFinal");
            public static readonly uint Damage = MotionDelegate.makeHash("Damage");
            public static readonly uint Init = MotionDelegate.makeHash("Init");
            public static readonly uint Open = MotionDelegate.makeHash("Open");
            public static readonly uint OpenLoop = MotionDelegate.makeHash("OpenLoop");
        }
    }
}
