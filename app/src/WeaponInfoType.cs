using via;

namespace app
{
    /// <summary>
    /// Declares weapon info types, with Nothing at 0 as the default value.
    /// </summary>
    public enum WeaponInfoType : int
    {
        Nothing = 0,
        Gun = 1,
        Burner = 2,
        GrenadeLauncher = 3,
        CircularSaw = 4,
        ChainSaw = 5,
    }
}
