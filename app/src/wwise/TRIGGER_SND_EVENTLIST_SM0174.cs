/*
 * Holds one current detail-search trigger ID. The second value, 790732690, is Obsolete here but
 * declared without that attribute in TRIGGER_SND_EVENTLIST_SM0211.
 */
using System;

namespace app.wwise
{
//---------------------------------------------------------//
internal class TRIGGER_SND_EVENTLIST_SM0174 : TRIGGER_BASE
    {
	#region Variables
	public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_PICKUP_DETAIL_SEARCH = 790732690U;
	#endregion
    }
}
