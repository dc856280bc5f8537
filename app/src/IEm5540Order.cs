namespace app;

/// <summary>
/// Em5540 adds no commands of its own to the shared enemy commands; its order class handles its
/// think order sets through requestThinkOrder.
/// </summary>
public interface IEm5540Order : IEnemyOrder, ICharacterOrder
{
}
