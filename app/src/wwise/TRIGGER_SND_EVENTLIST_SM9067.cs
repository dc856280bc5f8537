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
    /// Door trigger IDs for SM9067. The DF_SM_DOOR block matches SM9062, SM9063 and SM9070 in names
    /// and values, so it must change together with them. The obsolete entries that follow, SM0001
    /// knock and first-door events, FSM automatic open, father hands and kick open, and TEST_TRIG,
    /// are marked obsolete even where their summary shows an event name rather than the removal
    /// notice. The attribute, not the summary text, decides the compiler warning. Using any of them
    /// still compiles and still fires the event; deleting one breaks callers that still name it.
    /// Some carry the FSM prefix and others MOT, and that prefix is part of the member name callers
    /// use. All values are const uint and are inlined into callers, so callers must be rebuilt
    /// after a change, and the file is regenerated from its source list.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9067 : app.wwise.TRIGGER_BASE {
        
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
        ///   SM0001_DOOR_KNOCK
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM0001_DOOR_KNOCK = 2715061636u;
        
        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0001_DOOR_CREAK_OPEN_THE_FIRST_DOOR = 2327150983u;

        /// <summary>
        ///   SM0001_DOOR_OPEN_THE_FIRST_DOOR
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0001_DOOR_OPEN_THE_FIRST_DOOR = 3740408720u;
        
        /// <summary>
        ///   SM_SE_DOOR_OPEN_AUTOMATIC
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM_SE_DOOR_OPEN_AUTOMATIC = 1077089889u;
        
        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_DOOR_FATHER_HANDS_OPEN = 4158338879u;
        
        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_DOOR_FATHER_KICK_OPEN = 3262627123u;
        
        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
