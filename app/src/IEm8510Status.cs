namespace app;

/// <summary>
/// Em8510 exposes only the shared enemy status.
/// </summary>
public interface IEm8510Status : IEnemyStatus, ICharacterStatus
{
}
