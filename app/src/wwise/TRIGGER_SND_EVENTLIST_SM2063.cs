/*
 * Lists SM2063's trigger IDs for lantern, scale, lock and door-creak sounds: five live uint
 * constants, then thirteen flagged with Obsolete. Live code reaches scale movement through
 * SCALE_MVMT and SCALE_MVMT_WIRE_PART, while the lettered SCALE_MVMT_A, _B and _END forms below
 * are flagged.
 */
using System;

namespace app.wwise
{
    /// <summary>
    /// SND イベントリスト
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2063 : TRIGGER_BASE
    {
        /// <summary>SND_MOT_SM2063_SE_LANTERN_SET</summary>
        public const uint SND_MOT_SM2063_SE_LANTERN_SET = 2298053174;
        /// <summary>SND_MOT_SM2063_SE_SCALE_MVMT</summary>
        public const uint SND_MOT_SM2063_SE_SCALE_MVMT = 1029469564;
        /// <summary>SND_MOT_SM2063_SE_SCALE_MVMT_WIRE_PART</summary>
        public const uint SND_MOT_SM2063_SE_SCALE_MVMT_WIRE_PART = 3165656723;
        /// <summary>SND_MOT_SM2063_SE_OPEN_LOCK</summary>
        public const uint SND_MOT_SM2063_SE_OPEN_LOCK = 3423200589;
        /// <summary>SND_AUTO_SM2063_SE_DOOR_GIMMICK_CREAK</summary>
        public const uint SND_AUTO_SM2063_SE_DOOR_GIMMICK_CREAK = 2310533829;
        /// <summary>
        /// Every constant from here down carries the removal mark, so new references belong on the
        /// five IDs above.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2063_SE_SCALE_MVMT_A = 487558449;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2063_SE_SCALE_MVMT_B = 4064659022;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2063_SE_SCALE_MVMT_END = 2084511631;
        /// <summary>
        /// The lantern and pendulum door creaks are flagged, while
        /// SND_AUTO_SM2063_SE_DOOR_GIMMICK_CREAK above stays live.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_SM2063_SE_DOOR_LANTERN_CREAK = 1978418579;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_SM2063_SE_DOOR_PENDULUM_CREAK = 34246067;
        /// <summary>
        /// This ID and the next differ in name only by STOP_ and are flagged together.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM2063_SE_LANTERN_DOOR_CREAK_LP = 740407934;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_STOP_SM2063_SE_LANTERN_DOOR_CREAK_LP = 4176217473;
        /// <summary>
        /// The swing set, A to D plus END, is flagged as a whole.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2063_SE_SWING_A = 1945000620;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2063_SE_SWING_B = 1825438673;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2063_SE_SWING_C = 694650537;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2063_SE_SWING_D = 4062091;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2063_SE_SWING_END = 3178274396;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043;
    }
}
