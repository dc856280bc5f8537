/*
 * Names uint trigger IDs for SM2119: a small collision sound for passing a ticket through a gap,
 * an effect start, and two Obsolete IDs.
 */
using app.wwise;
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2119 : TRIGGER_BASE
    {
        /* PHY:フォーリー / ゲームサウンド / シーン共通 */

        //; チケットを絶命バイク操作室ドアの細い隙間から通した音
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128u;

        public const uint EFF_START_DA6D940280994A589C7939F8E4F46056 = 2022513431u;

        //; チケットを差し出して受け取る動作
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_INTERACT_S = 3659390332u;

        /* 汎用Trigger  */

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
