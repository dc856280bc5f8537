/*
 * Em8950 adds one command to the enemy orders: requestAction by ActionCode.
 */
namespace app;

public interface IEm8950Order : IEnemyOrder, ICharacterOrder
{
    void requestAction(ActionCode actionCode);
}
