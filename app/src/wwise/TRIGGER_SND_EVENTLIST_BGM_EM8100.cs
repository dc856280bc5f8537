/*
 * Holds one uint trigger ID constant for the EM8100 music list, read through the class name.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_EM8100 : TRIGGER_BASE
    {
        public const uint SND_DF_BGM_SET_STATE_BATTLE_JACK_LV2 = 3886439920u;
    }
}
