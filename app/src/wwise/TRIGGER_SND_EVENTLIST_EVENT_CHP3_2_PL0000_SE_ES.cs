//////////////////////////////////////////////////////////////////////////
//  TRIGGER_SND_EVENTLIST_EVENT_CHP3_2_PL0000_SE_ES.cs
//
//  This file is auto-generated; do not modify.
//

using app;

namespace app.wwise
{
	/// <summary>
	/// Holds three current trigger IDs for CHP3_2 PL0000 SE ES, plus two Obsolete ones that share
	/// name and value with the CHP3_1 PL0000 SE ES list.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP3_2_PL0000_SE_ES : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_HAND_CARDBOARD = 257798980;
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_HAND_OFFICE_SHELF = 2715597730;
		public const uint SND_MOT_EVENT_CHP3_2_PL0000_SE_WALL_HIT = 1332273533;
		/// <summary>
		/// The CHP3_1 class keeps this constant without Obsolete. Reading it from there avoids the
		/// warning and yields the same 194639573.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_CHP3_1_PL_SE_WALL_HIT = 194639573;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_03E03_00_PL0000_SHOT = 1760163276;
	}
}
