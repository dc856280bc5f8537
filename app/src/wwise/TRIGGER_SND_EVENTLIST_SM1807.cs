/*
 * Gives code in the same assembly compile-time uint trigger IDs grouped under SM1807, read as
 * TRIGGER_SND_EVENTLIST_SM1807.NAME; because they are const, each value is copied into the calling
 * code when that code is compiled. The System import is there for the Obsolete attribute on
 * TEST_TRIG.
 */
using System;

//**************************************************
// このスクリプトは WwiseTriggerEventExporter アセットが生成しました
// Wwise EventList.xml からトリガーイベントを取得し、取得結果で上書きされます
//  - export date time : 2023/03/02 9:54:34
//  - project name     : SoundTriggerTest2023_02_24
//**************************************************
namespace app.wwise {
    /// <summary>サウンドトリガー</summary>
    internal class TRIGGER_SND_EVENTLIST_SM1807 : TRIGGER_BASE {
        // ----------------------------------------
        // SM1807
        // ----------------------------------------
        public const uint EFF_START_F62A2011F4194BD88DD7E08B0EF08D37 = 903716080u; // EFF_START_F62A2011F4194BD88DD7E08B0EF08D37
        public const uint EFF_START_C61EB743D4F645E084FAC0C44275FA92 = 2531034213u; // EFF_START_C61EB743D4F645E084FAC0C44275FA92
        /// <summary>
        /// Each EFF_STOP constant shares its suffix with an EFF_START one but holds a different
        /// value, so the start and stop IDs of one suffix are not interchangeable.
        /// </summary>
        public const uint EFF_STOP_F62A2011F4194BD88DD7E08B0EF08D37 = 613366733u; // EFF_STOP_F62A2011F4194BD88DD7E08B0EF08D37
        public const uint EFF_STOP_C61EB743D4F645E084FAC0C44275FA92 = 1679166424u; // EFF_STOP_C61EB743D4F645E084FAC0C44275FA92

        /// <summary>
        /// TEST_TRIG is 2701046043u here and in the SM1798, SM1812, SM1818 and SM1820 classes. A
        /// reference to it compiles with a warning, not an error.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;

    }
}
