/*
 * Resolves effect aliases to app.EffectID values from a fixed static table that holds one entry,
 * LostHead.
 */
namespace Em4100Effect
{
    public class IDHolder
    {
        private static readonly app.EffectID LostHead = new app.EffectID(0, 0);

        private static readonly System.Collections.Generic.Dictionary<IDAlias, app.EffectID> Units = new System.Collections.Generic.Dictionary<IDAlias, app.EffectID>{
        { IDAlias.LostHead, LostHead } 
        };

        public static app.EffectID getID(IDAlias alias)
        {
            if (!Units.ContainsKey(alias))
            {
                // An unknown alias gets a newly built EffectID instead of the KeyNotFoundException
                // the dictionary indexer would throw.
                return new app.EffectID(0,0);
            }
            return Units[alias];
        }
    }
}
