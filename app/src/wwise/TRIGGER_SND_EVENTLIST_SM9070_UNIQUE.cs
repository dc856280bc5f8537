using System;

namespace app.wwise
{

/// <summary>
/// Trigger IDs for this level object; the values must match the event IDs in the loaded sound data,
/// so renaming a constant is harmless but changing a number silently breaks playback.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_SM9070_UNIQUE : TRIGGER_BASE
{
    /// <summary>
    /// ドアを指定回数叩いても無視された事を知らせるSE
    /// </summary>
    public const uint SND_FSM_SM_SE_DOOR_CLOSE_LOCKED_BY_OTHER_PERSON = 49009593u;
    /// <summary>
    /// 息を切らせたエミリーが扉を素早く開ける動作をした時のドア動作SE
    /// </summary>
    public const uint SND_MOT_SM_SE_DOOR_OPEN_QUICK_BY_EM = 3341138371u;
    /// <summary>
    /// 触れるだけで音を立てるドアにエミリーが触れた時のドア動作SE
    /// </summary>
    public const uint SND_MOT_SM_SE_DOOR_TOUCHED_BY_EM = 1737471736u;
    /// <summary>
    /// 扉を半分以上開けた時に鳴る、ドアが軋む音
    /// </summary>
    public const uint SND_MOT_SM_SE_DOOR_CREAK_SLOW_BY_EM = 3792997422u;
    /// <summary>
    /// 扉を半分以上開けた時に鳴る、ドアが軋む音を止める
    /// </summary>
    public const uint SND_MOT_SM_SE_DOOR_CREAK_STOP_BY_EM = 182580886u;
    /// <summary>
    /// ドアノブを引いて扉を半分位開けた時に鳴る、ドア動作
    /// </summary>
    public const uint SND_MOT_SM_SE_DOOR_OPEN_KNOB_BY_EM = 2450047121u;

    /// <summary>
    /// The obsolete door IDs below carry the same values as the live constants in
    /// TRIGGER_SND_EVENTLIST_SM9085 and SM9093, so callers can switch class without any change in
    /// the sound played.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_LOCKED = 1944120582u;
    /// <summary>
    /// [Deprecated]
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005u;
    /// <summary>
    /// Marked obsolete like its neighbours; any use raises a compiler warning, while the value
    /// stays identical to the SM9085 and SM9093 copy.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805u;

    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM9070_SE_DOOR_OPEN_QUICK = 487333272u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM9070_SE_DOOR_CREAK_FAST = 4131110515u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM9070_SE_DOOR_CLOSE_SLOW = 676646482u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u;
    /// <summary>
    /// この Trigger ID は削除予定です
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u;
}
}
