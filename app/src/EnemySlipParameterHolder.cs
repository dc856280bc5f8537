/*
 * Chooses an EnemySlipParameter for a rank from a list of rank thresholds, falling back to a
 * default parameter.
 */
using app;
using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    [Serializable]
    public class EnemySlipParameterHolder : UserData
    {
        [DataMember, Description("外部から指定する際のエイリアス")]
        public string Alias;

        [DataMember]
        EnemySlipParameter DefaultSlipParameter;

        [Serializable]
        public class Unit
        {
            [DataMember, Slider(0.0, 9.0)]
            public int Rank;

            [DataMember]
            public EnemySlipParameter SlipParameter;
        };

        [DataMember]
        List<Unit> Units = new List<Unit>();

        // Rankに従って指定の情報を返す
        public EnemySlipParameter currentSlipParameter(int rank)
        {
            EnemySlipParameter param = DefaultSlipParameter;

            int rankMax = 0;
            foreach (var unit in Units)
            {
                // Picks the unit with the highest Rank not above rank, with later units winning
                // ties. Example: Ranks 2 and 5 with rank 4 give Rank 2's parameter, and rank 1
                // gives DefaultSlipParameter.
                if (rank >= unit.Rank && rankMax <= unit.Rank)
                {
                    rankMax = unit.Rank;
                    param = unit.SlipParameter;
                }
            }

            return param;
        }
    };
}
