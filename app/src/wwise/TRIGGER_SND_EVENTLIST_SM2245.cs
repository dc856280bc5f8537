/*
 * Holds two Wwise trigger IDs: the shared interact value and one SM2245-prefixed ID.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2245 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843U;
        public const uint SND_FSM_SM2245_SE_SET_CLOCK_WEIGHT = 4237579200U;
    }
}
