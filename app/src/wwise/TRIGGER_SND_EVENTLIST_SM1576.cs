/*
 * Two fan noise loop IDs; the _2 variant is a separate field with its own value.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1576 : TRIGGER_BASE
	{
		public const uint SND_GN_SM_SE_FAN_OPERATION_NOISE_LP = 1803026979u;

		public const uint SND_GN_SM_SE_FAN_OPERATION_NOISE_LP_2 = 1312345999u;
	}
}
