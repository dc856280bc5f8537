/*
 * Maps EM5400 sound effect names to unsigned 32-bit trigger IDs held as compile-time constants, in
 * a live block followed by a long obsolete block. The live block mixes SND_MOT_ entries with
 * SND_DF_ entries, several of which come as a name and a STOP_ counterpart. Only the names pair
 * them; nothing in the class ties the two values together. System is imported for the Obsolete
 * attribute, and every reference to a member of the obsolete block compiles with a warning rather
 * than an error.
 */
using System;

namespace app.wwise {
/// <summary>
/// The class is internal and has only const members, so it can be used only inside its assembly.
/// Its values are copied into each referencing expression at compile time, and no instance is ever
/// needed.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_EM5400_SE : TRIGGER_BASE
{
    /// <summary>
    /// Foot entries come in HARD and SOFT variants for landing and for the pivot turn, while
    /// walking has only a HARD entry.
    /// </summary>
    public const uint SND_MOT_EM5400_FT_LANDING_MTF_HARD = 2131223597U;
    public const uint SND_MOT_EM5400_FT_LANDING_MTF_SOFT = 139841866U;
    public const uint SND_MOT_EM5400_FT_PIVOT_TURN_MTF_HARD = 2342681055U;
    public const uint SND_MOT_EM5400_FT_PIVOT_TURN_MTF_SOFT = 543092312U;
    public const uint SND_MOT_EM5400_FT_WALK_MTF_HARD = 183091339U;
    public const uint SND_MOT_EM5400_MVT_BODY_STAND_MENACE_STARTS = 2065909533U;
    public const uint SND_MOT_EM5400_MVT_BODY_STAND_V1 = 3493433360U;
    /// <summary>
    /// MVT_DEATH_EXP is the live death entry; the plain MVT_DEATH in the obsolete block holds a
    /// different value.
    /// </summary>
    public const uint SND_MOT_EM5400_MVT_DEATH_EXP = 3297402290U;
    public const uint SND_MOT_EM5400_MVT_GROUND_DAMAGE = 3361349905U;
    public const uint SND_MOT_EM5400_MVT_HOVERING_STAND = 1331245693U;
    public const uint SND_MOT_EM5400_MVT_LANDING = 1880475431U;
    public const uint SND_MOT_EM5400_MVT_RAMMING_ATTACK = 756317682U;
    public const uint SND_MOT_EM5400_MVT_RECOVER = 2106033758U;
    public const uint SND_MOT_EM5400_MVT_STINGER_ATTACK_BODY = 1022030357U;
    public const uint SND_MOT_EM5400_MVT_STINGER_ATTACK_STINGER = 1499552896U;
    public const uint SND_MOT_EM5400_MVT_STINGER_STAND_V1 = 3593018240U;
    public const uint SND_MOT_EM5400_MVT_WING_BORY_STAND_MENACE_STARTS = 2767351707U;
    public const uint SND_MOT_EM5400_MVT_WING_HOVERING_SIDE = 1453023551U;
    public const uint SND_MOT_EM5400_MVT_WING_HOVERING_STAND = 669824337U;
    public const uint SND_MOT_EM5400_MVT_WING_LOW_DAMAGE = 3518725329U;
    public const uint SND_MOT_EM5400_MVT_WING_STAND_HOVERING = 3176469944U;
    public const uint SND_MOT_EM5400_MVT_BORN = 686641450U;
    /// <summary>
    /// This entry uses a DF_SND_ prefix instead of the SND_DF_ order of its neighbours, so a search
    /// by prefix will miss it.
    /// </summary>
    public const uint DF_SND_EM5400_SE_KILLED = 3108038175U;
    public const uint SND_DF_EM5400_SE_MVMT_FLYING = 1040381513U;
    /// <summary>
    /// The STOP_ entries here and in the flame pair below hold values unrelated to their partners,
    /// so each must be looked up by its own name.
    /// </summary>
    public const uint SND_DF_STOP_EM5400_SE_MVMT_FLYING = 821584576U;
    public const uint SND_DF_EM5400_SE_DMG_COVERED_WITH_FLAME = 3821600124U;
    /// <summary>
    /// The obsolete block below holds stinger, wing, walk and movement entries. Wherever a name
    /// there has a STOP_ counterpart, both halves of the pair are retired together.
    /// </summary>
    public const uint SND_DF_STOP_EM5400_SE_DMG_COVERED_WITH_FLAME = 3262198771U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_EM5400_MVT_WING_MOVE = 164937212U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_MVT_DEATH = 3678035040U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_SE_ATK_STINGER_IN_L = 685305314U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_SE_ATK_STINGER_IN_M = 595220662U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_SE_ATK_STINGER_IN_S = 1330654883U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_SE_ATK_STINGER_OUT_L = 1638870919U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_SE_ATK_STINGER_OUT_S = 3549593485U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_SE_ATK_STINGER_SUCKING = 3247621267U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_SE_ATK_WING = 2440655984U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_SE_MVMT_LAND = 3984422672U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_SE_FS_WALK = 526620172U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_STOP_EM5400_SE_FS_WALK = 2537815976U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_SE_MVMT_HUM_AND_MOVE_LP = 150665057U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_STOP_EM5400_SE_MVMT_HUM_AND_MOVE_LP = 1728296808U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_SE_MVMT_L = 2520992144U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_STOP_EM5400_SE_MVMT_L = 988869762U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_SE_MVMT_M = 1752491404U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_STOP_EM5400_SE_MVMT_M = 2256529077U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_SE_MVMT_S = 1403523844U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_STOP_EM5400_SE_MVMT_S = 3632511475U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM5400_SE_SIGN_VOICE_S = 3289495483U;
}
}
