using app.wwise;

namespace app.wwise {

    /// <summary>
    /// トリガー定義自動生成クラス
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0365_BASIC : TRIGGER_BASE {
        
        #region Static プロパティ

        //----------------------------------------------------------
        // FSM設定のTrigger
        //----------------------------------------------------------
        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_A = 3889821541u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A = 2240940156u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_A = 2678639665u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A = 1196981469u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_A = 3671334172u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_A = 32983411u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_A = 3245499690u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A = 746160406u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_A = 1430540343u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_A = 345409329u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_B = 1522548129u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B = 4137993481u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_B = 3809452773u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B = 3441709023u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_B = 61720731u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_B = 146442958u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_B = 2270091926u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_B = 49093945u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_B = 467229781u;

        /// <summary>SwitchGroup[sndSW_DF_SM_DOOR_POSITION]</summary>
        public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_B = 2559150546u;

        //----------------------------------------------------------
        #endregion
    }
}
