using System;
using System.Collections.Generic;
using via.attribute;

namespace app
{
    /// <summary>
    /// Battle directives of one enemy type, one per game rank band, under an alias that a think
    /// can be pointed at. A directive named by DirectivesName is used for every rank; otherwise
    /// the directive whose MinRank is the highest one not above the current game rank.
    /// </summary>
    [Serializable]
    public class EnemyBattleDirectivesHolder : via.UserData
    {
        [Serializable]
        public class Unit
        {
            [DataMember]
            public string Name = "";

            /// <summary>
            /// Lowest game rank (0 to 9) this directive is used for.
            /// </summary>
            [DataMember]
            public int MinRank;

            [DataMember]
            public EnemyDirective Directive;
        }

        [DataMember]
        public string Alias = "";

        [DataMember]
        public string DirectivesName = "";

        [DataMember]
        public List<Unit> Directives = new List<Unit>();

        /// <summary>
        /// Returns null only when the holder has no directive. A rank below every MinRank gets the
        /// unit with the lowest MinRank.
        /// </summary>
        public EnemyDirective currentDirective(int gameRank)
        {
            if (!string.IsNullOrEmpty(DirectivesName))
            {
                Unit named = Directives.Find(u => u.Name == DirectivesName);
                if (named != null) return named.Directive;
            }

            Unit found = null;
            Unit lowest = null;
            foreach (Unit unit in Directives)
            {
                if (unit.MinRank <= gameRank && (found == null || found.MinRank < unit.MinRank)) found = unit;
                if (lowest == null || unit.MinRank < lowest.MinRank) lowest = unit;
            }
            if (found == null) found = lowest;
            return found == null ? null : found.Directive;
        }
    }
}
