namespace app;

/// <summary>
/// Em8550 exposes only the shared enemy status.
/// </summary>
public interface IEm8550Status : IEnemyStatus, ICharacterStatus
{
}
