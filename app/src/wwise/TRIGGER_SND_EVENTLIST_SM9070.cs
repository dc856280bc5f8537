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
    /// Door trigger IDs for SM9070. The DF_SM_DOOR block matches SM9062, SM9063 and SM9067 in names
    /// and values and must stay in step with them. Three SM9070 motion IDs, door open quick, creak
    /// fast and close slow, have values distinct from the DF_SM_DOOR events of similar name.
    /// Sending one in place of the other fires a different event. The BY_EM motion IDs for open
    /// quick, touched, creak slow, creak stop and open knob, and the FSM locked-by-other-person
    /// close, appear only in this list. DF_SM_DOOR_CLOSE_LOCK sits between RELEASE_KNOB and the
    /// SM9070 entries, while the AUTO_CLOSE entries come after them. The order has no effect,
    /// because callers use the constants by name. TEST_TRIG is obsolete and warns on use. All
    /// members are compile-time constants copied into callers, so a changed value requires
    /// rebuilding them, and edits made here are lost when the tool regenerates the file.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9070 : app.wwise.TRIGGER_BASE {
        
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
        ///   SE_DOOR_OPEN_QUICK
        /// </summary>
        public const uint SND_MOT_SM9070_SE_DOOR_OPEN_QUICK = 487333272u;
        
        /// <summary>
        ///   SE_DOOR_CREAK_FAST
        /// </summary>
        public const uint SND_MOT_SM9070_SE_DOOR_CREAK_FAST = 4131110515u;
        
        /// <summary>
        ///   SE_DOOR_CLOSE_SLOW
        /// </summary>
        public const uint SND_MOT_SM9070_SE_DOOR_CLOSE_SLOW = 676646482u;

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
        ///   SM_SE_DOOR_CLOSE_LOCKED_BY_OTHER_PERSON
        /// </summary>
        public const uint SND_FSM_SM_SE_DOOR_CLOSE_LOCKED_BY_OTHER_PERSON = 49009593u;
        
        /// <summary>
        ///   SM_SE_DOOR_OPEN_QUICK_BY_EM
        /// </summary>
        public const uint SND_MOT_SM_SE_DOOR_OPEN_QUICK_BY_EM = 3341138371u;
        
        /// <summary>
        ///   SM_SE_DOOR_TOUCHED_BY_EM
        /// </summary>
        public const uint SND_MOT_SM_SE_DOOR_TOUCHED_BY_EM = 1737471736u;
        
        /// <summary>
        ///   SM_SE_DOOR_CREAK_SLOW_BY_EM
        /// </summary>
        public const uint SND_MOT_SM_SE_DOOR_CREAK_SLOW_BY_EM = 3792997422u;
        
        /// <summary>
        ///   SM_SE_DOOR_CREAK_STOP_BY_EM
        /// </summary>
        public const uint SND_MOT_SM_SE_DOOR_CREAK_STOP_BY_EM = 182580886u;
        
        /// <summary>
        ///   SM_SE_DOOR_OPEN_KNOB_BY_EM
        /// </summary>
        public const uint SND_MOT_SM_SE_DOOR_OPEN_KNOB_BY_EM = 2450047121u;
        
        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
