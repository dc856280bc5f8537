using System;

//**************************************************
// このスクリプトは WwiseTriggerEventExporter アセットが生成しました
// Wwise EventList.xml からトリガーイベントを取得し、取得結果で上書きされます
//  - export date time : 2023/03/02 9:54:34
//  - project name     : SoundTriggerTest2023_02_24
//**************************************************
namespace app.wwise {
    /// <summary>サウンドトリガー</summary>
    internal class TRIGGER_SND_EVENTLIST_SM1798 : TRIGGER_BASE {
        // ----------------------------------------
        // SM1798
        // ----------------------------------------
        public const uint SND_FSM_SM1798_SE_ROLLER_LP = 800365885u; // SND_FSM_SM1798
        public const uint SND_MOT_SM1798_SE_ROLLER_STOP = 3811785560u; // SND_MOT_SM1798

        /// <summary>
        /// TEST_TRIG has the same ID, 2701046043, in SM1807, SM1812, SM1818 and SM1820. Obsolete
        /// only raises a compiler warning where it is used, so callers still build and still send
        /// this ID.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;

    }
}
