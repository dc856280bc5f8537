namespace app;

/// <summary>
/// Em4100 adds no commands of its own to the shared enemy commands; its order class handles its
/// think order sets through requestThinkOrder.
/// </summary>
public interface IEm4100Order : IEnemyOrder, ICharacterOrder
{
}
