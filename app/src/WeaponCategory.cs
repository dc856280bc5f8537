using via;

namespace app
{
    /// <summary>
    /// Declares weapon categories, with Melee at 0 as the default value.
    /// </summary>
    public enum WeaponCategory : int
    {
        Melee = 0,
        Gun = 1,
        Others = 2,
    }
}
