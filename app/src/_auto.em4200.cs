/*
 * Em4200 status: the same lost-limb flags and aimedTimer as the Em4000 status, without the
 * besieging flag.
 */
using System;
using app.AI;

namespace app;

public interface IEm4200Status : IEnemyStatus, ICharacterStatus
{
    Boolean isLostLeftArm { get; }
    Boolean isLostRightArm { get; }
    Boolean isLostLeftLeg { get; }
    Boolean isLostRightLeg { get; }
    Boolean isLostArm { get; }
    Boolean isLostLeg { get; }
    Boolean isLostBothLeg { get; }
    Boolean isLostHead { get; }
    Boolean isLost { get; }

    Single aimedTimer { get; }
}
