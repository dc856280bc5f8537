/*
 * Holds one constant trigger ID, 4070231843, identical to the sibling search lists.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM1649 : TRIGGER_BASE	{
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
    }
}
