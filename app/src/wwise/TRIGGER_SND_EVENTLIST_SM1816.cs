/*
 * Holds uint trigger IDs for SM1816 as compile-time constants, with three at the end flagged
 * Obsolete. The System import is for that attribute.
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
    internal class TRIGGER_SND_EVENTLIST_SM1816 : TRIGGER_BASE {
        // ----------------------------------------
        // SM1816
        // ----------------------------------------
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u; // SND_DF_SM
        public const uint SND_MOT_SM1816_SE_STRAW_DOLL_ITEM_SELECT = 1257264162u; // SND_MOT_SM1816_SE_STRAW_DOLL_ITEM_SELECT
        /// <summary>
        /// The active STRAWDOLL_BURN ID uses the SND_FSM prefix. The obsolete SND_MOT one below
        /// with the same ending has a different value, so the two are not interchangeable.
        /// </summary>
        public const uint SND_FSM_SM1816_SE_STRAWDOLL_BURN = 2445329358u; // SND_FSM_SM1816_SE_STRAWDOLL_BURN

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint EFF_START_CEFA047992BA443CAA31B4F41F6D89C1 = 2064992811u; // EFF_START_CEFA047992BA443CAA31B4F41F6D89C1
        /// <summary>
        /// Referencing any of these three obsolete IDs compiles with a warning only.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM1816_SE_STRAWDOLL_EXPLOSION = 3209633523u; // SND_FSM_SM1816_SE_STRAWDOLL_EXPLOSION
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1816_SE_STRAWDOLL_BURN = 2657106788u; // SND_MOT_SM1816_SE_STRAWDOLL_BURN
    }
}
