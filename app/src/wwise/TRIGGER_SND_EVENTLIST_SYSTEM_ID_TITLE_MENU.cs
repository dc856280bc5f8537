/*
 * Groups the uint trigger IDs for title, loading, option, pause-menu and map-file sounds as
 * compile-time constants, with no methods and no state. A caller reads a field and passes its
 * number on. Because const values are fixed into the calling code at compile time, a changed
 * number here takes effect only once the callers are rebuilt. No two fields in this class share a
 * value, so no two names alias the same trigger. The play-game entry here holds a different number
 * from the play-game entries in the birthday and system menu classes, so those three names are not
 * interchangeable. The System import is needed only for the Obsolete attributes at the bottom of
 * the class.
 */
using System;

namespace app.wwise
{

    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_SYSTEM_ID_TITLE_MENU : TRIGGER_BASE
	{
        /// <summary>決定SE</summary>
        public const uint SND_DF_SYSTEM_ID_TITLE_START = 3601894015u;

        /// <summary>カーソル移動SE</summary>
        public const uint SND_DF_SYSTEM_ID_TITLE_CURSOL = 1598527645u;

        /// <summary>決定戻る</summary>
        public const uint SND_DF_SYSTEM_ID_TITLE_BACK = 3879395392u;

        /// <summary>ゲーム開始</summary>
        public const uint SND_DF_SYSTEM_ID_TITLE_DECISION_GAME = 2562862100u;

        /// <summary>NewGameで決定(仮)</summary>
        public const uint SND_DF_SYSTEM_ID_TITLE_DECISION_LOADGAME = 76161224u;

        /// <summary>Options</summary>
        public const uint SND_DF_SYSTEM_ID_TITLE_DECISION_OPTION = 1277161602u;

        /// <summary>ゲーム終了SE</summary>
        public const uint SND_DF_SYSTEM_ID_TITLE_EXIT = 1633871574u;

        /// <summary>NEWGME BACK</summary>
        public const uint SND_DF_SYSTEM_ID_TITLE_LOADGAME_EXIT = 380207090u;

        /// <summary>プレイゲーム</summary>
        public const uint SND_DF_SYSTEM_ID_TITLE_PLAYGAME = 3294532072u;

        /// <summary>ロード中ループ開始SE</summary>
        public const uint SND_DF_SYSTEM_ID_TITLE_LOADING_LOOP = 3845566629u;

        /// <summary>ループSE停止</summary>
        public const uint SND_DF_STOP_SYSTEM_ID_TITLE_LOADING_LOOP = 421051902u;

        /// <summary>オプション戻るSE</summary>
        public const uint SND_DF_SYSTEM_ID_OPTION_BACK = 3559124256u;

        /// <summary>オプションカーソル移動SE</summary>
        public const uint SND_DF_SYSTEM_ID_OPTION_CURSOL = 1994581060u;

        /// <summary>オプション　値変更カーソル</summary>
        public const uint SND_DF_SYSTEM_ID_OPTION_CHENGE_VALUE = 3459724479u;

        /// <summary>セーブ開始カーソル</summary>
        public const uint SND_DF_SYSTEM_ID_OPTION_SAVE_CURSOL = 1845038041u;

        /// <summary>未選択音</summary>
        public const uint SND_DF_SYSTEM_ID_TITLE_NOT_SELECT = 2411340434u;

        /// <summary>タイトルアンビエント</summary>
        public const uint SND_DF_SYSTEM_ID_FF_VIDEO_NOISE_LOOP = 4215960745u;

        /// <summary>タイトルアンビエント</summary>
        public const uint SND_DF_SYSTEM_ID_STOP_FF_VIDEO_NOISE_LOOP = 688918147u;

        /// <summary>プレスアニビエント</summary>
        public const uint SND_DF_SYSTEM_ID_AMBA_PRESS_ANY_BUTTON = 172800138u;

        /// <summary>ポーズメニュー開始SE</summary>
        public const uint SND_DF_SYSTEM_ID_PAUSE_MENU_ENTER = 3756277091u;

        /// <summary>ポーズメニュー終了SE</summary>
        public const uint SND_DF_SYSTEM_ID_PAUSE_MENU_EXIT = 3056480197u;

        /// <summary>ポーズメニューカーソル移動SE</summary>
        public const uint SND_DF_SYSTEM_ID_PAUSE_MENU_CURSOL = 4070576157u;

        /// <summary>ポーズメニュー決定SE</summary>
        public const uint SND_DF_SYSTEM_ID_PAUSE_MENU_DECISION = 3009371344u;

        /// <summary>ポーズメニュー戻るSE</summary>
        public const uint SND_DF_SYSTEM_ID_PAUSE_MENU_BACK = 1512274235u;

        /// <summary>ポーズメニュー未選択SE</summary>
        public const uint SND_DF_SYSTEM_ID_PAUSE_MENU_NOT_SELECT = 517975941u;

        /// <summary>ポーズメニュー値変更SE</summary>
        public const uint SND_DF_SYSTEM_ID_PAUSE_MENU_CHANGE_VALUE = 2219099867u;

        /// <summary>マップファイル起動SE</summary>
        public const uint SND_DF_SYSTEM_ID_MAP_FILE_OPEN = 1670668512u;

        /// <summary>マップファイル終了SE</summary>
        public const uint SND_DF_SYSTEM_ID_MAP_FILE_CLOSE = 2484067133u;

        /// <summary>マッピングファイル切り替えSE</summary>
        public const uint SND_DF_SYSTEM_ID_MAP_FILE_CHANGE_MENU = 969924665u;

        /// <summary>マッピングファイルRYページ切り替えSE</summary>
        public const uint SND_DF_SYSTEM_ID_MAP_FILE_NEXT_PAGE = 3156415195u;

        /// <summary>マッピングファイル地図選択SE</summary>
        public const uint SND_DF_SYSTEM_ID_MAP_FILE_SELECT_MAP = 389969774u;

        /// <summary>
        /// Marked for removal. Any reference to it still compiles, with a warning rather than an
        /// error, so existing callers keep sending this number until the field is deleted and they
        /// stop compiling. No other field in this class has the same value.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SYSTEM_ID_PAUSE_MENU_SELECT = 3071829182u;

        /// <summary>
        /// Also marked for removal, with the same warning-only effect. No current field here
        /// carries 3445974217, so a caller moving off it has to pick another trigger, not just
        /// rename to an equal value.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SYSTEM_ID_START_GAME_AMBA = 3445974217u;
    }

}
