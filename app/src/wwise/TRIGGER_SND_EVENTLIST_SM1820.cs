using System;

//**************************************************
// このスクリプトは WwiseTriggerEventExporter アセットが生成しました
// Wwise EventList.xml からトリガーイベントを取得し、取得結果で上書きされます
//  - export date time : 2023/03/02 11:46:31
//  - project name     : SoundTriggerTest2023_02_24
//**************************************************
namespace app.wwise {
    /// <summary>サウンドトリガー</summary>
    internal class TRIGGER_SND_EVENTLIST_SM1820 : TRIGGER_BASE {
        // ----------------------------------------
        // SM1820
        // ----------------------------------------
        public const uint SND_FSM_SM1820_SE_TUMBLE_SHELF_FALL = 2975080662u; // SND_FSM_SM1820

        /// <summary>
        /// This is the same obsolete TEST_TRIG ID; using it only gives a compiler warning.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;

    }
}
