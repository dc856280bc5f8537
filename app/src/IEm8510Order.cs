namespace app;

/// <summary>
/// Em8510 adds no commands of its own to the shared enemy commands; its order class handles its
/// think order sets through requestThinkOrder.
/// </summary>
public interface IEm8510Order : IEnemyOrder, ICharacterOrder
{
}
