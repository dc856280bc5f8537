namespace app;

/// <summary>
/// Status interface of Em3300; Em3300Status adds nothing to EnemyStatus.
/// </summary>
public interface IEm3300Status : IEnemyStatus, ICharacterStatus
{
}
