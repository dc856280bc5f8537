/*
 * Em3000 status flags; AngerRate is the only settable member, and the rest are read-only.
 */
using System;

namespace app;

public interface IEm3000Status : IEnemyStatus, ICharacterStatus
{
    Boolean IsMoveStepIn { get; }
    Boolean IsOpenDoor { get; }
    Boolean IsAnger { get; }
    Single AngerRate { get; set; }

    Boolean IsLeftIKConstraint { get; }
    Boolean IsRightIKConstraint { get; }

}
