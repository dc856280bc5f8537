/*
 * Em8100 status adds damage, grab, descend and turn flags. It also has three flag-and-rate pairs
 * for anger, splash and splash-all, where only the Single rates are settable.
 */
using System;

namespace app;

public interface IEm8100Status : IEnemyStatus, ICharacterStatus
{
    Boolean IsWeakDamage { get; }
    Boolean IsDropDamage { get; }
    Boolean IsTremors { get; }
    Boolean IsGrab { get; }
    Boolean IsIdleGrab { get; }
    Boolean IsGrabClimb { get; }
    Boolean IsGrabDescend { get; }
    Boolean IsGrabTurn { get; }
    Boolean IsDescend { get; }
    Boolean IsBeamTurn { get; }
    Boolean IsAnger { get; }
    Single AngerRate { get; set; }

    Boolean IsSplash { get; }
    Single SplashRate { get; set; }
    Boolean IsSplashAll { get; }
    Single SplashAllRate { get; set; }
}
