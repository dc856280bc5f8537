/*
 * Lists EM6100 sound effect trigger IDs as unsigned 32-bit constants. A live block of motion and
 * automatic cloth movement entries comes first. It is followed by an obsolete block marked with
 * the System Obsolete attribute, so any use of those entries compiles with a warning. Several
 * obsolete names are shorter or reordered forms of live ones and hold different values, so
 * matching a name only by a shared prefix can select the wrong trigger.
 */
using System;

namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_EM6100_SE : TRIGGER_BASE
{
    public const uint SND_MOT_EM6100_SE_BODYFALL_KNEE = 2387508815U;
    public const uint SND_MOT_EM6100_SE_BODYFALL = 1935297019U;
    public const uint SND_MOT_EM6100_SE_KNOCK_WINDOW = 3312387956U;
    public const uint SND_MOT_EM6100_SE_STABBED_BY_FATHER = 2113108786U;
    /// <summary>
    /// These SND_AUTO_EM_SE_ cloth entries have no EM6100 number in their names, unlike the rest of
    /// this class, so a search by class number misses them.
    /// </summary>
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SILENCE = 3542504560U;
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_CROSS_LEG = 576503695U;
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_LIFTING_KNEE = 682448458U;
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_ARM = 4022135067U;
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_SHOULDER = 463657955U;
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_ARM = 1518830334U;
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_SHOULDER = 1891297830U;
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_HARD = 1293716172U;
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_SMALL = 202876877U;
    /// <summary>
    /// HEAD_CUT_FIRST_2CH is live while the shorter HEAD_CUT_2CH below is obsolete, and the two
    /// hold different values.
    /// </summary>
    public const uint SND_MOT_EM6100_C03E02_HEAD_CUT_FIRST_2CH = 3128353762U;
    public const uint SND_MOT_EM6100_SE_C03E02_DOWN_2CH = 1303096129U;
    public const uint SND_MOT_EM6100_SE_C03E02_KICKED_2CH = 1637243072U;
    public const uint SND_MOT_EM6100_SE_C03E02_PULL_2CH = 890275390U;
    public const uint SND_MOT_EM6100_SE_HOLSTER1 = 2629163350U;
    public const uint SND_MOT_EM6100_SE_HOLSTER2 = 1405427499U;
    /// <summary>
    /// The 10, 13 and 14 entries here with hand suffixes, and the 11 entry with a chest suffix, are
    /// the live forms. The plain-numbered 09, 10, 11, 13 and 14 entries in the obsolete block, plus
    /// a 07 left-hand entry, hold different values.
    /// </summary>
    public const uint SND_MOT_EM6100_SE_MEET_DAVE_CLOTH_MVMT_10_L_HAND = 3626481963U;
    public const uint SND_MOT_EM6100_SE_MEET_DAVE_CLOTH_MVMT_11_CHEST = 655976010U;
    public const uint SND_MOT_EM6100_SE_MEET_DAVE_CLOTH_MVMT_13_R_HAND = 2303012624U;
    public const uint SND_MOT_EM6100_SE_MEET_DAVE_CLOTH_MVMT_14_R_HAND = 913395463U;
    public const uint SND_MOT_EM6100_SE_MEET_DAVE_CLOTH_MVMT_RUSTLE_POCKET = 936194272U;
    /// <summary>
    /// The five pocket knife entries are numbered 01 to 05 but have unrelated values, so no value
    /// can be computed from another by its suffix.
    /// </summary>
    public const uint SND_MOT_EM6100_SE_MEET_DAVE_POCKET_KNIFE_01 = 721986662U;
    public const uint SND_MOT_EM6100_SE_MEET_DAVE_POCKET_KNIFE_02 = 2573810866U;
    public const uint SND_MOT_EM6100_SE_MEET_DAVE_POCKET_KNIFE_03 = 1687382344U;
    public const uint SND_MOT_EM6100_SE_MEET_DAVE_POCKET_KNIFE_04 = 2538338728U;
    public const uint SND_MOT_EM6100_SE_MEET_DAVE_POCKET_KNIFE_05 = 3271915455U;
    public const uint SND_MOT_EM6100_SE_C03E01_MVT_MIX = 1786992528U;
    /// <summary>
    /// The obsolete block below includes five C03E02 hit entries numbered 01 to 05, and none of
    /// them has a live counterpart in this class.
    /// </summary>
    public const uint SND_MOT_EM6100_SE_C03E01_DAVE_WINDOW_KNOCKING = 1419169269U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM6100_C03E02_HEAD_CUT_2CH = 4067248537U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_AUTO_EM6100_SE_MEET_DAVE_CLOTH_MVMT_07_L_HAND = 1155234956U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM6100_SE_MEET_DAVE_CLOTH_MVMT_09 = 990310462U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM6100_SE_MEET_DAVE_CLOTH_MVMT_10 = 1746557798U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_AUTO_EM6100_SE_MEET_DAVE_CLOTH_MVMT_11 = 90456343U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM6100_SE_MEET_DAVE_CLOTH_MVMT_13 = 909755924U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM6100_SE_MEET_DAVE_CLOTH_MVMT_14 = 670809415U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM6100_SE_C03E02_HIT_01 = 4122523055U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM6100_SE_C03E02_HIT_02 = 1958080272U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM6100_SE_C03E02_HIT_03 = 3339036887U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM6100_SE_C03E02_HIT_04 = 610619635U;

    /// <summary>この Trigger ID は削除予定です</summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_EM6100_SE_C03E02_HIT_05 = 1099994973U;
}
}
