/*
 * Holds a single uint trigger ID constant, reached through this class name.
 */
namespace app.wwise
{
    class TRIGGER_SND_EVENTLIST_SM9322 : TRIGGER_BASE
    {
        public const uint SND_DF_SM9322_SE_STEEL_FRAME_STANDBY = 3576034291;
    }
}
