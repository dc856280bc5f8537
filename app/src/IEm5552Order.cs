namespace app;

/// <summary>
/// Em5552 adds no commands of its own to the shared enemy commands; its order class handles its
/// think order sets through requestThinkOrder.
/// </summary>
public interface IEm5552Order : IEnemyOrder, ICharacterOrder
{
}
