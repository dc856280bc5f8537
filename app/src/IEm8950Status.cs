namespace app;

/// <summary>
/// Em8950 exposes only the shared enemy status.
/// </summary>
public interface IEm8950Status : IEnemyStatus, ICharacterStatus
{
}
