/*
 * Holds the INGAME music trigger IDs as uint constants, with live entries first and Obsolete ones
 * after. Any reference to an Obsolete entry compiles with a warning carrying its removal notice,
 * which is why System is imported.
 */
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_INGAME : TRIGGER_BASE
    {
        public const uint SND_DF_CHAPTER_ATMOS = 702782969u;

        public const uint SND_DF_CHAPTER_MUSIC = 2962913084u;

        public const uint SND_DF_SYSTEM_MUSIC = 3363103228u;

        public const uint SND_FSM_BGM_EVELINE_SIGN = 2422266563u;

        /// <summary>
        /// The two Obsolete GAME_FIRST entries below each have a value of their own, so neither
        /// yields this one's number.
        /// </summary>
        public const uint SND_DF_BGM_SET_STATE_START_GAME_FIRST = 3216251885u;

        public const uint SND_FSM_BGM_STOP_EVELINE_SIGN = 4006242036u;

        public const uint SND_DF_BGM_RESIDENT_MUSIC = 2105219973u;

        public const uint SND_DF_LOADING_MUSIC = 1258930693u;

        /// <summary>
        /// These EVELINE_SIGN entries differ in value from the live SND_FSM_ sign pair above.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_EVELINE_SIGN = 992415965u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_EVELINE_SIGN_STOP = 3356408459u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_BGM_SET_STATE_GAME_FIRST = 3024843106u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SET_STATE_START_GAME_FIRST = 1061613077u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_BGM_STINGER_01 = 325068830u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_BGM_HORROR_LAYER_01 = 3353304521u;
    }
}
