namespace app.wwise
{

/// <summary>
/// Live home of the puzzle-door open triggers that are obsolete in SM9071; the values are
/// identical.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_SM9091 : TRIGGER_BASE
{
    /// <summary>
    /// パズルオープンドア_開く（ギシ音）
    /// 1:「ギイ」という音
    /// 1700435986
    /// </summary>
    public const uint SND_MOT_SM_SE_DOOR_CREAK_OPEN_AFTER_PUZZLE = 1700435986u;

    /// <summary>
    /// パズルオープンドア_開く（開閉SE）
    /// 1:「ガチャ」という音
    /// 3876876000
    /// </summary>
    public const uint SND_MOT_SM_SE_DOOR_OPEN_AFTER_PUZZLE = 3876876000u;

    /// <summary>
    /// パズルオープンドア_開く（エフォート）
    /// 1:「フゥ」という息漏れの音
    /// 1575387798
    /// </summary>
    public const uint EFF_START_8A49480B91824E3FB50A73C51CDFE853 = 1575387798u;
}
}
