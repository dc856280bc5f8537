namespace app
{
    /// <summary>
    /// Base of the per-enemy battle directives that an EnemyBattleDirectivesHolder keeps per game
    /// rank; EnemyThinkBase.battleDirectiveBase returns one and each enemy casts it to its own type.
    /// </summary>
    public class EnemyDirective : via.UserData
    {
    }
}
