/*
 * Holds six SM9014 car sound trigger IDs as uint constants, including a separate STOP entry for
 * the 4CH drive sound; none is marked Obsolete.
 */
namespace app.wwise
{
		using System;
		
		internal class TRIGGER_SND_EVENTLIST_SM9014 : TRIGGER_BASE
		{
			public const System.UInt32 SND_MOT_SM9014_CAR_DRIVE_4CH = 4127176336U;
			public const System.UInt32 SND_MOT_STOP_SM9014_CAR_DRIVE_4CH = 1819194595U;
			public const System.UInt32 SND_MOT_SM9014_CAR_SIDE_BRAKE = 2297912648U;
			public const System.UInt32 SND_MOT_SM9014_CAR_ENGINE_OFF = 3902923564U;
			public const System.UInt32 SND_MOT_SM9014_CAR_DOOR_OPEN = 4241672347U;
			public const System.UInt32 SND_MOT_SM9014_CAR_DOOR_CLOSE = 478375284U;
		}
}
