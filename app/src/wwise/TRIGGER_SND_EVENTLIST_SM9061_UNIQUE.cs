// ------------------------------------------------------------------------------
//  <自動生成>
//      このコードはツールによって生成されました。
//      ランタイム バージョン:4.0.30319.34014
//
//      このファイルへの変更は、以下の状況下で不正な動作の原因になったり、
//      コードが再生成されるときに損失したりします。
//  </自動生成>
// ------------------------------------------------------------------------------
namespace app.wwise {
    using System;

    /// <summary>
    /// Per-object door IDs for SM9061: the unlock A and B, lock rotation and bolt up motion events,
    /// the two positional LOCKED IDs and the two BY_EM door-open events. The positional LOCKED
    /// values are the same as in SM9061_BASIC, so callers may use either class. The obsolete block
    /// repeats the non-positional DF_SM_DOOR set with the same values as SM9062, SM9063, SM9067 and
    /// SM9070, where those entries are still live. Dropping one here only affects callers that name
    /// this class. SND_DF_SE_DOOR_LOCK appears only in this list. The four SM9061 motion IDs live
    /// here, but SM9062_UNIQUE also lists them as obsolete with the same values. Obsolete members
    /// still fire and raise only compiler warnings; deleting one breaks callers that still name it.
    /// All values are compile-time constants, so callers must be rebuilt after any change, and
    /// regeneration overwrites manual edits.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9061_UNIQUE : app.wwise.TRIGGER_BASE {
        /// <summary>
        ///   SE_UNLOCK_A
        /// </summary>
        public const uint SND_MOT_SM9061_SE_UNLOCK_A = 2505609789u;

        /// <summary>
        ///   SE_UNLOCK_B
        /// </summary>
        public const uint SND_MOT_SM9061_SE_UNLOCK_B = 3135249523u;

        /// <summary>
        ///   SE_LOCK_ROTATION
        /// </summary>
        public const uint SND_MOT_SM9061_SE_LOCK_ROTATION = 3027135257u;

        /// <summary>
        ///   SE_BOLT_UP
        /// </summary>
        public const uint SND_MOT_SM9061_SE_BOLT_UP = 3196046395u;

        /// <summary>
        ///   DF_SM_DOOR_LOCKED_POSITION_A
        /// </summary>
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894u;

        /// <summary>
        ///   DF_SM_DOOR_LOCKED_POSITION_B
        /// </summary>
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081u;

        /// <summary>
        ///   OPEN_BY_EM
        /// </summary>
        public const uint SND_MOT_SM_SE_DOOR_OPEN_BY_EM = 1696041740u;

        /// <summary>
        ///   KICK_OPEN_BY_EM
        /// </summary>
        public const uint SND_MOT_SM_SE_DOOR_KICK_OPEN_BY_EM = 719370212u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SE_DOOR_LOCK = 2996335086u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u;
    }
}
