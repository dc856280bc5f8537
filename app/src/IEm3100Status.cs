using System;

namespace app;

/// <summary>
/// Most members here have setters, so this status interface is also written through by callers.
/// Only IsBugHoleGenerateCancel is read-only.
/// </summary>
public interface IEm3100Status : IEnemyStatus, ICharacterStatus
{
    /// Properties
    /// <summary>
    /// IsLookTarget
    /// </summary>
    Boolean IsLookTarget { get; set; }

    /// <summary>
    /// IsBugHoleHightTension
    /// </summary>
    Boolean IsBugHoleHightTension { get; set; }

    /// <summary>
    /// IsVanishAble
    /// </summary>
    Boolean IsVanishAble { get; set; }

    /// <summary>
    /// IsRunAwayEnd
    /// </summary>
    Boolean IsRunAwayEnd { get; set; }

    /// <summary>
    /// IsCanPatrolDash
    /// </summary>
    Boolean IsCanPatrolDash { get; set; }

    /// <summary>
    /// IsAlreadyPatrolDash
    /// </summary>
    Boolean IsAlreadyPatrolDash { get; set; }

    /// <summary>
    /// HasDoorInPath
    /// </summary>
    Boolean HasDoorInPath { get; set; }

    /// <summary>
    /// RouteFSM
    /// </summary>
    via.fsm.Fsm RouteFSM { get; set; }

    /// <summary>
    /// IsBugHoleGenerateCancel
    /// </summary>
    Boolean IsBugHoleGenerateCancel { get; }
}
