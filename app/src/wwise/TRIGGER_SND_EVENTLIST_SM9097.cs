using System;

namespace app.wwise
{

/// <summary>
/// Lift triggers; each door creak has a matching END trigger, and the creak should be stopped with
/// it.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_SM9097 : TRIGGER_BASE
{
    /// <summary>
    /// エレベーターの左扉が開く音（ギシギシ音）
    /// </summary>
    public const uint SND_MOT_SM9097_SE_LIFT_LEFT_DOOR_OPEN_CREAK = 944553653u;
    /// <summary>
    /// エレベーターの左扉が開く音（ギシギシ音）終了
    /// </summary>
    public const uint SND_MOT_SM9097_SE_LIFT_LEFT_DOOR_OPEN_CREAK_END = 4246889625u;
    /// <summary>
    /// エレベーターの右扉が開く音（ギシギシ音）
    /// </summary>
    public const uint SND_MOT_SM9097_SE_LIFT_RIGHT_DOOR_OPEN_CREAK = 2403472791u;
    /// <summary>
    /// エレベーターの右扉が開く音（ギシギシ音）終了
    /// </summary>
    public const uint SND_MOT_SM9097_SE_LIFT_RIGHT_DOOR_OPEN_CREAK_END = 132923341u;
    /// <summary>
    /// エレベーターの起動音
    /// </summary>
    public const uint SND_FSM_SM9097_SE_LIFT_START = 3897408670u;
    /// <summary>
    /// エレベーターの駆動音
    /// </summary>
    public const uint SND_FSM_SM9097_SE_LIFT_OPERATION_NOISE_LP = 1219054410u;
    /// <summary>
    /// エレベーターの停止音
    /// </summary>
    public const uint SND_FSM_SM9097_SE_LIFT_STOP = 474337940u;
    /// <summary>
    /// エレベーターのがたごと上へ乗り上げる衝撃音
    /// </summary>
    public const uint SND_FSM_SM9097_SE_LIFT_BUMPY_RIDE = 1220784333u;

    /// <summary>
    /// [Deprecated]
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MOT_SM9097_SE_LIFT_RIGHT_DOOR_OPEN_CREA = 1246256259u;

    /// <summary>
    /// [Deprecated]
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint TEST_TRIG = 2701046043u;
}
}
