namespace app;

/// <summary>
/// Order interface of Em3700; its callers use only what IEnemyOrder gives.
/// </summary>
public interface IEm3700Order : IEnemyOrder, ICharacterOrder
{
}
