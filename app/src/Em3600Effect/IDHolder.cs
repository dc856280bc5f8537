/*
 * Maps each Em3600Effect.IDAlias value listed in Units to a fixed app.EffectID, built once from a
 * pair of uint constants during static initialization. getID is the lookup: it answers from the
 * Units dictionary and, for any alias without an entry, returns a newly built EffectID(0, 0)
 * instead of throwing.
 */
using System.Collections.Generic;

namespace Em3600Effect
{
    /// <summary>
    /// Holds only static state, filled when the type initializes. The individual EffectID fields
    /// are private, so getID is the only way to reach them.
    /// </summary>
    public class IDHolder
    {
        /// <summary>
        /// Each EffectID takes two uint arguments. All the pairs in this class are distinct from
        /// one another, so no two aliases map to the same pair.
        /// </summary>
        private static readonly app.EffectID Resident = new app.EffectID(2u, 0u);
        private static readonly app.EffectID Grapple = new app.EffectID(1u, 1u);
        private static readonly app.EffectID Generate = new app.EffectID(1u, 0u);
        /// <summary>
        /// SneakHint_00 to SneakHint_18 keep the first argument at 0 and count the second up from 0
        /// to 18, one step per alias.
        /// </summary>
        private static readonly app.EffectID SneakHint_00 = new app.EffectID(0u, 0u);
        private static readonly app.EffectID SneakHint_01 = new app.EffectID(0u, 1u);
        private static readonly app.EffectID SneakHint_02 = new app.EffectID(0u, 2u);
        private static readonly app.EffectID SneakHint_03 = new app.EffectID(0u, 3u);
        private static readonly app.EffectID SneakHint_04 = new app.EffectID(0u, 4u);
        private static readonly app.EffectID SneakHint_05 = new app.EffectID(0u, 5u);
        private static readonly app.EffectID SneakHint_06 = new app.EffectID(0u, 6u);
        private static readonly app.EffectID SneakHint_07 = new app.EffectID(0u, 7u);
        private static readonly app.EffectID SneakHint_08 = new app.EffectID(0u, 8u);
        private static readonly app.EffectID SneakHint_09 = new app.EffectID(0u, 9u);
        private static readonly app.EffectID SneakHint_10 = new app.EffectID(0u, 10u);
        private static readonly app.EffectID SneakHint_11 = new app.EffectID(0u, 11u);
        private static readonly app.EffectID SneakHint_12 = new app.EffectID(0u, 12u);
        private static readonly app.EffectID SneakHint_13 = new app.EffectID(0u, 13u);
        private static readonly app.EffectID SneakHint_14 = new app.EffectID(0u, 14u);
        private static readonly app.EffectID SneakHint_15 = new app.EffectID(0u, 15u);
        private static readonly app.EffectID SneakHint_16 = new app.EffectID(0u, 16u);
        private static readonly app.EffectID SneakHint_17 = new app.EffectID(0u, 17u);
        private static readonly app.EffectID SneakHint_18 = new app.EffectID(0u, 18u);
        private static readonly app.EffectID WeakPointHit = new app.EffectID(4u, 0u);
        private static readonly app.EffectID AngryMode = new app.EffectID(1u, 2u);
        private static readonly app.EffectID WindowBrake = new app.EffectID(1u, 3u);
        private static readonly app.EffectID CoreCoverBreak = new app.EffectID(4u, 1u);

        /// <summary>
        /// Static initializers run in textual order, so this dictionary must stay below the fields
        /// it reads. The collection initializer calls Add for each of the 26 entries, so a repeated
        /// alias would throw while the type initializes and break every later use of IDHolder.
        /// </summary>
        private static readonly Dictionary<Em3600Effect.IDAlias, app.EffectID> Units =
            new Dictionary<Em3600Effect.IDAlias, app.EffectID>()
        {
{Em3600Effect.IDAlias.Resident, Resident},
{Em3600Effect.IDAlias.Grapple, Grapple},
{Em3600Effect.IDAlias.Generate, Generate},
{Em3600Effect.IDAlias.SneakHint_00, SneakHint_00},
{Em3600Effect.IDAlias.SneakHint_01, SneakHint_01},
{Em3600Effect.IDAlias.SneakHint_02, SneakHint_02},
{Em3600Effect.IDAlias.SneakHint_03, SneakHint_03},
{Em3600Effect.IDAlias.SneakHint_04, SneakHint_04},
{Em3600Effect.IDAlias.SneakHint_05, SneakHint_05},
{Em3600Effect.IDAlias.SneakHint_06, SneakHint_06},
{Em3600Effect.IDAlias.SneakHint_07, SneakHint_07},
{Em3600Effect.IDAlias.SneakHint_08, SneakHint_08},
{Em3600Effect.IDAlias.SneakHint_09, SneakHint_09},
{Em3600Effect.IDAlias.SneakHint_10, SneakHint_10},
{Em3600Effect.IDAlias.SneakHint_11, SneakHint_11},
{Em3600Effect.IDAlias.SneakHint_12, SneakHint_12},
{Em3600Effect.IDAlias.SneakHint_13, SneakHint_13},
{Em3600Effect.IDAlias.SneakHint_14, SneakHint_14},
{Em3600Effect.IDAlias.SneakHint_15, SneakHint_15},
{Em3600Effect.IDAlias.SneakHint_16, SneakHint_16},
{Em3600Effect.IDAlias.SneakHint_17, SneakHint_17},
{Em3600Effect.IDAlias.SneakHint_18, SneakHint_18},
{Em3600Effect.IDAlias.WeakPointHit, WeakPointHit},
{Em3600Effect.IDAlias.AngryMode, AngryMode},
{Em3600Effect.IDAlias.WindowBrake, WindowBrake},
{Em3600Effect.IDAlias.CoreCoverBreak, CoreCoverBreak},
        };

        public static app.EffectID getID(Em3600Effect.IDAlias alias)
        {
            // ContainsKey guards the indexer, which would throw KeyNotFoundException for a missing
            // key. On every miss, a new EffectID is constructed from (0, 0).
            if (!Units.ContainsKey(alias)) return new app.EffectID(0, 0);
            return Units[alias];
        }
    }
}
