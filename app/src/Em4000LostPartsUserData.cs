using System;
using System.Collections.Generic;

namespace app
{
    /// <summary>
    /// Lost-part settings of one molded enemy type: for each part that can be cut off, the resist
    /// parts that cut it, the mesh parts hidden and shown, the hit ids skipped from then on and the
    /// effects played. TAlias is the enemy type's effect alias enum.
    /// </summary>
    [Serializable]
    public class MoldedLostPartsUserData<TAlias> : via.UserData
    {
        [Serializable]
        public class Vfx
        {
            public TAlias alias;
        }

        [Serializable]
        public class Unit
        {
            public MoldedActionController.LostPartsUnit.Type lostPartsType;

            /// <summary>
            /// Bit mask of EnemyResistParameter.EnemyResistParts: bit i set means a loss of resist
            /// part i cuts this part.
            /// </summary>
            public uint parts;

            public List<int> offPartsNo = new List<int>();

            public List<int> onPartsNo = new List<int>();

            public List<int> requestSkipID = new List<int>();

            public List<Vfx> vfxs = new List<Vfx>();
        }

        public List<Unit> units = new List<Unit>();
    }

    [Serializable]
    public class Em4000LostPartsUserData : MoldedLostPartsUserData<Em4000Effect.IDAlias>
    {
    }
}
