/*
 * Lists uint trigger IDs under SM1810 as compile-time constants: the active ones first, then a
 * block marked Obsolete. A reference to an obsolete one still compiles and yields its value, but
 * raises a warning carrying the attribute's message. The System import supplies that attribute.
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
    internal class TRIGGER_SND_EVENTLIST_SM1810 : TRIGGER_BASE {
        // ----------------------------------------
        // SM1810
        // ----------------------------------------
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH_A = 947313455u; // SND_DF_SM_SE_INTERACT_DETAIL_SERACH_A
        /// <summary>
        /// The _A and _B forms have values of their own. They are distinct from the unsuffixed
        /// 4070231843u kept below as obsolete, which other classes such as SM1800 still expose
        /// without the attribute.
        /// </summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH_B = 2827632611u; // SND_DF_SM_SE_INTERACT_DETAIL_SERACH_B
        public const uint SND_MOT_SM1810_SE_COIL_REMOVE_FROM_BARREL_A = 2145096312u; // SND_MOT_SM1810_SE_COIL_REMOVE_FROM_BARREL_A
        public const uint SND_MOT_SM1810_SE_COIL_REMOVE_FROM_BARREL_B = 1862551654u; // SND_MOT_SM1810_SE_COIL_REMOVE_FROM_BARREL_B
        public const uint SND_MOT_SM1810_SE_COIL_REMOVE_FROM_BARREL_END = 571428888u; // SND_MOT_SM1810_SE_COIL_REMOVE_FROM_BARREL_END
        /// <summary>
        /// SPRING_ROTATE_RELEASE is active while the plain SPRING_ROTATE below is obsolete, and
        /// their values differ.
        /// </summary>
        public const uint SND_MOT_SM1810_SE_SPRING_ROTATE_RELEASE = 127220134u; // SND_MOT_SM1810_SE_SPRING_ROTATE_RELEASE

        public const uint SND_MOT_SM1810_SE_COIL_ROTATE_DOLL_A = 3869786374u; // SND_MOT_SM1810_SE_COIL_ROTATE_DOLL_A
        public const uint SND_MOT_SM1810_SE_COIL_ROTATE_DOLL_B = 4136799529u; // SND_MOT_SM1810_SE_COIL_ROTATE_DOLL_B

        /// <summary>
        /// The unsuffixed COIL_ROTATE_DOLL is obsolete beside its active _A and _B forms, which
        /// carry different values.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1810_SE_COIL_ROTATE_DOLL = 1342963211u; // SND_MOT_SM1810_SE_COIL_ROTATE_DOLL
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u; // SND_DF_SM_SE_INTERACT_DETAIL_SERACH
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1810_SE_REMOVE_SPRING_START = 661378883u; // SND_MOT_SM1810_SE_REMOVE_SPRING_START
        /// <summary>
        /// The REMOVE_SPRING START, ROTATE and END IDs are all obsolete in this class.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1810_SE_REMOVE_SPRING_ROTATE = 2760792590u; // SND_MOT_SM1810_SE_REMOVE_SPRING_ROTATE
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1810_SE_REMOVE_SPRING_END = 108707232u; // SND_MOT_SM1810_SE_REMOVE_SPRING_END
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1810_SE_SPRING_ROTATE = 3320859116u; // SND_MOT_SM1810_SE_SPRING_ROTATE
    }
}
