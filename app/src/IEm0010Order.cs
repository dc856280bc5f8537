namespace app;

/// <summary>
/// Order interface of Em0010; its callers use only what IEnemyOrder gives.
/// </summary>
public interface IEm0010Order : IEnemyOrder, ICharacterOrder
{
}
