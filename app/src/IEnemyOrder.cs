/*
 * Enemy commands on top of character orders. They toggle thinking per owner object, request and
 * clear think orders and actions, set up appear and state data, sense vision directly, and take
 * spawn and generator hooks.
 */
using System;
using app.AI;

namespace app;

public interface IEnemyOrder : ICharacterOrder
{
    void requestThinkOff(Object owner);
    void requestThinkOn(Object owner);

    /// <summary>
    /// requestThinkOrder and requestThinkAction return a nullable handle, so callers must allow for
    /// a null result.
    /// </summary>
    AIThinkOrderSetBase.Handle? requestThinkOrder(AIThinkOrderSet orderSet);
    void clearThinkOrder();

    void setThinkState(AIThinkStateSet stateSet);

    AIThinkOrderSetBase.Handle? requestThinkAction(AIThinkActionOrderSet actionSet);
    void clearThinkAction();

    void setThinkAppear(AIThinkAppearSet appearSet);
    void setThinkAppear(AIThinkAppearSet appearSet, AIThinkStateSet stateSet);
    Boolean queryAppearOffsetCoord(AIThinkAppearSet appearSet, out via.vec3 offsetPos, out via.vec3 offsetAng);
    void clearThinkState();

    void senseVisionDirect(via.GameObject target);

    void setProgressiveHandle(UInt32 handle);

    void setSpawnInfo(EnemySpawnInfo spawnInfo, EnemySpawnInfoOptionBase spawnInfoOption);
    void requestOperationFromGenerator(EnemyGenerator.Operation operation);
}
