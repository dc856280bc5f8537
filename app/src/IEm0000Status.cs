namespace app;

/// <summary>
/// Status interface of Em0000; Em0000Status adds no query beyond IEnemyStatus.
/// </summary>
public interface IEm0000Status : IEnemyStatus, ICharacterStatus
{
}
