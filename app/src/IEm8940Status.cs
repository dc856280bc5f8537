namespace app;

/// <summary>
/// Em8940 exposes only the shared enemy status.
/// </summary>
public interface IEm8940Status : IEnemyStatus, ICharacterStatus
{
}
