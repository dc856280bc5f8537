/*
 * Picks one Em8000LostParameterData from a set of ranked units and falls back to a default set.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app.Em8000.Lost
{
    public class
        Em8000LostParameterDataUnit
    {
        [DataMember]
        [SliderAttribute(0.0, 9.0)]
        public int
            Rank;

        [DataMember]
        public Em8000LostParameterData
            Data;
    }

    public class
        Em8000LostParameterDataHolder
            : UserData
    {
        public Em8000LostParameterData
            currentParameter(int rank)
        {
            Em8000LostParameterData
                data
                    = Default;

            int
                max
                    = 0;

            // Keeps the unit with the highest Rank above zero, and on a tie keeps the earlier
            // unit. Ranks 2, 5, 5 select the first rank-5 unit, while an empty list or all ranks
            // of 0 return Default.
            foreach (Em8000LostParameterDataUnit unit in Units)
            {
                if (unit.Rank > max)
                {
                    data = unit.Data;
                    max = unit.Rank;
                }
            }

            return data;
        }
        #region private parameters

        [DataMember]
        Em8000LostParameterData
            Default;

        [DataMember]
        List<Em8000LostParameterDataUnit>
            Units
                = new List<Em8000LostParameterDataUnit>();
        #endregion
    }
}
