using via;

namespace app
{
    /// <summary>
    /// Declares the player ids 0 to 7, with Pl0000 at 0 as the default value.
    /// </summary>
    public enum PlayerID : int
    {
        Pl0000  = 0,
        Pl1000  = 1,
        Pl2000  = 2,
        Pl3000  = 3,
        Pl4000  = 4,
        Pl5000  = 5,
        Pl6000  = 6,
        Pl7000  = 7,
    }
}
