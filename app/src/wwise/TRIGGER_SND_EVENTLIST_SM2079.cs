/*
 * Lists bolt-opening trigger IDs in two forms: the generic SND_MOT_SM_SE_BOLT_OPEN_A, _B and _END
 * are live, while SM2079-prefixed copies with different values are flagged.
 */
using System;

namespace app.wwise
{
    /// <summary>
    /// SND イベントリスト
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2079 : TRIGGER_BASE
    {
        /// <summary>SND_MOT_SM_SE_BOLT_OPEN_A</summary>
        public const uint SND_MOT_SM_SE_BOLT_OPEN_A = 4198394238;
        /// <summary>SND_MOT_SM_SE_BOLT_OPEN_B</summary>
        public const uint SND_MOT_SM_SE_BOLT_OPEN_B = 1122269877;
        /// <summary>SND_MOT_SM_SE_BOLT_OPEN_END</summary>
        public const uint SND_MOT_SM_SE_BOLT_OPEN_END = 573982201;
        /// <summary>
        /// Moving a caller from these to the live names changes the number sent, not just the name.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2079_SE_BOLT_OPEN_A = 1071653740;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2079_SE_BOLT_OPEN_B = 2617451794;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2079_SE_BOLT_OPEN_END = 122587839;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043;
    }
}
