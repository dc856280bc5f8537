/*
 * Holds two uint trigger ID constants for the EM3100 music list, each with a distinct value.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_EM3100 : TRIGGER_BASE
    {
        public const uint SND_MOT_BGM_EM3100_SHOCK_01 = 3426705482u;

        public const uint SND_MOT_BGM_MARGE_ATTACK = 646320559u;
    }
}
