using System;

//**************************************************
// このスクリプトは WwiseTriggerEventExporter アセットが生成しました
// Wwise EventList.xml からトリガーイベントを取得し、取得結果で上書きされます
//  - export date time : 2023/03/02 9:54:34
//  - project name     : SoundTriggerTest2023_02_24
//**************************************************
namespace app.wwise {
    /// <summary>サウンドトリガー</summary>
    internal class TRIGGER_SND_EVENTLIST_SM1818 : TRIGGER_BASE {
        // ----------------------------------------
        // SM1818
        // ----------------------------------------
        public const uint EFF_START_B20EC80035B94C0C9937750972B7EE50 = 2292781412u; // EFF_START_B20EC80035B94C0C9937750972B7EE50

        /// <summary>
        /// TEST_TRIG repeats 2701046043 as in the other tables and is marked for removal.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;

    }
}
