/*
 * Em4000 status: read-only lost-limb flags for each arm, leg and the head, with combined variants,
 * plus an aimed timer and a besieging flag.
 */
using System;
using app.AI;

namespace app;

public interface IEm4000Status : IEnemyStatus, ICharacterStatus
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

    Boolean isBesieging { get; }


}
