//**************************************************
// このスクリプトは WwiseTriggerEventExporter アセットが生成しました
// Wwise EventList.xml からトリガーイベントを取得し、取得結果で上書きされます
//  - export date time : 2023/03/02 11:46:31
//  - project name     : SoundTriggerTest2023_02_24
//**************************************************
namespace app.wwise {
    /// <summary>サウンドトリガー</summary>
    internal class TRIGGER_SND_EVENTLIST_SM1801 : TRIGGER_BASE {
        // ----------------------------------------
        // SM1801
        // ----------------------------------------
        public const uint SND_MOT_SM1801_SLIDE_DOOR_OPEN = 3103452056u; // SND_MOT_SM1801
        /// <summary>
        /// The trailing comment names the event group, not this constant. Values are const, so
        /// callers compile 896421175 into their own code and must be rebuilt if a later export
        /// changes it.
        /// </summary>
        public const uint SND_FSM_SM1801_SE_WALL_VERTICALLY_CLOSE = 896421175u; // SND_FSM_SM1801

    }
}
