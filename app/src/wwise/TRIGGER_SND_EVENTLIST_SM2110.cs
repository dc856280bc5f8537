/*
 * Collects uint trigger IDs for the SM2110 number panel: keys, cursor, correct and incorrect
 * entry, and a sound for taking an item out of a full inventory. TEST_TRIG is the only Obsolete
 * one.
 */
using app.wwise;
using System;

namespace app.wwise
{
    /// <summary>
    /// SND_DF_SM_SE_CURSOR has the same value, 1538329763, as the constant of that name in SM2141.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2110 : TRIGGER_BASE
    {
        //; ナンバーパネル：数値ボタン
        public const uint SND_DF_SM_SE_PANELKEY_PUSH_NUMBER = 3362260229u;

        //; ナンバーパネル（SM2110)：Enter
        public const uint SND_DF_SM_SE_PANELKEY_PUSH_ENTER = 2813639076u;

        //; ナンバーパネル：BSボタン
        public const uint SND_DF_SM_SE_PANELKEY_PUSH_BS = 1050671880u;

        //; ナンバーパネル：カーソル移動
        public const uint SND_DF_SM_SE_CURSOR = 1538329763u;

        //; ナンバーパネル：入力正解(解除音)
        public const uint SND_DF_SM_SE_PANELKEY_CORRECT = 2624621674u;

        //; ナンバーパネル：入力不正解
        public const uint SND_DF_SM_SE_PANELKEY_INCORRECT = 3154206988u;

        //; インベントリが溢れたので、アイテムをインベントリから取り出す
        public const uint SND_FSM_SM_SE_PANELKEY_MAKE_SPACE_UR_INVENTORY = 3108616328u;

        /* 汎用Trigger  */

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
