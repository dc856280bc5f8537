/*
 * Names uint trigger IDs for the SM2178 gimmick: one mold sound loop and seven attack movement
 * sounds, MVMT_01 to MVMT_07. Seven STRANGE_VOICE IDs, each tagged F or M, are Obsolete.
 */
using app.wwise;
using System;

namespace app.wwise
{
    /// <summary>
    /// The attack IDs are numbered 01 to 07 with no gaps, but their values are unrelated. Code that
    /// steps through them by index needs its own table, because nothing here maps a number to an
    /// ID. The voice IDs use the same 01 to 07 numbering.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2178 : TRIGGER_BASE
    {
        /* GN:ギミック / SM2178 / SE */
        public const uint SND_GN_SM2178_SE_MOLD_SOUND_LP = 3020528399u;

        /* MOT */
        //攻撃動作1の音
        public const uint SND_MOT_SM2178_SE_MVMT_01 = 2577348469u;
        //攻撃動作2の音
        public const uint SND_MOT_SM2178_SE_MVMT_02 = 2891835773u;
        //攻撃動作3の音
        public const uint SND_MOT_SM2178_SE_MVMT_03 = 3803520055u;
        //攻撃動作4の音
        public const uint SND_MOT_SM2178_SE_MVMT_04 = 2596728530u;
        //攻撃動作5の音
        public const uint SND_MOT_SM2178_SE_MVMT_05 = 1806541329u;
        //攻撃動作6の音
        public const uint SND_MOT_SM2178_SE_MVMT_06 = 3792955070u;
        //攻撃動作7の音
        public const uint SND_MOT_SM2178_SE_MVMT_07 = 603724784u;

        //奇妙な声（女性）：旧方式
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2178_SE_STRANGE_VOICE_F_01 = 903072561u;

        //奇妙な声（男性）：旧方式
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2178_SE_STRANGE_VOICE_M_02 = 2066548895u;

        //奇妙な声（女性）：旧方式
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2178_SE_STRANGE_VOICE_F_03 = 2805449727u;

        //奇妙な声（男性）：旧方式
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2178_SE_STRANGE_VOICE_M_04 = 921706041u;

        //奇妙な声（女性）：旧方式
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2178_SE_STRANGE_VOICE_F_05 = 2680142729u;

        //奇妙な声（男性）：旧方式
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2178_SE_STRANGE_VOICE_M_06 = 1560785723u;

        //奇妙な声（男性）：旧方式
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2178_SE_STRANGE_VOICE_M_07 = 4015848006u;
    }
}
