/*
 * Holds door trigger IDs in two parallel sets, one suffixed POSITION_A and one POSITION_B, each
 * with the same eleven actions. The A and B names differ only in suffix, while all twenty-two
 * values are distinct.
 */
namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1755_BASIC: TRIGGER_BASE {
		/// <summary>
		/// None of these values equals an unsuffixed door ID in the SM1755 list, so swapping a
		/// POSITION_A name for its plain counterpart changes the value used.
		/// </summary>
		public const uint SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894u;
		public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_A = 3889821541u;
		/// <summary>
		/// The CREAK_SLOW and CREAK_STOP values of both positions recur unchanged in the SM1767
		/// list.
		/// </summary>
		public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A = 2240940156u;
		public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_A = 2678639665u;
		public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A = 1196981469u;
		public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_A = 3671334172u;
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_A = 32983411u;
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_A = 3245499690u;
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A = 746160406u;
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_A = 1430540343u;
		public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_A = 345409329u;
		public const uint SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081u;
		public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_B = 1522548129u;
		public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B = 4137993481u;
		public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_B = 3809452773u;
		public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B = 3441709023u;
		public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_B = 61720731u;
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_B = 146442958u;
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_B = 2270091926u;
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_B = 49093945u;
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_B = 467229781u;
		public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_B = 2559150546u;
	}
}
