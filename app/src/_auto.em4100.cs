/*
 * Em4100 status adds only a read-only Single aimedTimer.
 */
using System;
using app.AI;

namespace app;

public interface IEm4100Status : IEnemyStatus, ICharacterStatus
{

    Single aimedTimer { get; }



}
