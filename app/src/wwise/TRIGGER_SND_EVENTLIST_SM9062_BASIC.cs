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
    /// Lists 22 uint trigger IDs for SM9062 door sounds. They are eleven door actions, each given
    /// once for position A and once for position B, with a different value for each position. The
    /// names and values match TRIGGER_SND_EVENTLIST_SM9061_BASIC one for one, so the same constant
    /// name gives the same ID whichever class it is read from. TRIGGER_SND_EVENTLIST_SM9062_UNIQUE
    /// repeats the two locked IDs: it keeps SND_DF_SM_DOOR_LOCKED_POSITION_A at 1521819894u and
    /// marks the position B one, 16373081u, Obsolete. Because the members are const, a changed
    /// value reaches callers only when they are recompiled.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9062_BASIC : app.wwise.TRIGGER_BASE {
        
        /// <summary>
        ///   DF_SM_DOOR_LOCKED_POSITION_A
        /// </summary>
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894u;

        /// <summary>
        ///   DF_SM_DOOR_CREAK_FAST_POSITION_A
        /// </summary>
        public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_A = 3889821541u;
        
        /// <summary>
        ///   DF_SM_DOOR_CREAK_SLOW_POSITION_A
        /// </summary>
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A = 2240940156u;
        
        /// <summary>
        ///   DF_SM_DOOR_CREAK_STOP_POSITION_A
        /// </summary>
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_A = 2678639665u;
        
        /// <summary>
        ///   DF_SM_DOOR_OPEN_KNOB_POSITION_A
        /// </summary>
        public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A = 1196981469u;
        
        /// <summary>
        ///   DF_SM_DOOR_OPEN_SLOW_POSITION_A
        /// </summary>
        public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_A = 3671334172u;
        
        /// <summary>
        ///   DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_A
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_A = 32983411u;
        
        /// <summary>
        ///   DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_A
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_A = 3245499690u;
        
        /// <summary>
        ///   DF_SM_DOOR_AUTO_CLOSE_POSITION_A
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A = 746160406u;
        
        /// <summary>
        ///   DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_A
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_A = 1430540343u;
        
        /// <summary>
        ///   DF_SM_DOOR_OPEN_LOCK_POSITION_A
        /// </summary>
        public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_A = 345409329u;
        
        /// <summary>
        ///   DF_SM_DOOR_LOCKED_POSITION_B
        /// </summary>
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081u;
        
        /// <summary>
        ///   DF_SM_DOOR_CREAK_FAST_POSITION_B
        /// </summary>
        public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_B = 1522548129u;
        
        /// <summary>
        ///   DF_SM_DOOR_CREAK_SLOW_POSITION_B
        /// </summary>
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B = 4137993481u;
        
        /// <summary>
        ///   DF_SM_DOOR_CREAK_STOP_POSITION_B
        /// </summary>
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_B = 3809452773u;
        
        /// <summary>
        ///   DF_SM_DOOR_OPEN_KNOB_POSITION_B
        /// </summary>
        public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B = 3441709023u;
        
        /// <summary>
        ///   DF_SM_DOOR_OPEN_SLOW_POSITION_B
        /// </summary>
        public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_B = 61720731u;
        
        /// <summary>
        ///   DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_B
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_B = 146442958u;
        
        /// <summary>
        ///   DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_B
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_B = 2270091926u;
        
        /// <summary>
        ///   DF_SM_DOOR_AUTO_CLOSE_POSITION_B
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_B = 49093945u;
        
        /// <summary>
        ///   DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_B
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_B = 467229781u;
        
        /// <summary>
        ///   DF_SM_DOOR_OPEN_LOCK_POSITION_B
        /// </summary>
        public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_B = 2559150546u;
    }
}
