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
    /// Non-positional DF_SM_DOOR trigger IDs for SM9062. The names and values match SM9063, SM9067
    /// and SM9070, so the same name fires the same event whichever of these classes a caller uses.
    /// The same names appear in SM9061_UNIQUE only as obsolete. A value changed in one list must
    /// change in all of them, or callers diverge. The obsolete SM9061 door-open bolt ID appears
    /// only here and warns when used. Members are const uint and are inlined at compile time;
    /// regenerating the file discards hand edits.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9062 : app.wwise.TRIGGER_BASE {
        
        /// <summary>
        ///   DF_SM_DOOR_LOCKED
        /// </summary>
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582u;
        
        /// <summary>
        ///   DF_SM_DOOR_CLOSE_QUICK
        /// </summary>
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287u;
        
        /// <summary>
        ///   DF_SM_DOOR_CLOSE_SLOW
        /// </summary>
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335u;
        
        /// <summary>
        ///   DF_SM_DOOR_CREAK_FAST
        /// </summary>
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099u;
        
        /// <summary>
        ///   DF_SM_DOOR_CREAK_SLOW
        /// </summary>
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461u;
        
        /// <summary>
        ///   DF_SM_DOOR_CREAK_STOP
        /// </summary>
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905u;
        
        /// <summary>
        ///   DF_SM_DOOR_INSERT_KEY
        /// </summary>
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345u;
        
        /// <summary>
        ///   DF_SM_DOOR_KNOCK_L
        /// </summary>
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005u;
        
        /// <summary>
        ///   DF_SM_DOOR_KNOCK_M
        /// </summary>
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643u;
        
        /// <summary>
        ///   DF_SM_DOOR_KNOCK_S
        /// </summary>
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604u;
        
        /// <summary>
        ///   DF_SM_DOOR_OPEN_KNOB
        /// </summary>
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u;
        
        /// <summary>
        ///   DF_SM_DOOR_OPEN_LOCK
        /// </summary>
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u;
        
        /// <summary>
        ///   DF_SM_DOOR_OPEN_QUICK
        /// </summary>
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087u;
        
        /// <summary>
        ///   DF_SM_DOOR_OPEN_SLOW
        /// </summary>
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u;
        
        /// <summary>
        ///   DF_SM_DOOR_PULL_OUT_KEY
        /// </summary>
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578u;
        
        /// <summary>
        ///   DF_SM_DOOR_RELEASE_KNOB
        /// </summary>
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428u;

        /// <summary>
        ///   DF_SM_DOOR_CLOSE_LOCK
        /// </summary>
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805u;

        /// <summary>
        ///   DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u;

        /// <summary>
        ///   DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u;

        /// <summary>
        ///   DF_SM_DOOR_AUTO_CLOSE
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9061_SE_DOOR_OPEN_BOLT = 4241842396u;
    }
}
