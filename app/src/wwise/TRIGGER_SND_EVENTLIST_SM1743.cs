/*
 * Declares this room's twenty plain door trigger IDs, identical in names, order and values to
 * SM1727, SM1735_1, SM1735_2, SM1740 and SM1744, with no unlock entry.
 */
using app.wwise;

namespace app.wwise
{
	/// <summary>
	/// ＳＭ１７４３来客室２
	/// sound/triggers/SM/TRIGGER_SND_EVENTLIST_SM1743.cri
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1743 : TRIGGER_BASE
	{
		/// <summary>
		/// Each room class owns its copy of these constants, so editing one value here leaves the
		/// matching names in the other room classes unchanged.
		/// </summary>
		public const uint SND_DF_SM_DOOR_LOCKED = 1944120582;
		public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287;
		public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335;
		public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099;
		public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461;
		public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905;
		public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345;
		public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005;
		public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643;
		public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604;
		public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293;
		public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122;
		public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087;
		public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848;
		public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578;
		public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428;
		public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805;
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880;
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466;
		/// <summary>
		/// This is the final door entry; the class declares no SND_FSM_SM_SE_DOOR_UNLOCK, so
		/// references to that name through this class fail to compile.
		/// </summary>
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789;
	}
}
