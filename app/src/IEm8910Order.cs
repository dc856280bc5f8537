/*
 * Em8910 commands: request an action by ActionCode and recover the tentacle.
 */
namespace app;

public interface IEm8910Order : IEnemyOrder, ICharacterOrder
{
    void requestAction(ActionCode actionCode);
    void recoveryTentacle();
}
