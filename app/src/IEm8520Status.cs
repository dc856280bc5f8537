namespace app;

/// <summary>
/// Em8520 exposes only the shared enemy status.
/// </summary>
public interface IEm8520Status : IEnemyStatus, ICharacterStatus
{
}
