/*
 * Holds three break, collide and slide trigger IDs that match same-named constants in
 * TRIGGER_SND_EVENTLIST_SM0164, where two are Obsolete.
 */
namespace app.wwise
{
	//---------------------------------------------------------//
	internal class TRIGGER_SND_EVENTLIST_SM0200 : TRIGGER_BASE
    {
	#region Variables
	public const uint SND_DF_SM_SE_BREAK = 2588460047U;
	public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128U;
	public const uint SND_PHY_SM_SE_SLIDE_S = 2974832640U;
	#endregion
    }
}
