/*
 * Holds the uint trigger IDs of the EM_HUMAN_MTF sound event list: left/right footstep pairs,
 * landing and body-fall, then a block of PL-prefixed IDs marked Obsolete, which is why System is
 * imported.
 */
using System;

namespace app.wwise
{
  internal class TRIGGER_SND_EVENTLIST_EM_HUMAN_MTF : TRIGGER_BASE
  {
    /// <summary>
    /// These eight SND_AUTO_EM_MTF_ values equal the like-named constants in
    /// TRIGGER_SND_EVENTLIST_EM_MTF_GENERAL, so a change here must be repeated there or the two
    /// classes disagree.
    /// </summary>
    public const uint SND_AUTO_EM_MTF_FS_L_NORMAL = 461374991;
    public const uint SND_AUTO_EM_MTF_FS_R_NORMAL = 2245123392;
    public const uint SND_AUTO_EM_MTF_FS_L_SLIDE = 698009690;
    public const uint SND_AUTO_EM_MTF_FS_R_SLIDE = 2604245430;
    public const uint SND_AUTO_EM_MTF_FS_L_STEP = 382923732;
    public const uint SND_AUTO_EM_MTF_FS_R_STEP = 431948918;
    public const uint SND_AUTO_EM_MTF_FS_LANDING = 3431586594;
    public const uint SND_AUTO_EM_MTF_BODYFALL = 2428146475;
    public const uint SND_MOT_EM_MTF_FS_L_WALK = 653145130;
    public const uint SND_MOT_EM_MTF_FS_R_WALK = 1803332653;
    /// <summary>
    /// Obsolete with only a message makes each use a compiler warning, not an error, so these PL
    /// IDs still build; the message says the trigger ID is to be removed.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_AUTO_PL_MTF_FS_L_NORMAL = 3636714544;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_AUTO_PL_MTF_FS_R_NORMAL = 641322833;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_AUTO_PL_MTF_FS_L_SLIDE = 2354020515;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_AUTO_PL_MTF_FS_R_SLIDE = 1805720322;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_AUTO_PL_MTF_FS_L_STEP = 312332609;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_AUTO_PL_MTF_FS_R_STEP = 2247494892;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_AUTO_PL_MTF_FS_LANDING = 1450594477;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_AUTO_PL_MTF_BODYFALL = 1073976424;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_PL_MTF_FS_LANDING = 4079835587;
  }
}
