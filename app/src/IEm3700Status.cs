namespace app;

/// <summary>
/// Status interface of Em3700; Em3700Status adds nothing to EnemyStatus.
/// </summary>
public interface IEm3700Status : IEnemyStatus, ICharacterStatus
{
}
