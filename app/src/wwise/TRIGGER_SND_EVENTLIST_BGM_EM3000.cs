/*
 * Holds the EM3000 music trigger IDs as uint constants, and System is imported for the Obsolete
 * attribute.
 */
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_EM3000 : TRIGGER_BASE
    {
        public const uint SND_MOT_BGM_BTL_JACK_SHOCK = 460058540u;

        public const uint SND_MOT_BGM_HOR_JACK_02_HIT = 261011066u;

        public const uint SND_MOT_BGM_JACK_BREAKS_WALL = 299835452u;

        /// <summary>
        /// Its value differs from SND_MOT_BGM_JACK_BREAKS_WALL, so switching between the two names
        /// changes the ID used.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_BGM_JACK_BRAKES_WALL = 1175520600u;
    }
}
