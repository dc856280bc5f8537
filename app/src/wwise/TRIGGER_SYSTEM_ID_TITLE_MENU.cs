/*
 * Maps title-screen and option-menu sound event names, given in each comment, to uint trigger IDs.
 * The title entries are start, CURSOL, back, decisions for game, load game and option, the two
 * exits, play game, and a loading loop. The option entries are back, CURSOL, CHENGE_VALUE and the
 * save CURSOL.
 */
namespace app.wwise {
    /// <summary>
    /// The loading loop has two entries with different IDs: SND_DF_SYSTEM_ID_TITLE_LOADING_LOOP
    /// (3845566629) and, for the separate df_stop_ event, SND_DF_STOP_SYSTEM_ID_TITLE_LOADING_LOOP
    /// (421051902). The title and option CURSOL events are distinct too, at 1598527645 and
    /// 1994581060.
    /// </summary>
    internal class TRIGGER_SYSTEM_ID_TITLE_MENU : TRIGGER_BASE {
        //!Event:df_system_id_title_start
        public const uint SND_DF_SYSTEM_ID_TITLE_START = 3601894015;
        //!Event:df_system_id_title_cursol
        public const uint SND_DF_SYSTEM_ID_TITLE_CURSOL = 1598527645;
        //!Event:df_system_id_title_back
        public const uint SND_DF_SYSTEM_ID_TITLE_BACK = 3879395392;
        //!Event:df_system_id_title_decision_game
        public const uint SND_DF_SYSTEM_ID_TITLE_DECISION_GAME = 2562862100;
        //!Event:df_system_id_title_decision_loadgame
        public const uint SND_DF_SYSTEM_ID_TITLE_DECISION_LOADGAME = 76161224;
        //!Event:df_system_id_title_decision_option
        public const uint SND_DF_SYSTEM_ID_TITLE_DECISION_OPTION = 1277161602;
        //!Event:df_system_id_title_exit
        public const uint SND_DF_SYSTEM_ID_TITLE_EXIT = 1633871574;
        //!Event:df_system_id_title_loadgame_exit
        public const uint SND_DF_SYSTEM_ID_TITLE_LOADGAME_EXIT = 380207090;
        //!Event:df_system_id_title_playgame
        public const uint SND_DF_SYSTEM_ID_TITLE_PLAYGAME = 3294532072;
        //!Event:df_system_id_title_loading_loop
        public const uint SND_DF_SYSTEM_ID_TITLE_LOADING_LOOP = 3845566629;
        //!Event:df_stop_system_id_title_loading_loop
        public const uint SND_DF_STOP_SYSTEM_ID_TITLE_LOADING_LOOP = 421051902;
        //!Event:df_system_id_option_back
        public const uint SND_DF_SYSTEM_ID_OPTION_BACK = 3559124256;
        //!Event:df_system_id_option_cursol
        public const uint SND_DF_SYSTEM_ID_OPTION_CURSOL = 1994581060;
        //!Event:df_system_id_option_chenge_value
        public const uint SND_DF_SYSTEM_ID_OPTION_CHENGE_VALUE = 3459724479;
        //!Event:df_system_id_option_save_cursol
        public const uint SND_DF_SYSTEM_ID_OPTION_SAVE_CURSOL = 1845038041;
    }
}
