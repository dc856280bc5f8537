//**************************************************
// このスクリプトは WwiseTriggerEventExporter アセットが生成しました
// Wwise EventList.xml からトリガーイベントを取得し、取得結果で上書きされます
//  - export date time : 2023/03/02 9:54:34
//  - project name     : SoundTriggerTest2023_02_24
//**************************************************
namespace app.wwise {
    /// <summary>サウンドトリガー</summary>
    internal class TRIGGER_SND_EVENTLIST_SM1804 : TRIGGER_BASE {
        // ----------------------------------------
        // SM1804
        // ----------------------------------------
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u; // SND_DF_SM_SE_INTERACT_DETAIL_SERACH
    }
}
