namespace app;

/// <summary>
/// Em8540 exposes only the shared enemy status.
/// </summary>
public interface IEm8540Status : IEnemyStatus, ICharacterStatus
{
}
