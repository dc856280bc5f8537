/*
 * Two const trigger IDs, the loop and its interval variant, each with its own value.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1124 : TRIGGER_BASE
	{
		public const uint SND_AUTO_SM1124_WINDCHIME_LP = 2618725161u;

		public const uint SND_AUTO_SM1124_WINDCHIME_LP_INTERVAL = 4074820735u;
	}
}
