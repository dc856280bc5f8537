/*
 * Declares key insert, lock-open and pull-out motion event IDs without an object number in their
 * names, the shared detail-search ID, and obsolete IDs: one under a needs-checking heading, three
 * SM0389-prefixed key IDs and TEST_TRIG.
 */
using app.wwise;

namespace app.wwise {

    /// <summary>
    /// トリガー定義自動生成クラス
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0389 : TRIGGER_BASE {
        
        #region Static プロパティ

        //----------------------------------------------------------
        // モーション設定のTrigger
        //----------------------------------------------------------
        /// <summary>Event[SM_SE_KEY_INSERT]</summary>
        public const uint SND_MOT_SM_SE_KEY_INSERT = 2034222138u;

        /// <summary>Event[SM_SE_KEY_OEPN_LOCK]</summary>
        public const uint SND_MOT_SM_SE_KEY_OEPN_LOCK = 875374762u;

        /// <summary>Event[SM_SE_KEY_PULL_OUT]</summary>
        public const uint SND_MOT_SM_SE_KEY_PULL_OUT = 2704139920u;

        /// <summary>Event[SM_SE_INTERACT_DETAIL_SERACH]</summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;

        //----------------------------------------------------------
        // [要確認]モーション設定のTrigger
        //----------------------------------------------------------
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_KEY_OEPN = 1269085314u;

        //----------------------------------------------------------
        // [旧]モーション設定のTrigger
        //----------------------------------------------------------
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0389_SE_KEY_INSERT = 3863104415u;

        /// <summary>
        /// Each SM0389-prefixed ID differs in value from its live counterpart, for example
        /// KEY_INSERT 3863104415 here against 2034222138, so the old and new constants are not
        /// aliases.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0389_SE_KEY_OEPN = 3656183007u;

        /// <summary>
        /// SND_MOT_SM_SE_KEY_OEPN under the needs-checking heading is also obsolete and has its own
        /// value, 1269085314, distinct from the live KEY_OEPN_LOCK 875374762.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0389_SE_KEY_PULL_OUT = 2323365575u;

        //----------------------------------------------------------
        // [旧]参考用-サンプルで使用していたTrigger
        //----------------------------------------------------------
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
        //----------------------------------------------------------
        #endregion
    }
}
