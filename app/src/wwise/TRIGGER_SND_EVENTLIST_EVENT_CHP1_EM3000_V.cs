//////////////////////////////////////////////////////////////////////////
//  TRIGGER_SND_EVENTLIST_EVENT_CHP1_EM3000_V.cs
//
//  This file is auto-generated; do not modify.
//

using app;

namespace app.wwise
{
	/// <summary>
	/// This voice table holds only one member, and that member is marked for removal. Once it is
	/// dropped, the class has no constants left.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP1_EM3000_V : TRIGGER_BASE
	{
		/// <summary>
		/// This is the same value as the member of the same name in the CHP1_EM3000_SE table.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_BEATING_UP = 3064399221;
	}
}
