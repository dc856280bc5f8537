/*
 * Gives names to 15 unsigned 32-bit constants in an internal class derived from TRIGGER_BASE,
 * which has no other members. The last two carry [Obsolete], so using them compiles with a
 * warning.
 */
namespace app {
namespace wwise {
using System;
using via.wwise;

internal class TRIGGER_SND_EVENTLIST_EM3200_MTF : TRIGGER_BASE
{
    public const uint SND_AUTO_EM_MTF_FS_L_NORMAL = 461374991;

    public const uint SND_AUTO_EM_MTF_FS_R_NORMAL = 2245123392;

    public const uint SND_AUTO_EM_MTF_FS_L_SLIDE = 698009690;

    public const uint SND_AUTO_EM_MTF_FS_R_SLIDE = 2604245430;

    public const uint SND_AUTO_EM_MTF_FS_L_STEP = 382923732;

    public const uint SND_AUTO_EM_MTF_FS_R_STEP = 431948918;

    public const uint SND_MOT_EM_MTF_BODYFALL = 1174101071;

    public const uint SND_MOT_EM_MTF_BODYFALL_KNEE = 38840865;

    public const uint SND_MOT_EM3200_MTF_FS_NORMAL_WALK_MT_WOOD1_L = 3277089424;

    public const uint SND_MOT_EM3200_MTF_FS_NORMAL_WALK_MT_WOOD1_R = 2099165208;

    public const uint SND_MOT_EM3200_MTF_FS_NORMAL_WALK_MT_VINYL_L = 4090469082;

    public const uint SND_MOT_EM3200_MTF_FS_NORMAL_WALK_MT_VINYL_R = 747622209;

    public const uint SND_MOT_EM3200_MTF_BODYFALL_KNEE_MT_WOOD = 4158641758;

    /// <summary>
    /// This and the next name differ from the live L and R NORMAL names only by a trailing
    /// underscore, yet hold different values. A typo in a caller picks another number, flagged only
    /// by the obsolete warning.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_AUTO_EM_MTF_FS_L_NORMAL_ = 2554725349;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_AUTO_EM_MTF_FS_R_NORMAL_ = 1861705348;
}
}
}
