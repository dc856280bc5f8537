/*
 * Holds four trigger ID constants, three of them marked Obsolete with SM2391 in their names. Those
 * three reuse the exact numbers of the unmarked entries in the SM2391 list.
 */
using System;

namespace app.wwise;

internal class TRIGGER_SND_EVENTLIST_SM2381 : TRIGGER_BASE
{
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_FSM_SM2391_SE_CABLE_BOX_CABLE_SET = 2644560718u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_FSM_SM2391_SE_CABLE_BOC_CABLE_REMOVE = 500396782u;

	public const uint SND_FSM_SM2381_SE_CABLE_BOX_LIT_RED_LIGHT = 3274629587u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_FSM_SM2391_SE_CABLE_BOX_LIT_GREEN_LIGHT = 3402802847u;
}
