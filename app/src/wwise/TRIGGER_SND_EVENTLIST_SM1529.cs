/*
 * One const ID matching the same name and value in SM1405, SM1454 and SM1473.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1529 : TRIGGER_BASE
	{
		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
	}
}
