/*
 * Declares the recipe-box open and close motion IDs, which carry no object number in their names,
 * plus two obsolete IDs.
 */
using app.wwise;

namespace app.wwise {

    /// <summary>
    /// トリガー定義自動生成クラス
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0383 : TRIGGER_BASE {
        
        #region Static プロパティ

        //----------------------------------------------------------
        // モーション設定のTrigger
        //----------------------------------------------------------
        /// <summary>Event[SM_SE_MEDICINE_RECIPE_BOX_OPEN]</summary>
        public const uint SND_MOT_SM_SE_MEDICINE_RECIPE_BOX_OPEN = 3625879497u;

        /// <summary>Event[SM_SE_MEDICINE_RECIPE_BOX_CLOSE]</summary>
        public const uint SND_MOT_SM_SE_MEDICINE_RECIPE_BOX_CLOSE = 1560159961u;

        //----------------------------------------------------------
        // [旧]モーション設定のTrigger
        //----------------------------------------------------------
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0383_SE_MEDICINE_RECIPE_BOX_OPEN = 3417645758u;

        /// <summary>
        /// The obsolete SM0383 box-open ID above is 3417645758, not the live 3625879497, so moving
        /// to the live constant changes the number used, not just the name.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;

        //----------------------------------------------------------
        #endregion
    }
}
