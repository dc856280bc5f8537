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
    /// <summary>
    /// Non-positional DF_SM_DOOR trigger IDs for SM9063, identical in names and values to SM9062,
    /// SM9067 and SM9070. The same event is therefore reached through any of these classes. Keep
    /// the values in step across the lists, because callers of different classes would otherwise
    /// fire different events for one name. This list has no obsolete members, unlike SM9061_UNIQUE,
    /// where the same names are obsolete. Members are const uint and are copied into callers at
    /// compile time, so a changed value takes effect only after those callers are rebuilt. The file
    /// is tool-generated, so edits belong in the source list.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9063 : app.wwise.TRIGGER_BASE {
        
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
    }
}
