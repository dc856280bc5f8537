using via;

namespace app
{
    /// <summary>
    /// Declares the player voice attack types, with Normal at 0 as the default value.
    /// </summary>
    public enum PlayerVoiceAttackType : int
    {
        Normal = 0,
        Battle = 1,
    }
}
