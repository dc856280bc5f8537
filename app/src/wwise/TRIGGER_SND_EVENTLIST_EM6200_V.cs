/*
 * Keeps two EM6200 breath trigger IDs, a breath ID and its end ID.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_EM6200_V : TRIGGER_BASE
	{
		public const uint SND_DF_EM_V_BREATH = 2423816517U;

		public const uint SND_DF_EM_V_BREATH_END = 3002442611U;
	}
}
