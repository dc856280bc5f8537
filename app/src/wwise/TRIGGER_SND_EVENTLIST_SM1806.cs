//**************************************************
// このスクリプトは WwiseTriggerEventExporter アセットが生成しました
// Wwise EventList.xml からトリガーイベントを取得し、取得結果で上書きされます
//  - export date time : 2023/03/02 11:46:31
//  - project name     : SoundTriggerTest2023_02_24
//**************************************************
namespace app.wwise {
    /// <summary>サウンドトリガー</summary>
    internal class TRIGGER_SND_EVENTLIST_SM1806 : TRIGGER_BASE {
        // ----------------------------------------
        // SM1806
        // ----------------------------------------
        public const uint SND_MOT_SM1806_SE_SIGNBOARD_FLIP_A = 2978850637u; // SND_MOT_SM1806
        /// <summary>
        /// FLIP_A and FLIP_B hold different IDs. Swapping them still compiles but sends the other
        /// event.
        /// </summary>
        public const uint SND_MOT_SM1806_SE_SIGNBOARD_FLIP_B = 3712225935u; // SND_MOT_SM1806

    }
}
