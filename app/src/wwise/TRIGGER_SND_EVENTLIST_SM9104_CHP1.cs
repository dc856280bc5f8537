/*
 * Six UInt32 trigger constants for SM9104_CHP1 car events; the door open and close values differ
 * from the same-named SM9104 ones, so the two classes are not interchangeable.
 */
using System;

namespace app.wwise {

internal class TRIGGER_SND_EVENTLIST_SM9104_CHP1:TRIGGER_BASE{

	public const UInt32 SND_MOT_SM9104_CHP1_CAR_DRIVE_4CH = 516484714;
	public const UInt32 SND_MOT_STOP_SM9104_CHP1_CAR_DRIVE_4CH = 1982778192;
	public const UInt32 SND_MOT_SM9104_CHP1_CAR_SIDE_BRAKE = 1174742365;
	public const UInt32 SND_MOT_SM9104_CHP1_CAR_ENGINE_OFF = 2834032016;
	public const UInt32 SND_MOT_SM9104_CHP1_CAR_DOOR_OPEN = 1582957451;
	public const UInt32 SND_MOT_SM9104_CHP1_CAR_DOOR_CLOSE = 1030195755;
}
}
