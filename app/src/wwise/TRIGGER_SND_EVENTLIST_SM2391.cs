/*
 * Holds five trigger ID constants, three unmarked and two Obsolete. Its obsolete RED_LIGHT entry,
 * 3871551843, differs from the unmarked SM2381 RED_LIGHT entry, 3274629587, so the two names are
 * not interchangeable.
 */
using System;

namespace app.wwise;

internal class TRIGGER_SND_EVENTLIST_SM2391 : TRIGGER_BASE
{
	public const uint SND_FSM_SM2391_SE_CABLE_BOX_CABLE_SET = 2644560718u;

	public const uint SND_FSM_SM2391_SE_CABLE_BOC_CABLE_REMOVE = 500396782u;

	public const uint SND_FSM_SM2391_SE_CABLE_BOX_LIT_GREEN_LIGHT = 3402802847u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_FSM_SM2391_SE_CABLE_BOX_LIT_RED_LIGHT = 3871551843u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_FSN_SM2391_SE_CABLE_BOX_LIT_GREEN_LIGHT = 446090166u;
}
