/*
 * Lists the UInt32 trigger IDs for the EM3100 sound effects as named constants. They fall into
 * EM3100-specific attack sounds, movement and whoosh sounds shared across enemies, a damage pair,
 * grapple and lantern sounds, and twelve door IDs kept under an Obsolete mark. The class has no
 * state and no methods, so callers only read the constants by name. Because the values are const,
 * each use is replaced by the literal value when the referencing code is compiled.
 */
using System;

namespace app.wwise
{
  /// <summary>
  /// Every member is a const and therefore implicitly static, so the IDs are read through the class
  /// name and no instance is ever needed.
  /// </summary>
  internal class TRIGGER_SND_EVENTLIST_EM3100_SE : TRIGGER_BASE
  {
    /// <summary>
    /// Values such as 4084615590 lie above Int32.MaxValue (2147483647), which is why the field type
    /// is UInt32 and the literal has a U suffix; read as a signed 32-bit int, this one would come
    /// out as -210351706.
    /// </summary>
    public const UInt32 SND_MOT_EM3100_SE_ATK_INSECTS_FROM_MOUTH = 4084615590U; // 口からでる SE
    public const UInt32 SND_DF_EM3100_SE_ATK_INSECTS_FROM_BODY = 2973173854U;
    /// <summary>
    /// Apart from the STOP_ segment, this name matches the constant above it. The same naming pairs
    /// INSECTS_GENERATE with its own STOP_ constant, and EM_DMG_ATTRIBUTION further down.
    /// </summary>
    public const UInt32 SND_DF_STOP_EM3100_SE_ATK_INSECTS_FROM_BODY = 3669539488U;
    public const UInt32 SND_MOT_EM3100_SE_ATK_INSECTS_BORN = 1492866723U; // バグを出したときにだす暖簾をかきわける SE
    public const UInt32 SND_DF_EM3100_SE_ATK_INSECTS_GENERATE = 4225955124U; // バグを出したときにだすバグがはりつく（攻撃にいくなど）
    public const UInt32 SND_DF_STOP_EM3100_SE_ATK_INSECTS_GENERATE = 3065028592U;
    public const UInt32 SND_DF_EM3100_SE_ATK_INSECTS_GENERATE_END = 2269722009U;

    // EM共通
    public const UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_SILENCE = 3542504560U;
    /// <summary>
    /// The shared block runs down to SND_MOT_EM_SE_MVMT_BODY_SQUEEZE, and none of its names carry
    /// the 3100 segment that the attack IDs above use.
    /// </summary>
    public const UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_CROSS_LEG = 576503695U;
    public const UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_LIFTING_KNEE = 682448458U;
    public const UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_ARM = 4022135067U;
    public const UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_SHOULDER = 463657955U;
    public const UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_ARM = 1518830334U;
    public const UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_SHOULDER = 1891297830U;
    public const UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_HARD = 1293716172U;
    public const UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_SMALL = 202876877U;
    public const UInt32 SND_MOT_EM_WHOOSH_FLYING = 758067865U;
    public const UInt32 SND_MOT_EM_SE_WHOOSH_SCRUB_CLOTH = 574092518U;
    public const UInt32 SND_MOT_EM_SE_WHOOSH_SWING_ARM_L = 4292374704U;
    public const UInt32 SND_MOT_EM_SE_WHOOSH_SWING_ARM_R = 3265406483U;
    public const UInt32 SND_MOT_EM_SE_WHOOSH_SWING_LEG_L = 4129141249U;
    public const UInt32 SND_MOT_EM_SE_WHOOSH_SWING_LEG_R = 460388803U;
    public const UInt32 SND_MOT_EM_SE_MVMT_CLOTH_DODGE = 242364298U;
    public const UInt32 SND_MOT_EM_SE_MVMT_HAND_CATCH = 1250037231U;
    public const UInt32 SND_MOT_EM_SE_MVMT_BODY_GRAB_L = 3557825581U;
    public const UInt32 SND_MOT_EM_SE_MVMT_BODY_GRAB_R = 195485060U;
    public const UInt32 SND_MOT_EM_SE_MVMT_BODY_SQUEEZE = 1991124902U;

    public const UInt32 SND_DF_EM_DMG_ATTRIBUTION = 3518071202U;
    public const UInt32 SND_DF_STOP_EM_DMG_ATTRIBUTION = 4147760645U;

    public const UInt32 SND_MOT_EM3100_SE_GRAPPLE2_CATCH = 1329053221U;
    public const UInt32 SND_MOT_EM3100_SE_GRAPPLE2_THROW = 4224075445U;
    public const UInt32 SND_MOT_EM3100_SE_LANTERN_DROP = 4249576622U;

    /// <summary>
    /// Each of the twelve door IDs from here down is marked Obsolete without the error flag, so
    /// code that still references them builds but gets an obsolete warning. The set covers six door
    /// actions, each once for the left hand and once for the right.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const UInt32 SND_MOT_SM_SE_DOOR_CLOSE_SLOW_BY_EM_L_HAND = 3978795809U; /// dummy: エネミーの共通ドア動作
    [Obsolete("この Trigger ID は削除予定です")]
    public const UInt32 SND_MOT_SM_SE_DOOR_CREAK_SLOW_BY_EM_L_HAND = 1026733180U; /// dummy: エネミーの共通ドア動作
    [Obsolete("この Trigger ID は削除予定です")]
    public const UInt32 SND_MOT_SM_SE_DOOR_CREAK_STOP_BY_EM_L_HAND = 2469482032U; /// dummy: エネミーの共通ドア動作
    [Obsolete("この Trigger ID は削除予定です")]
    public const UInt32 SND_MOT_SM_SE_DOOR_OPEN_KNOB_BY_EM_L_HAND = 2678074441U; /// dummy: エネミーの共通ドア動作
    [Obsolete("この Trigger ID は削除予定です")]
    public const UInt32 SND_MOT_SM_SE_DOOR_OPEN_QUICK_BY_EM_L_HAND = 1273147403U; /// dummy: エネミーの共通ドア動作
    [Obsolete("この Trigger ID は削除予定です")]
    public const UInt32 SND_MOT_SM_SE_DOOR_TOUCHED_BY_EM_L_HAND = 3526270684U; /// dummy: エネミーの共通ドア動作
    [Obsolete("この Trigger ID は削除予定です")]
    public const UInt32 SND_MOT_SM_SE_DOOR_CLOSE_SLOW_BY_EM_R_HAND = 30296871U; /// dummy: エネミーの共通ドア動作
    [Obsolete("この Trigger ID は削除予定です")]
    public const UInt32 SND_MOT_SM_SE_DOOR_CREAK_SLOW_BY_EM_R_HAND = 1599078800U; /// dummy: エネミーの共通ドア動作
    [Obsolete("この Trigger ID は削除予定です")]
    public const UInt32 SND_MOT_SM_SE_DOOR_CREAK_STOP_BY_EM_R_HAND = 2953106997U; /// dummy: エネミーの共通ドア動作
    [Obsolete("この Trigger ID は削除予定です")]
    public const UInt32 SND_MOT_SM_SE_DOOR_OPEN_KNOB_BY_EM_R_HAND = 2340686219U; /// dummy: エネミーの共通ドア動作
    [Obsolete("この Trigger ID は削除予定です")]
    public const UInt32 SND_MOT_SM_SE_DOOR_OPEN_QUICK_BY_EM_R_HAND = 53517576U; /// dummy: エネミーの共通ドア動作
    [Obsolete("この Trigger ID は削除予定です")]
    public const UInt32 SND_MOT_SM_SE_DOOR_TOUCHED_BY_EM_R_HAND = 873914797U; /// dummy: エネミーの共通ドア動作
  }
}
