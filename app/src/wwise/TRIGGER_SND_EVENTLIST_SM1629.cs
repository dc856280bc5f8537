/*
 * Holds one constant trigger ID, 4070231843, which several sibling lists also declare.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM1629 : TRIGGER_BASE	{
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
    }
}
