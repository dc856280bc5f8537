/*
 * Declares an empty base class and a subclass holding three named unsigned integer constants.
 */
namespace app.wwise {
    class TRIGGER_BASE
    {
    }

    class TRIGGER_WWISEEVENTLIST : TRIGGER_BASE
    {
        public const uint SND_FSM_LVD_TAPE_SCREAMING = 2557530325u;

        public const uint SND_FSM_LVD_VOICE_RECODER_VER4 = 3186546618u;

        public const uint SND_AUTO_LVD_VOICE_RECODER_VER4 = 2334694930u;
    }
}
