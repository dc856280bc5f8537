/*
 * Holds one uint Wwise trigger ID; the same value recurs in several classes below.
 */
namespace app.wwise
{
    /// <summary>
    /// The single constant here has the same value as the SND_DF_SM_SE_INTERACT_DETAIL_SERACH
    /// constant in SM2241, SM2242, SM2245, SM2258, SM2259, SM2287, SM2317 and SM2318.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2186 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843U;
    }
}
