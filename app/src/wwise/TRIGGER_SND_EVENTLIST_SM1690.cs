

/*
 * Holds a single detail-search interaction trigger ID, whose value is shared with SM1695, SM1707,
 * SM1714 and an obsolete entry in SM1685.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1690 : TRIGGER_BASE
{
	public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
};

} // namespace app.wwise
