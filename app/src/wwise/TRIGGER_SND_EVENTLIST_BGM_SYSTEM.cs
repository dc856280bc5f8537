/*
 * Holds the SYSTEM music trigger IDs as uint constants, none of them Obsolete.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_SYSTEM : TRIGGER_BASE
    {
        public const uint SND_DF_BGM_COM_01 = 3666816411u;

        public const uint SND_DF_BGM_SET_STATE_MAIN_MENU = 2593962456u;

        public const uint SND_DF_BGM_SET_STATE_MAIN_MENU_OFF = 1133825484u;

        /// <summary>
        /// Same names and values as TRIGGER_SND_EVENTLIST_BGM_KEY_VISUAL_MUSIC, so either class
        /// yields the same number.
        /// </summary>
        public const uint SND_DF_BGM_KEY_VISUAL_MUSIC = 1075700925u;

        public const uint SND_DF_BGM_STOP_KEY_VISUAL_MUSIC = 345262938u;

        /// <summary>
        /// Same names and values as TRIGGER_SND_EVENTLIST_BGM_SHADOW_PUZZLE.
        /// </summary>
        public const uint DF_SHADOW_PUZZLE_START = 152041199u;

        public const uint DF_SHADOW_PUZZLE_END = 3292774427u;

        public const uint SND_DF_BGM_YOU_ARE_DEAD = 3886225065u;
    }
}
