/*
 * Holds EM6260's two sound-effect trigger IDs, for bubbles and water body movement.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_EM6260_SE : TRIGGER_BASE
	{
		public const uint SND_MOT_EM6260_SE_BUBLE_2CH = 1222725096U;

		public const uint SND_MOT_EM6260_SE_WATER_MOVE_BODY = 777865614U;
	}
}
