/*
 * Em3600 status on top of enemy and character status. It covers strafing, grapple and wall
 * attacks, sneaking, hiding, two-leg and four-leg movement, climb and descend areas, and attack
 * timing flags.
 */
using System;

namespace app;

public interface IEm3600Status : IEnemyStatus, ICharacterStatus
{
    Boolean IsStrafe { get; }
    Boolean IsGrappleAttack { get; }
    /// <summary>
    /// IsGrappleAttackHit, IsSneakAttackable, IsForbidFall, IsGrappleAimDamageFail and IsMenace
    /// have setters, so outside code can write them; every other flag here is read-only.
    /// </summary>
    Boolean IsGrappleAttackHit { get; set; }
    Boolean IsWallAttack { get; }
    Boolean IsSneak { get; }
    Boolean IsSneakAttackable { get; set; }
    Boolean IsHide { get; }
    Boolean IsAppear { get; }
    Boolean IsGrappleLerp { get; }
    Boolean IsAdjustRevived { get; }
    Boolean IsWallStickEnable { get; }
    Boolean IsCommonLerp { get; }
    Boolean IsTwoLegMove { get; }
    Boolean IsFourLegMove { get; }
    Boolean IsInClimbArea { get; }
    Boolean IsInDescendArea { get; }
    Boolean IsNearVerticalEdge { get; }
    Boolean IsGroundStay { get; }
    Boolean IsFireSlip { get; }
    Boolean IsLastMode { get; }
    Boolean IsCanSideStep { get; }
    Boolean IsCanAttackInterval { get; }
    Boolean IsForbidFall { get; set; }
    Boolean IsGrappleAimDamageFail { get; set; }
    Boolean IsMenace { get; set; }
    Boolean IsMoveMotionSpeedChange { get; }
}
