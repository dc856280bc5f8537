/*
 * Holds EM5400 voice trigger IDs as unsigned 32-bit constants. The Obsolete attribute from System
 * marks the retired ones, so any use of them raises a compiler warning.
 */
using System;

namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_EM5400_V : TRIGGER_BASE
{
    /// <summary>
    /// The underscore-prefixed entries and the obsolete unprefixed ones below share the rest of
    /// their names but hold different values. Dropping or adding the leading underscore therefore
    /// selects another trigger.
    /// </summary>
    public const uint _SND_MOT_EM5400_VO_APPEAR = 2728201854U;
    public const uint _SND_MOT_EM5400_VO_ATTACK_S = 911612809U;
    public const uint _SND_MOT_EM5400_VO_DAMAGE_S = 4220566423U;
    public const uint _SND_MOT_EM5400_VO_DAMAGE_L = 1747245798U;
    public const uint _SND_MOT_EM5400_VO_DEATH = 1750071117U;
    public const uint SND_MOT_EM5400_VO_STAND_V1 = 1418861603U;
    public const uint SND_MOT_EM5400_VO_STAND_MENACE_STARTS = 377825995U;
    public const uint SND_MOT_EM5400_VO_STAND_MENACE = 3039463488U;
    public const uint SND_MOT_EM5400_VO_RAMMING_ATTACK_SIGN = 411579077U;
    public const uint SND_MOT_EM5400_VO_RAMMING_ATTACK = 1350575008U;
    public const uint SND_MOT_EM5400_VO_STINGER_ATTACK_SIGN = 2765877768U;
    public const uint SND_MOT_EM5400_VO_STINGER_ATTACK = 229116610U;
    public const uint SND_MOT_EM5400_VO_GROUND_DAMAGE = 2033136374U;
    public const uint SND_MOT_EM5400_VO_LOW_DAMAGE = 1377266858U;
    public const uint SND_MOT_EM5400_VO_RECOVER = 898050131U;
    /// <summary>
    /// DEATH differs from APPEAR, ATTACK_S and the two DAMAGE entries because it is live in both
    /// spellings. This one and the underscore-prefixed one above hold different values.
    /// </summary>
    public const uint SND_MOT_EM5400_VO_DEATH = 2436021259U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_VO_APPEAR = 3164010885U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_VO_ATTACK_S = 3984208699U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_VO_DAMAGE_S = 293141206U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_VO_DAMAGE_L = 1340007037U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint TEST_TRIG = 2701046043U;
}
}
