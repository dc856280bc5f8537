/*
 * Groups SM9071 trigger IDs as public uint constants on a TRIGGER_BASE subclass, with no methods
 * or state. The first five are current, and every member after them carries the Obsolete
 * attribute, so any reference to one raises a warning with its removal notice. Two of those
 * obsolete values, the SM-prefixed puzzle door creak and open IDs, appear again unmarked in the
 * SM9091 list.
 */
using System;

namespace app.wwise
{

internal class TRIGGER_SND_EVENTLIST_SM9071 : TRIGGER_BASE
{
    public const uint SND_DF_SM_SE_SHADOW_PUZZLE_MARK_ON = 2087870682u;
    public const uint SND_MOT_SM9071_SE_DOOR_GIMMICK_ACTIVATE = 3992820562u;
    /// <summary>
    /// OPEN_START, OPEN and OPEN_END are three distinct IDs, and nothing here enforces the order in
    /// which they are used.
    /// </summary>
    public const uint SND_MOT_SM9071_SE_DOOR_GIMMICK_OPEN_START = 2470440977u;
    public const uint SND_MOT_SM9071_SE_DOOR_GIMMICK_OPEN = 990833567u;
    public const uint SND_MOT_SM9071_SE_DOOR_GIMMICK_OPEN_END = 2582874838u;

    /// <summary>
    /// [Deprecated]
    /// エフェクト再生開始
    /// パズルオープンドア_SM9071_ミドル_3F6B27F196D34DDC9B6084A03055E87B
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint EFF_START_3F6B27F196D34DDC9B6084A03055E87B = 4109669979u;

    /// <summary>
    /// [Deprecated]
    /// パズルオープンドア_開く（ギシ音）
    /// 1700435986
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM_SE_DOOR_CREAK_OPEN_AFTER_PUZZLE = 1700435986u;

    /// <summary>
    /// [Deprecated]
    /// パズルオープンドア_開く（開閉SE）
    /// 3876876000
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM_SE_DOOR_OPEN_AFTER_PUZZLE = 3876876000u;

    /// <summary>
    /// [Deprecated]
    /// パズルの結果手に入った鍵で開けられるドアを開けると鳴る
    /// 3875472106
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM9071_SE_DOOR_CREAK_OPEN_AFTER_PUZZLE = 3875472106u;

    /// <summary>
    /// [Deprecated]
    /// パズルの結果手に入った鍵で開けられるドアを開けると鳴る
    /// 3218413609
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM9071_SE_DOOR_OPEN_AFTER_PUZZLE = 3218413609u;

    /// <summary>
    /// [Deprecated]
    /// テスト用
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint TEST_TRIG = 2701046043u;
}
}
