/*
 * Holds a single detail-search trigger ID, the value TRIGGER_SND_EVENTLIST_SM0174 marks Obsolete.
 */
namespace app.wwise
{
//---------------------------------------------------------//
internal class TRIGGER_SND_EVENTLIST_SM0211 : TRIGGER_BASE
    {
	#region Variables
	public const uint SND_DF_SM_PICKUP_DETAIL_SEARCH = 790732690U;
	#endregion
    }
}
