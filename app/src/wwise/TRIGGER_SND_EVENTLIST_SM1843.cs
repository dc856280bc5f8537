/*
 * Holds uint trigger IDs for the SM1843 recipe box: open, close and their CREAK variants in use,
 * plus two MEDICINE_RECIPE_BOX IDs kept under the Obsolete attribute, hence the System import.
 */
using System;

//**************************************************
// このスクリプトは WwiseTriggerEventExporter アセットが生成しました
// Wwise EventList.xml からトリガーイベントを取得し、取得結果で上書きされます
//  - export date time : 2023/03/06 16:42:23
//  - project name     : SoundTriggerTest2023_02_24
//**************************************************
namespace app.wwise {
    /// <summary>サウンドトリガー</summary>
    internal class TRIGGER_SND_EVENTLIST_SM1843 : TRIGGER_BASE {
        // ----------------------------------------
        // SM1843
        // ----------------------------------------
        public const uint SND_MOT_SM1843_SE_RECIPE_BOX_OPEN = 2537947589u; // SND_MOT_SM1843_SE_RECIPE_BOX_OPEN
        /// <summary>
        /// Each CREAK ID has a value of its own, separate from the plain OPEN or CLOSE one.
        /// </summary>
        public const uint SND_MOT_SM1843_SE_RECIPE_BOX_OPEN_CREAK = 491655546u; // SND_MOT_SM1843_SE_RECIPE_BOX_OPEN_CREAK
        public const uint SND_MOT_SM1843_SE_RECIPE_BOX_CLOSE = 1386548422u; // SND_MOT_SM1843_SE_RECIPE_BOX_CLOSE
        public const uint SND_MOT_SM1843_SE_RECIPE_BOX_CLOSE_CREAK = 3267652492u; // SND_MOT_SM1843_SE_RECIPE_BOX_CLOSE_CREAK

        /// <summary>
        /// The MEDICINE_RECIPE_BOX values differ from the RECIPE_BOX ones, so moving a reference
        /// between them changes the value used.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1843_SE_MEDICINE_RECIPE_BOX_OPEN = 818867957u; // SND_MOT_SM1843_SE_MEDICINE_RECIPE_BOX_OPEN
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1843_SE_MEDICINE_RECIPE_BOX_CLOSE = 2432333138u; // SND_MOT_SM1843_SE_MEDICINE_RECIPE_BOX_CLOSE
    }
}
