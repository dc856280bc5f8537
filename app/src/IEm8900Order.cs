namespace app;

/// <summary>
/// Em8900 adds no commands of its own to the shared enemy commands; its order class handles its
/// think order sets through requestThinkOrder.
/// </summary>
public interface IEm8900Order : IEnemyOrder, ICharacterOrder
{
}
