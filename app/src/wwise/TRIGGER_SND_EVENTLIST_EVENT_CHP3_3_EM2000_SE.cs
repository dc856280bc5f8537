//////////////////////////////////////////////////////////////////////////
//  TRIGGER_SND_EVENTLIST_EVENT_CHP3_3_EM2000_SE.cs
//
//  This file is auto-generated; do not modify.
//

using app;

namespace app.wwise
{
	/// <summary>
	/// Holds sixteen uint trigger IDs for CHP3_3 EM2000 SE: six numbered WIRE constants, plus five
	/// WIRE_SIDE constants for each of L and R.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP3_3_EM2000_SE : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_WIRE_01 = 4024090370;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_WIRE_02 = 404883124;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_WIRE_03 = 3588609051;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_WIRE_04 = 3268243170;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_WIRE_05 = 2125797512;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_WIRE_06 = 2957941681;
		/// <summary>
		/// Left and right are separate IDs with no shared pattern (WIRE_SIDE_01_L is 140269428 and
		/// WIRE_SIDE_01_R is 4261883408). Choosing a side means choosing the constant, and deriving
		/// one side from the other by an offset would give a wrong ID.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_WIRE_SIDE_01_L = 140269428;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_WIRE_SIDE_02_L = 4050006327;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_WIRE_SIDE_03_L = 2566222995;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_WIRE_SIDE_04_L = 458113402;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_WIRE_SIDE_05_L = 641187065;
		/// <summary>
		/// The R series matches the L series index for index, 01 to 05. A caller can pair the two
		/// sides by suffix in the name, but not by value.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_WIRE_SIDE_01_R = 4261883408;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_WIRE_SIDE_02_R = 2570308331;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_WIRE_SIDE_03_R = 1291257250;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_WIRE_SIDE_04_R = 3423924750;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_WIRE_SIDE_05_R = 368933419;
	}
}
