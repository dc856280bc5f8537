/*
 * Em8900 status adds an Int32 activeMoveTentacle and a read-only wall-moving flag.
 */
using System;
using app.AI;

namespace app;

public interface IEm8900Status : IEnemyStatus, ICharacterStatus
{
    Int32 activeMoveTentacle { get; }
    Boolean isWallMoving { get; }
}
