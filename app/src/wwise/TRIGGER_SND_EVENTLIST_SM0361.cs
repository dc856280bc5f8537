/*
 * Keeps this object's trigger IDs as constants: one switch-group ID for the break sound, four
 * event IDs under the physics-playback heading, and two obsolete IDs. SND_DF_SM_SE_BREAK carries
 * the same value as the constant of that name in TRIGGER_SND_EVENTLIST_SM0357_HEAD.
 */
using app.wwise;

namespace app.wwise {

    /// <summary>
    /// トリガー定義自動生成クラス
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0361 : TRIGGER_BASE {
        
        #region Static プロパティ

        //----------------------------------------------------------
        // 通常再生・Switchで制御するTrigger
        //----------------------------------------------------------

        //----------------------------------------------------------
        // FSM設定のTrigger
        //----------------------------------------------------------
        /// <summary>SwitchGroup[sndSW_DF_SM]</summary>
        public const uint SND_DF_SM_SE_BREAK = 2588460047u;

        //----------------------------------------------------------
        // Motion設定のTrigger
        //----------------------------------------------------------

        //----------------------------------------------------------
        // 物理再生
        //----------------------------------------------------------
        /// <summary>Event[SM_COLLIDE_S]</summary>
        public const uint SND_PHY_SM_COLLIDE_S = 1145421990u;

        /// <summary>Event[SM_COLLIDE_M]</summary>
        public const uint SND_PHY_SM_COLLIDE_M = 1249536079u;

        /// <summary>Event[SM_SLIDE_S]</summary>
        public const uint SND_PHY_SM_SLIDE_S = 1055225001u;

        /// <summary>Event[SM_SLIDE_L]</summary>
        public const uint SND_PHY_SM_SLIDE_L = 2440130466u;

        //----------------------------------------------------------
        // [旧]参考用-サンプルで使用していたTrigger
        //----------------------------------------------------------

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_BREAK = 1950657788u;

        /// <summary>
        /// TEST_TRIG holds 2701046043 in every class shown that declares it, so it does not tell
        /// these classes apart; the obsolete SND_DF_SM_BREAK above also differs from the live
        /// SND_DF_SM_SE_BREAK, 1950657788 against 2588460047.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;

        //----------------------------------------------------------
        #endregion
    }
}
