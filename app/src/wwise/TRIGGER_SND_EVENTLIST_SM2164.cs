/*
 * Names uint trigger IDs for the SM2164 vending machine: coin insert, item set and the shared
 * detail-search ID. COIN_SELECT is Obsolete.
 */
using app.wwise;
using System;

namespace app.wwise
{
    /// <summary>
    /// SND_FSM_SM_SE_ITEM_SET, 1773160906, equals the SM2120 constant of that name.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2164 : TRIGGER_BASE
    {
        /* FSM:フォーリーサウンド / ゲームサウンド / SM2164 */

        //; 100円入れる時の音
        public const uint SND_FSM_SM2164_SE_COIN_INSERT = 3063066397u;
        //; インタラクト：詳細検索開始
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;

        //; 自販機のランプを選択する音。3パターンに分かれるスクリプトになっているのはそのため
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM2164_SE_COIN_SELECT = 3451213670u;

        //; アイテムをセットする音
        public const uint SND_FSM_SM_SE_ITEM_SET = 1773160906u;
    }
}
