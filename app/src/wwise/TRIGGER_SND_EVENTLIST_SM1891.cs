//// ExternalTools/generateExternalBanData.py より自動生成
//// EDIT(CODE)/Scene/ban_app/snd_trg_evt_app_@@@@/SND_TRG_EVT_CODE_APP-xxxx.cs より
//// デバッグ用IDはここに出力しない

namespace app.wwise
{
    /// <summary>
    /// 外部ツールより生成されるクラスです
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM1891 : TRIGGER_BASE
    {
        /// <summary>
        /// This constant and the nine below it are the door, running and arrival sounds of this
        /// class that are not marked obsolete. Each door side and direction has its own constant:
        /// four for the front, four for the back, plus the running noise and the arrival sound.
        /// </summary>
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_OPEN_RIGHT               = 3930619809u; /// エレベーター(扉が変形して片方のみ開く)_右扉開く / ファーストフード：従業員用倉庫 エレベーター
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_OPEN_LEFT                = 826252815u; /// エレベーター(扉が変形して片方のみ開く)_左扉開く / ファーストフード：従業員用倉庫 エレベーター
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_CLOSE_RIGHT              = 1594771403u; /// エレベーター(扉が変形して片方のみ開く)_右扉閉まる / ファーストフード：従業員用倉庫 エレベーター
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_CLOSE_LEFT               = 2156311704u; /// エレベーター(扉が変形して片方のみ開く)_左扉閉まる / ファーストフード：従業員用倉庫 エレベーター
        /// <summary>
        /// The running loop and the arrival sound in SND_FSM_SM1891_SE_LIFT_REACHED are separate
        /// IDs with different values. The loop and the arrival are therefore passed as two distinct
        /// constants.
        /// </summary>
        public const uint SND_FSM_SM1891_SE_LIFT_OPERATION_NOISE_LP            = 2384036864u; /// エレベーター(稼働中)_稼働音 / ファーストフード：従業員用倉庫 エレベーター
        public const uint SND_FSM_SM1891_SE_LIFT_REACHED                       = 2230750464u; /// エレベーター(稼働音停止、到着音鳴らす)_到着音 / ファーストフード：従業員用倉庫 エレベーター
        /// <summary>
        /// The _BACK variants mirror the four front door IDs one for one but have different values.
        /// Front and back door sounds are told apart by which constant is passed, not by a
        /// parameter.
        /// </summary>
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_OPEN_RIGHT_BACK          = 1906454838u; /// エレベーター扉左右開閉_(裏)_右扉開く / ファーストフード：従業員用倉庫 エレベーター
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_OPEN_LEFT_BACK           = 2027635822u; /// エレベーター扉左右開閉_(裏)_左扉開く / ファーストフード：従業員用倉庫 エレベーター
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_CLOSE_RIGHT_BACK         = 2971934457u; /// エレベーター扉左右開閉_(裏)_右扉閉まる / ファーストフード：従業員用倉庫 エレベーター
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_CLOSE_LEFT_BACK          = 3702200235u; /// エレベーター扉左右開閉_(裏)_左扉閉まる / ファーストフード：従業員用倉庫 エレベーター
        /// <summary>
        /// Every slide-motor ID from here on is obsolete, each with its own attribute, so any
        /// reference to one raises CS0618. They split by open or close, right or left, start or
        /// _END, and front or _BACK, sixteen constants in all.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_SLIDE_OPEN_RIGHT         = 2105596769u; /// 扉のモーター音_扉開く_右スライド / ファーストフード異変解決フロア
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_SLIDE_OPEN_LEFT          = 2363965815u; /// 扉のモーター音_扉開く_左スライド / ファーストフード異変解決フロア
        /// <summary>
        /// Each _END constant is an ID separate from its start counterpart, so code that plays a
        /// slide and then its completion uses two different values.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_SLIDE_OPEN_END_RIGHT     = 3948935827u; /// 扉のモーター音_扉開く_右スライド_ドアが完全に開いた時 / ファーストフード異変解決フロア
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_SLIDE_OPEN_END_LEFT      = 2018766027u; /// 扉のモーター音_扉開く_左スライド_ドアが完全に開いた時 / ファーストフード異変解決フロア
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_SLIDE_CLOSE_RIGHT        = 1177798426u; /// 扉のモーター音_扉閉まる_右スライド / ファーストフード異変解決フロア
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_SLIDE_CLOSE_LEFT         = 3383357609u; /// 扉のモーター音_扉閉まる_左スライド / ファーストフード異変解決フロア
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_SLIDE_CLOSE_END_RIGHT    = 2783079372u; /// 扉のモーター音_扉閉まる_左スライド_ドアが完全に閉まった時 / ファーストフード異変解決フロア
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_SLIDE_CLOSE_END_LEFT     = 3925035347u; /// 扉のモーター音_扉閉まる_左スライド_ドアが完全に閉まった時 / ファーストフード異変解決フロア
        /// <summary>
        /// The _BACK slide IDs repeat the eight front slide names with a _BACK suffix and their own
        /// values. Changing a front name to its back form changes the ID that is passed.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_SLIDE_OPEN_RIGHT_BACK    = 915137365u; /// 扉のモーター音_扉開く_右スライド (裏)  / ファーストフード異変解決フロア
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_SLIDE_OPEN_LEFT_BACK     = 2988034582u; /// 扉のモーター音_扉開く_左スライド (裏)  / ファーストフード異変解決フロア
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_SLIDE_OPEN_END_RIGHT_BACK= 3255600968u; /// 扉のモーター音_扉開く_右スライド_ドアが完全に開いた時 (裏) / ファーストフード異変解決フロア
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_SLIDE_OPEN_END_LEFT_BACK = 2103408644u; /// 扉のモーター音_扉開く_左スライド_ドアが完全に開いた時 (裏) / ファーストフード異変解決フロア
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_SLIDE_CLOSE_RIGHT_BACK   = 4219667885u; /// 扉のモーター音_扉閉まる_右スライド (裏)  / ファーストフード異変解決フロア
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_SLIDE_CLOSE_LEFT_BACK    = 2919058614u; /// 扉のモーター音_扉閉まる_左スライド (裏)  / ファーストフード異変解決フロア
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_SLIDE_CLOSE_END_RIGHT_BACK= 3313260661u; /// 扉のモーター音_扉閉まる_左スライド_ドアが完全に閉まった時 (裏) / ファーストフード異変解決フロア
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1891_SE_LIFT_DOOR_SLIDE_CLOSE_END_LEFT_BACK= 1949315733u; /// 扉のモーター音_扉閉まる_左スライド_ドアが完全に閉まった時 (裏) / ファーストフード異変解決フロア
        /// <summary>
        /// This obsolete running noise differs in both name and value from the current
        /// SND_FSM_SM1891_SE_LIFT_OPERATION_NOISE_LP. Replacing one with the other changes the ID
        /// that is passed.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM1891_SE_OPERATION_NOISE_LP                 = 2813163810u; /// エレベーター扉左右開閉_稼働音 / ファーストフード異変解決フロア
        /// <summary>
        /// TEST_TRIG again has the shared value 2701046043u. Like every obsolete constant in this
        /// class, it compiles with a warning rather than an error, because the attribute passes
        /// only a message.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG                                            = 2701046043u;
    }
}
