/*
 * Lists SM9075 trigger IDs as uint constants on a TRIGGER_BASE subclass, with no methods or state.
 * Each current ID ends in a POS1 to POS6 suffix, and one sound name can carry several suffixes,
 * such as the chair slide at POS3 and POS4, each with its own value. Every member below them is
 * Obsolete, so any reference raises a removal warning.
 */
using System;

namespace app.wwise
{

internal class TRIGGER_SND_EVENTLIST_SM9075 : TRIGGER_BASE
{
    /// <summary>
    /// Each value is const, so it is embedded wherever it is read, and a change here reaches its
    /// users only after they are rebuilt.
    /// </summary>
    public const uint SND_MOT_SM9075_SE_TABLE_BREAK_IMPACT_POS1 = 1396802119u;
    public const uint SND_MOT_SM9075_SE_UTENSILS_BREAK_IMPACT_POS2 = 3897285962u;
    public const uint SND_MOT_SM9075_SE_TABLE_PARTS_DROP_POS3 = 2455829717u;
    public const uint SND_MOT_SM9075_SE_UTENSISL_PARTS_DROP_POS4 = 1597916785u;
    public const uint SND_MOT_SM9075_SE_TABLE_BREAK_DROP_ADD_POS5 = 2433270021u;
    public const uint SND_MOT_SM9075_SE_TABLE_BREAK_DROP_ADD_POS6 = 2759549052u;
    public const uint SND_MOT_SM9075_SE_BREAKABLE_TABLE_CHAIR_SLIDE_POS3 = 1720228511u;
    public const uint SND_MOT_SM9075_SE_BREAKABLE_TABLE_CHAIR_SLIDE_POS4 = 2880591766u;
    public const uint SND_MOT_SM9075_SE_BREAKABLE_TABLE_COLLAPSE_POS1 = 3316841088u;

    /// <summary>
    /// The AUTO-prefixed POS5 and POS6 IDs further down hold different values from the MOT-prefixed
    /// ones above, so swapping the prefix also changes the number.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM9075_SE_BREAKABLE_TABLE_COLLAPSE_POS3 = 2649768073u;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM9075_SE_BREAKABLE_TABLE_CHAIR_SLIDE_POS6 = 1587555116u;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM9075_SE_BREAKABLE_TABLE_CHAIR_SLIDE_POS7 = 1248042862u;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM9075_SE_BREAKABLE_TABLE_COLLAPE_POS3 = 3524180950u;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_AUTO_SM9075_SE_TABLE_BREAK_DROP_ADD_POS5 = 1860763248u;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_AUTO_SM9075_SE_TABLE_BREAK_DROP_ADD_POS6 = 675927371u;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM9075_SE_TABLE_BREAK_IMPACT = 3905841913u;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM9075_SE_UTENSILS_BREAK_IMPACT = 2373137031u;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM9075_SE_TABLE_PARTS_DROP = 2863252220u;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM9075_SE_UTENSISL_PARTS_DROP = 1277720461u;
    /// <summary>
    /// [Deprecated]
    /// テスト用
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint TEST_TRIG = 2701046043u;
}
}
