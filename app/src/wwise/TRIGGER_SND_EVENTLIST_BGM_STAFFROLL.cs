/*
 * Holds a pair of uint trigger IDs named for starting and stopping STAFFROLL music.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_STAFFROLL : TRIGGER_BASE
    {
        public const uint SND_FSM_BGM_STAFFROLL = 2825028575u;

        public const uint SND_FSM_BGM_STOP_STAFFROLL = 75876051u;
    }
}
