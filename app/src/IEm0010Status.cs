namespace app;

/// <summary>
/// Status interface of Em0010; Em0010Status adds no query beyond IEnemyStatus.
/// </summary>
public interface IEm0010Status : IEnemyStatus, ICharacterStatus
{
}
