/*
 * Holds uint sound trigger IDs for SM2093 as named constants, with no methods or state. The main
 * pair opens and closes the dollhouse. Four of the seven IDs carry Obsolete.
 */
using app.wwise;

namespace app.wwise
{
    /// <summary>
    /// SND_DF_SM_SE_INTERACT_DETAIL_SERACH has the same value, 4070231843, as the constant of that
    /// name in several other trigger classes.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2093 : TRIGGER_BASE
    {
        //; ドールハウス開く音

        public const uint SND_MOT_SM2093_SE_DOLLHOUSE_OPEN = 3678840246u;

        //; ドールハウス閉まる音

        public const uint SND_MOT_SM2093_SE_DOLLHOUSE_CLOSE = 461897217u;

        //; インタラクト：詳細検索開始

        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;

        //; クローゼットが開く音 (実際には引き戸が開く音になっている)
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_CLOSET_OPEN = 4111233390u;

        //; クローゼットが閉まる音 (実際には引き戸が開く音になっている)
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_CLOSET_CLOSE = 1384185013u;

        //; ドールハウスが開く音（共通）
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_CLOSET_OPEN = 3851753992u;

        //; ドールハウスが閉まる音（共通）
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_CLOSET_CLOSE = 779730217u;
    }
}
