/*
 * Supplies door trigger IDs split by position. There are eleven actions, each with a POSITION_A
 * and a POSITION_B constant whose values differ, so a caller picks the constant for the door
 * position it serves. The A and B halves run in the same action order. The whole set matches
 * SM1735_BASIC and SM1740_BASIC name for name and value for value.
 */
using app.wwise;

namespace app.wwise
{
	/// <summary>
	/// SCSM１７２７世界記憶の集積所（エレベーター・投函・棚２BCD）
	/// sound/triggers/SM/TRIGGER_SND_EVENTLIST_SM1727_BASIC.cri
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1727_BASIC : TRIGGER_BASE
	{
		/// <summary>
		/// The value differs from the unsuffixed SND_DF_SM_DOOR_LOCKED in SM1727, so positioned and
		/// plain names are not interchangeable.
		/// </summary>
		public const uint SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894;
		public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_A = 3889821541;
		public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A = 2240940156;
		public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_A = 2678639665;
		public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A = 1196981469;
		public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_A = 3671334172;
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_A = 32983411;
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_A = 3245499690;
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A = 746160406;
		/// <summary>
		/// AUTO_CLOSE_SOFT appears only in the positioned sets; the plain door lists have no
		/// unsuffixed counterpart.
		/// </summary>
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_A = 1430540343;
		public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_A = 345409329;
		/// <summary>
		/// The B half starts here and mirrors the A half entry for entry.
		/// </summary>
		public const uint SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081;
		public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_B = 1522548129;
		public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B = 4137993481;
		public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_B = 3809452773;
		public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B = 3441709023;
		public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_B = 61720731;
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_B = 146442958;
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_B = 2270091926;
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_B = 49093945;
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_B = 467229781;
		public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_B = 2559150546;
	}
}
