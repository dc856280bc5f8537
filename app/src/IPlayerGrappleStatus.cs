/*
 * Three read-only player flags: grapple, movement forbidden and guard.
 */
using System;

namespace app;

public interface IPlayerGrappleStatus
{
    Boolean isGrapple { get; }
    Boolean isForbidMovement { get; }
    Boolean isGuard { get; }
}
