namespace app;

/// <summary>
/// Order interface of Em3300; its callers use only what IEnemyOrder gives.
/// </summary>
public interface IEm3300Order : IEnemyOrder, ICharacterOrder
{
}
