/*
 * Slide and collide trigger IDs, with the same values as the same names in SM1253 and SM1310.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1196 : TRIGGER_BASE
	{
		public const uint SND_PHY_SM_SE_SLIDE_S = 2974832640u;

		public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128u;
	}
}
