//////////////////////////////////////////////////////////////////////////
//  TRIGGER_SND_EVENTLIST_EVENT_CHP1_PL_V.cs
//
//  This file is auto-generated; do not modify.
//

using app;

namespace app.wwise
{
	/// <summary>
	/// Holds three uint trigger constants for the CHP1 PL V list, and none of them is marked
	/// Obsolete.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP1_PL_V : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP1_PL_V_3RD_FEAR = 102636289;
		public const uint SND_DF_PL0000_V_ACT_SMELL = 3446576971;
		public const uint SND_MOT_EVENT_CHP1_PL0000_V_UNDER_WATER_BREATH = 3622409125;
	}
}
