namespace app;

/// <summary>
/// Em8530 exposes only the shared enemy status.
/// </summary>
public interface IEm8530Status : IEnemyStatus, ICharacterStatus
{
}
