/*
 * Turns a TypeLabel into the physics system's material index. Index looks up the string at the
 * same position in Name through via.physics.System.getMaterialIdIndex on its first read and caches
 * the result. If that lookup returns a negative value, it looks up the entry paired with NoneA
 * instead. Later changes to Type do not update an index that has already been cached.
 */
using System;
using via;
using via.physics;
using via.motion;

namespace app.Collision
{
    public class MaterialId
    {
        public enum TypeLabel
        {
            SoilA,
            SandA,
            GravelA,
            SloughA,
            StoneA,
            StoneB,
            StoneC,
            BrickA,
            PlasterA,
            RubbleA,
            WoodA,
            WoodB,
            WoodCreakC,
            GrassA,
            GrassB,
            GrassC,
            GrassD,
            IronA,
            IronB,
            IronNetC,
            PlasticA,
            PlasticWoodB,
            PlasticConcreteC,
            VinylA,
            VinylWoodB,
            VinylConcreteC,
            GumA,
            GlassA,
            GlassPieceB,
            ClothA,
            ClothWoodB,
            ClothConcreteC,
            PaperA,
            PaperWoodB,
            PaperConcreteC,
            MeatA,
            FoodA,
            FurA,
            InsectA,
            WaterA,
            WaterB,
            WaterC,
            WaterDeepD,
            NoneA
        }
        /// <summary>
        /// Entries pair with TypeLabel by position: entry i is looked up for the label whose
        /// numeric value is i, so both lists must keep the same order.
        /// </summary>
        private string[] Name = new string[] {"EmSoilA",
"EmSandA",
"EmGravelA",
"EmSloughA",
"EmStoneA",
"EmStoneB",
"EmStoneC",
"EmBrickA",
"EmPlasterA",
"EmRubbleA",
"EmWoodA",
"EmWoodB",
"EmWoodCreakC",
"EmGrassA",
"EmGrassB",
"EmGrassC",
"EmGrassD",
"EmIronA",
"EmIronB",
"EmIronNetC",
"EmPlasticA",
"EmPlasticWoodB",
"EmPlasticConcreteC",
"EmVinylA",
"EmVinylWoodB",
"EmVinylConcreteC",
"EmGumA",
"EmGlassA",
"EmGlassPieceB",
"EmClothA",
"EmClothWoodB",
"EmClothConcreteC",
"EmPaperA",
"EmPaperWoodB",
"EmPaperConcreteC",
"EmMeatA",
"EmFoodA",
"EmFurA",
"EmInsectA",
"EmWaterA",
"EmWaterB",
"EmWaterC",
"EmWaterDeepD",
"EmNoneA",
"EmMoldA" };

        public TypeLabel Type = TypeLabel.NoneA;
        /// <summary>
        /// -1 means "not looked up yet"; any non-negative value is reused by later reads of Index.
        /// </summary>
        private int _Index = -1;

        public UInt32 Index
        {
            get
            {
                if (_Index < 0)
                {
                    _Index = (int)via.physics.System.getMaterialIdIndex(Name[(int)Type]);
                    if (_Index < 0)
                    {
                        // Name[43] is "EmNoneA", the entry paired with TypeLabel.NoneA, so an
                        // unknown material resolves to the "none" material.
                        _Index = (int)via.physics.System.getMaterialIdIndex(Name[43]);
                    }
                }
                return (uint)_Index;
            }
        }
    }
}
