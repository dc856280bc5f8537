namespace app;

/// <summary>
/// Order interface of Em0000; its callers use only what IEnemyOrder gives.
/// </summary>
public interface IEm0000Order : IEnemyOrder, ICharacterOrder
{
}
