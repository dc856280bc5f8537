

/*
 * Holds two dialogue message trigger IDs as uint constants, with no obsolete entries.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1685_V_DIALOGUE : TRIGGER_BASE
{
	public const uint SND_MSG_C34_EM3250_0430				= 3062453506u;
	public const uint SND_MSG_C34_EM3250_0435				= 2228717669u;
};

} // namespace app.wwise
