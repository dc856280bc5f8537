/*
 * Maps each effect Tag to a fixed EffectID held in nested per-group classes, so callers pass a Tag
 * to getEffectID instead of reaching the EffectID fields directly. The Units table is built once
 * during static initialization from the Container fields, and lookups only read it.
 */
namespace app.Em8000.Effect
{
    public static class Em8000EffectID
    {
        public enum Tag
        {
            None,

            Jack_DeadSplash,
            Corpsebag_CompleteSpawn,

            Weapon_Smoke,
            Weapon_Spark,
            
            Core_Damage_Front,
            Core_Damage_Back,
        }

        /// <summary>
        /// Groups the EffectID instances by owner; being private, they are reachable only through
        /// Units and getEffectID.
        /// </summary>
        private static class Container
        {
            public class Jack
            {
                public static readonly EffectID DeadSplash = new EffectID(0, 0);
            }
                
            public class Corpsebag
            {
                public static readonly EffectID CompleteSpawn = new EffectID(0, 0);
            }
            
            public class Weapon
            {
                public static readonly EffectID Smoke = new EffectID(0, 0);
                public static readonly EffectID Spark = new EffectID(0, 1);
            }

            public class Core
            {
                public static readonly EffectID Damage_Front = new EffectID(0, 0);
                public static readonly EffectID Damage_Back = new EffectID(0, 1);
            }
        }
        
        /// <summary>
        /// Of the declared Tag values, every one except None has an entry, so None is the only
        /// declared value for which getEffectID returns null.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<Tag, EffectID> Units
            = new System.Collections.Generic.Dictionary<Tag, EffectID>()
            {
                // ジャック
                { Tag.Jack_DeadSplash, Container.Jack.DeadSplash },
                // 死体袋
                { Tag.Corpsebag_CompleteSpawn, Container.Corpsebag.CompleteSpawn },
                // 武器
                { Tag.Weapon_Smoke, Container.Weapon.Smoke },
                { Tag.Weapon_Spark, Container.Weapon.Spark },
                // コア
                { Tag.Core_Damage_Front, Container.Core.Damage_Front },
                { Tag.Core_Damage_Back, Container.Core.Damage_Back },
            };

        public static EffectID getEffectID(Tag tag)
        {
            // The key check turns a missing tag into null instead of the KeyNotFoundException the
            // indexer would throw, so callers must handle a null result.
            if (!Units.ContainsKey(tag))
            {
                return null;
            }
            
            return Units[tag];
        }
    }
}
