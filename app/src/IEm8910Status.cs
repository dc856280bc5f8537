/*
 * Em8910 status exposes the original local position and rotation. It also has a settable hide
 * flag, attack order and tentacle number, and a read-only tentacle type.
 */
using System;

namespace app;

public interface IEm8910Status : IEnemyStatus, ICharacterStatus
{
    via.vec3 originalLocalPosition { get; }
    via.Quaternion originalLocalRotation { get; }

    Boolean isFinishedHide { get; set; }
    Em8910.ThinkOrder currentAttackOrder { get; set; }

    UInt32 tentacleNo { get; set; }
    Em8910Think.TentacleType tentacleType { get; }
}
