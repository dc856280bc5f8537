using app.wwise;

namespace app.wwise {

    /// <summary>
    /// トリガー定義自動生成クラス
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0360 : TRIGGER_BASE {
        
        #region Static プロパティ

        //----------------------------------------------------------
        // 通常再生・Switchで制御するTrigger
        //----------------------------------------------------------

        //----------------------------------------------------------
        // FSM設定のTrigger
        //----------------------------------------------------------
        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805u;

        //----------------------------------------------------------
        // Motion設定のTrigger
        //----------------------------------------------------------
        /// <summary>Event[SM0360_SE_KEY_TURN]</summary>
        public const uint SND_MOT_SM0360_SE_KEY_TURN = 3606956277u;

        //----------------------------------------------------------
        // 自動再生Trigger
        //----------------------------------------------------------
        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u;

        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u;

        //----------------------------------------------------------
        // Message設定のTrigger
        //----------------------------------------------------------
        /// <summary>Event[SM0360_SE_DOOR_OPEN_KNOB]</summary>
        public const uint SND_MOT_SM0360_SE_DOOR_OPEN_KNOB = 1622450224u;

        /// <summary>Event[SM0360_SE_DOOR_OPEN_QUICK]</summary>
        public const uint SND_MOT_SM0360_SE_DOOR_OPEN_QUICK = 334895750u;

        /// <summary>Event[SM0360_SE_DOOR_CREAK_FAST]</summary>
        public const uint SND_MOT_SM0360_SE_DOOR_CREAK_FAST = 106739900u;

        /// <summary>Event[SM0360_SE_DOOR_CREAK_SLOW]</summary>
        public const uint SND_MOT_SM0360_SE_DOOR_CREAK_SLOW = 1868674920u;

        /// <summary>Event[SM0360_SE_DOOR_CLOSE_SLOW]</summary>
        public const uint SND_MOT_SM0360_SE_DOOR_CLOSE_SLOW = 3714067376u;

        /// <summary>Event[SM0360_SE_DOOR_CLOSE_QUICK]</summary>
        public const uint SND_MOT_SM0360_SE_DOOR_CLOSE_QUICK = 1981838729u;

        //----------------------------------------------------------
        // [旧]参考用-サンプルで使用していたTrigger
        //----------------------------------------------------------
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;

        //----------------------------------------------------------
        #endregion
    }
}
