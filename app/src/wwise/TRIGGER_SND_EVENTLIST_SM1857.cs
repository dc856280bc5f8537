using System;

//**************************************************
// このスクリプトは WwiseTriggerEventExporter アセットが生成しました
// Wwise EventList.xml からトリガーイベントを取得し、取得結果で上書きされます
//  - export date time : 2023/03/02 11:46:31
//  - project name     : SoundTriggerTest2023_02_24
//**************************************************
namespace app.wwise {
    /// <summary>サウンドトリガー</summary>
    internal class TRIGGER_SND_EVENTLIST_SM1857 : TRIGGER_BASE {
        // ----------------------------------------
        // SM1857
        // ----------------------------------------
        public const uint SND_FSM_SM1857_SE_BACKPACK_INTERACT_DETAIL_SEARCH = 1099896676u; // SND_FSM_SM1857

        /// <summary>
        /// The generic search ID 4070231843 is obsolete in this table. The object-specific BACKPACK
        /// ID, 1099896676, is the active one.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u; // SND_DF_SM_SE_INTERACT_DETAIL_SERACH
    }
}
