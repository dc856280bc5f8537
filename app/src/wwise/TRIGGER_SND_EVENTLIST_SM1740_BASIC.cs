/*
 * Provides the positioned door trigger IDs for the SM1740 rooms: eleven actions, each with a
 * POSITION_A and a POSITION_B constant. All twenty-two values equal the same-named ones in
 * SM1727_BASIC and SM1735_BASIC.
 */
namespace app.wwise
{
	/// <summary>
	/// ＳＭ１７４０共用設定
	/// sound/triggers/SM/TRIGGER_SND_EVENTLIST_SM1740_BASIC.cri
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1740_BASIC : TRIGGER_BASE
	{
		/// <summary>
		/// Every POSITION_A value differs from its POSITION_B twin and from the unsuffixed door ID
		/// of the same action, so the suffix decides which ID a caller gets.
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
		/// This soft auto-close action has no plain counterpart in the room door lists.
		/// </summary>
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_A = 1430540343;
		public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_A = 345409329;
		/// <summary>
		/// The B entries start here and repeat the A action order.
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
