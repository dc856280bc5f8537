//////////////////////////////////////////////////////////////////////////
//  TRIGGER_SND_EVENTLIST_EVENT_CHP3_1_PL0000_V_ES.cs
//
//  This file is auto-generated; do not modify.
//

using app;

namespace app.wwise
{
	/// <summary>
	/// Holds the single voice trigger for the chapter 3_1 player.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP3_1_PL0000_V_ES : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP3_1_PL0000_V_CHAIR = 3464736886;
	}
}
