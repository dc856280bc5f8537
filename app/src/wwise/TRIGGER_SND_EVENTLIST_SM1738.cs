/*
 * Holds two fluorescent-lamp clip trigger IDs for this room; the second is named as a servo loop.
 */
using app.wwise;

namespace app.wwise
{
	/// <summary>
	/// SCSM１７３８来客室４
	/// sound/triggers/SM/TRIGGER_SND_EVENTLIST_SM1738.cri
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1738 : TRIGGER_BASE
	{
		public const uint SND_CLIP_SM1738_SE_FLUORESCENT_LAMP = 979060734;
		public const uint SND_CLIP_SM1738_SE_FLUORESCENT_LAMP_SERVO_LP = 2438269821;
	}
}
