/*
 * Names uint trigger IDs for SM2166 door motions: close and creak, each with an A ID and an END
 * ID, plus a start ID and a final-step ID for the door being covered with mold.
 */
using app.wwise;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2166_UNIQUE : TRIGGER_BASE
    {
        /* MOT:サウンドオブジェクト / SM2166 / SE */

        //; 扉を閉める動作 A
        public const uint SND_MOT_SM1862_SE_DOOR_CLOSE_A = 3291703656u;

        //; 扉を閉める動作 終了
        public const uint SND_MOT_SM1862_SE_DOOR_CLOSE_END = 1481110557u;

        //; 扉が軋む動作 A
        public const uint SND_MOT_SM1862_SE_DOOR_CREAK_A = 1326601594u;

        //; 扉が軋む動作 終了
        public const uint SND_MOT_SM1862_SE_DOOR_CREAK_END = 3012916174u;

        //; 最初は木扉だが、モールドで塞がれる音
        public const uint SND_MOT_SM2166_SE_DOOR_COVERED_WITH_MOLD = 514340210u;

        //;最初は木扉だが、モールドで塞がれる音の最後の一手
        public const uint SND_MOT_SM2166_SE_DOOR_COVERED_WITH_MOLD_LAST_PART = 2441247765u;
    }
}
