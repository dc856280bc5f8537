/*
 * Holds one constant trigger ID, 4070231843, the same search value as SM1629.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM1637 : TRIGGER_BASE	{
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
    }
}
