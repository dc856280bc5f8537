/*
 * Maps IDAlias keys to fixed EffectID pairs through a static dictionary, so callers look up
 * effects by alias with getID. An alias missing from the map yields a new EffectID(0, 0), which
 * carries the same numbers BugGather holds.
 */
using System.Collections.Generic;
using app;

namespace Em3100Effect
{
    /*
     * ID管理
     *
     */
    public class IDHolder
    {
        private static readonly EffectID Resident = new EffectID(1, 0);

        private static readonly EffectID BugGather = new EffectID(0, 0);

        private static readonly EffectID BugHoleGoki = new EffectID(0, 1);

        private static readonly EffectID BugDrop = new EffectID(0, 2);

        // クラスの中にマップで同居してしまったが、つかいかってのいいところがあるかもしれないので置いておく。
        private static readonly Dictionary<IDAlias, EffectID> Units = new Dictionary<IDAlias, EffectID>()
    {
        { IDAlias.Resident, Resident},
        { IDAlias.BugGather, BugGather},
        { IDAlias.BugHoleGoki, BugHoleGoki},
        { IDAlias.BugDrop, BugDrop}
    };

        // キーの値でエフェクトIDの取得
        public static EffectID getID(IDAlias @alias)
        {
            // Checking ContainsKey before using the indexer keeps a missing alias from throwing
            // KeyNotFoundException.
            if (Units.ContainsKey(@alias) == false)
            {
                return new EffectID(0, 0);
            }
            
            return Units[@alias];
        }
    } // end of class IDHolder

    
} // end of namespace Em3100Effect
