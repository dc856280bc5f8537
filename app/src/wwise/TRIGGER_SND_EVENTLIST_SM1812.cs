/*
 * Holds uint trigger IDs under SM1812: one SND_FSM and one EFF_START constant in use, and two kept
 * with the Obsolete attribute, which is why System is imported.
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
    internal class TRIGGER_SND_EVENTLIST_SM1812 : TRIGGER_BASE {
        // ----------------------------------------
        // SM1812
        // ----------------------------------------
        public const uint SND_FSM_SM1812_SE_WIRE_CONTACT = 105893722u; // SND_FSM_SM1812
        public const uint EFF_START_4B805AF9883C40518311C6143E62AAFB = 1371345389u; // EFF_START_4B805AF9883C40518311C6143E62AAFB

        /// <summary>
        /// Referencing this constant or TEST_TRIG compiles with a warning, not an error.
        /// TEST_TRIG's value 2701046043u matches several other classes.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint EFF_START_F8471D5A0CE7485A9A83F3088E03F08C = 962358198u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;

    }
}
