using via;

namespace app
{
    /// <summary>
    /// Weapon ids run from Hand at 0 to Handgun_Albert_Reward at 46, so default(WeaponID) is Hand.
    /// </summary>
    public enum WeaponID : int
    {
        Hand = 0,
        HandAxe = 1,
        CircularSaw = 2,
        Knife = 3,
        Bar = 4,
        Handgun = 5,
        Handgun_M19 = 6,
        Handgun_G17 = 7,
        Handgun_MPM = 8,
        Handgun_Albert = 9,
        ShotGun = 10,
        Shotgun_M37 = 11,
        Shotgun_M37S = 12,
        Shotgun_DB = 13,
        MachineGun = 14,
        Magnum = 15,
        GrenadeLauncher = 16,
        Burner = 17,
        Candle = 18,
        Glasses = 19,
        EvelynRadar = 20,
        LiquidBomb = 21,
        Timebomb = 22,
        Flare = 23,
        Remedy = 24,
        EyeDrops = 25,
        Stimulant = 26,
        Depressant = 27,
        KitchenKnife = 28,
        ChainSaw = 29,
        WoodChip = 30,
        HandLight = 31,
        ChainCutter = 32,
        ScrewDriver = 33,
        Shovel = 34,
        Lantern = 35,
        Roller = 36,
        Scissors = 37,
        Stick = 38,
        LanternBar = 39,
        GlassPiece = 40,
        FireAxe = 41,
        MiaKnife = 42,
        GoldenBar = 43,
        HyperBlaster = 44,
        BarCircularsaw = 45,
        Handgun_Albert_Reward = 46,
        /// <summary>
        /// Num is 47, the count of ids 0 to 46. A new weapon must go before Num with Num raised by
        /// one, and Etc moved past it.
        /// </summary>
        Num = 47,
        /// <summary>
        /// Etc is 48, past Num, so a loop from 0 to Num never reaches it.
        /// </summary>
        Etc = 48,
    }
}
