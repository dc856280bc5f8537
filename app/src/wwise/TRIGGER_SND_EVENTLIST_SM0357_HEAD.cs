/*
 * Holds fixed unsigned 32-bit trigger IDs for this object's sounds as public constants, with no
 * state and no methods; callers read them by class name. The live entries are one switch-group ID
 * for a break sound, four IDs under the physics-playback heading and one object-specific
 * switch-group ID; everything after those is marked Obsolete. Because each value is a const, the
 * compiler copies the number into every line that names it, so a changed value takes effect only
 * where that code is rebuilt.
 */
using app.wwise;

namespace app.wwise {

    /// <summary>
    /// トリガー定義自動生成クラス
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0357_HEAD : TRIGGER_BASE {
        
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
        /// <summary>Event[SM_SE_COLLIDE_S]</summary>
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128u;

        /// <summary>Event[SM_SE_FALLDOWN]</summary>
        public const uint SND_PHY_SM_SE_FALLDOWN = 1238452300u;

        /// <summary>Event[SM_SE_ROLL_S]</summary>
        public const uint SND_PHY_SM_SE_ROLL_S = 531765794u;

        /// <summary>Event[SM_SE_SLIDE_S]</summary>
        public const uint SND_PHY_SM_SE_SLIDE_S = 2974832640u;

        //----------------------------------------------------------
        // [個別のSE・状態変化設定][SM0357_SE_MANNEQUIN_FALLDOWN_LVD]
        //----------------------------------------------------------
        /// <summary>SwitchGroup[sndSW_DF_SM0357]</summary>
        public const uint SND_DF_SM0357_SE_MANNEQUIN_FALLDOWN_LVD = 3504070708u;

        //----------------------------------------------------------
        // [旧]個別のSE・状態変化設定
        //----------------------------------------------------------
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM0357_SE_MANNEQUIN_FALLDOWN_LVD = 4096218088u;

        //----------------------------------------------------------
        // [個別のSE・状態変化設定][SM0357_SE_MANEQUIN_PARTS_COLLIDE_L]
        //----------------------------------------------------------

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_TEST_SM0357_SE_MANEQUIN_PARTS_COLLIDE_L = 3302483041u;

        //----------------------------------------------------------
        // 物理再生
        //----------------------------------------------------------

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P001 = 1229900084u;

        /// <summary>
        /// Each PARTS entry pairs an action (COLLIDE_S, ROLL_S, SLIDE_S, later FALLDOWN) with a
        /// P-number suffix; no two constants in this class share a value, so mixing up two suffixes
        /// yields a different ID rather than an equal one.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P001 = 85387076u;

        /// <summary>
        /// System.Obsolete here carries only a message, so code that still names this constant
        /// compiles with a warning, not an error; only a build that treats warnings as errors stops
        /// on it.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P001 = 3998698841u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P002 = 2057185026u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P002 = 2633938665u;

        /// <summary>
        /// Deleting any of these constants turns every remaining reference from a warning into a
        /// compile error; the warnings the Obsolete attribute raises show where those references
        /// are.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P002 = 255270326u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P003 = 1354543302u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P003 = 3208606268u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P003 = 111819376u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P004 = 3362623794u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P004 = 4055171689u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P004 = 1466267149u;

        /// <summary>
        /// The P005 set follows the same three-action pattern, and its numbers, like the rest,
        /// differ from the live SND_PHY_SM_SE_COLLIDE_S, ROLL_S and SLIDE_S values declared above.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P005 = 1433029525u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P005 = 958665498u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P005 = 326635205u;

        /// <summary>
        /// SND_DF_SM_SE_BREAK at the top of this class holds 2588460047, the same value as the
        /// constant of that name in TRIGGER_SND_EVENTLIST_SM0361, while none of these P-numbered
        /// IDs appear there.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P006 = 2177651603u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P006 = 2681086924u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P006 = 24559512u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P007 = 3330233698u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P007 = 1441975551u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P007 = 1662604125u;

        /// <summary>
        /// The FALLDOWN run has one action per suffix instead of three; none of its values equals
        /// the live SND_PHY_SM_SE_FALLDOWN, 1238452300.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P001 = 1206582335u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P002 = 296953667u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P003 = 1179912060u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P004 = 3877987322u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P006 = 3526425571u;

        /// <summary>
        /// This closes 29 obsolete constants against six live ones, all plain uint values, so the
        /// attribute is the only thing that separates the two kinds.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P007 = 2450780044u;

        //----------------------------------------------------------
        #endregion
    }
}
