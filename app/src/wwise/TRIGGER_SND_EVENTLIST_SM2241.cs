/*
 * Holds one Wwise trigger ID, the same value as the constant in SM2186.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2241 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843U;
    }
}
