namespace app;

/// <summary>
/// Em4200 adds no commands of its own to the shared enemy commands; its order class handles its
/// think order sets through requestThinkOrder.
/// </summary>
public interface IEm4200Order : IEnemyOrder, ICharacterOrder
{
}
