/*
 * Lists crow sound trigger IDs as unsigned 32-bit compile-time constants, live entries first and
 * obsolete ones after. System is imported only for the Obsolete attribute, which makes any use of
 * the trailing IDs raise a compiler warning.
 */
using System;

namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_EM5200_SE : TRIGGER_BASE
{
    public const uint SND_MOT_EM5200_SE_CROW_A_CAW = 4205314939U;
    public const uint SND_MOT_EM5200_SE_CROW_B_CAW = 841444538U;
    public const uint SND_MOT_EM5200_SE_CROW_C_CAW = 871283753U;
    public const uint SND_MOT_EM5200_SE_CROW_A_FLAP = 3956901752U;
    public const uint SND_MOT_EM5200_SE_CROW_A_FLY_AWAY = 3046264115U;
    public const uint SND_MOT_EM5200_SE_CROW_B_FLY_AWAY = 279272498U;
    public const uint SND_MOT_EM5200_SE_CROW_C_FLY_AWAY = 3436013125U;
    public const uint SND_MOT_EM5200_SE_CROW_C_FLAP = 3284468030U;
    public const uint SND_MOT_EM5200_SE_CROW_A_PECKING = 909386555U;
    public const uint SND_MOT_EM5200_SE_CROW_B_PECKING = 3890208853U;
    public const uint SND_MOT_EM5200_SE_CROW_C_PECKING = 1696198090U;
    public const uint SND_MOT_EM5200_SE_CROW_D_PECKING = 351584978U;
    /// <summary>
    /// The live SND_MOT_ E pecking entry has a different value from the obsolete SND_AUTO_ one
    /// below. Crow B has no live flap entry, only the obsolete one.
    /// </summary>
    public const uint SND_MOT_EM5200_SE_CROW_E_PECKING = 3460158175U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5200_SE_CROW_B_FLAP = 1483894191U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_AUTO_EM5200_SE_CROW_E_PECKING = 2812218684U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint TEST_TRIG = 2701046043U;
}
}
