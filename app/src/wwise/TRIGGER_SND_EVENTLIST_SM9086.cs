/*
 * Holds SM9086 audience sound IDs as uint constants; the during-battle cheer is marked Obsolete,
 * so referencing it raises a removal warning.
 */
using System;

namespace app.wwise
{

internal class TRIGGER_SND_EVENTLIST_SM9086 : TRIGGER_BASE
{
    public const uint SND_FSM_SM9086_SE_AUDIENCE_LAUGH = 178162062u;
    public const uint SND_FSM_SM9086_SE_AUDIENCE_CHEER_UP_BEFORE_BATTLE = 96275577u;
    public const uint SND_FSM_SM9086_SE_AUDIENCE_CHEER_UP_END_OF_BATTALE = 1732480077u;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_FSM_SM9086_SE_AUDIENCE_CHEER_UP_DURING_BATTLE = 1911800004u;
}
}
