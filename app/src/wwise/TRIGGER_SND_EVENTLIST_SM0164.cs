using System;

namespace app.wwise
{
//---------------------------------------------------------//
internal class TRIGGER_SND_EVENTLIST_SM0164 : TRIGGER_BASE
    {
	#region Variables
	/// <summary>
	/// SND_DF_SM_SE_BREAK, and the COLLIDE_S and SLIDE_S IDs further down, share their values with
	/// TRIGGER_SND_EVENTLIST_SM0200, where COLLIDE_S and SLIDE_S are not marked Obsolete.
	/// </summary>
	public const uint SND_DF_SM_SE_BREAK = 2588460047U;
	/// <summary>
	/// The live parts cues are split into BODY and HEAD pairs, one pair for each action: collide,
	/// fall, roll and slide. The FOOT variants below are marked Obsolete. The same is true of the
	/// numbered P001 to P007 series, whose FALLDOWN run has no P005. Each constant is a single
	/// uint, so one cue name maps to exactly one trigger ID. New callers should use the BODY and
	/// HEAD names, because using an Obsolete member raises a compiler warning on every reference.
	/// </summary>
	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_BODY__P001 = 1684418857U;
	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_HEAD__P001 = 2442297766U;
	public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_BODY__P001 = 1078126579U;
	public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_HEAD__P001 = 4270819700U;
	public const uint SND_PHY_SM_SE_PARTS_ROLL_S_BODY__P001 = 1057958727U;
	public const uint SND_PHY_SM_SE_PARTS_ROLL_S_HEAD__P001 = 1059076689U;
	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_BODY__P001 = 2687806225U;
	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_HEAD__P001 = 2819310714U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_FOOT__P001 = 4258263395U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_FOOT__P001 = 4147614799U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_ROLL_S_FOOT__P001 = 786541709U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_FOOT__P001 = 399132112U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_AUTO_TEST_SM0357_SE_MANEQUIN_PARTS_COLLIDE_L = 3302483041U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_FALLDOWN = 1238452300U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_ROLL_S = 531765794U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_SLIDE_S = 2974832640U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P001 = 1229900084U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P001 = 85387076U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P001 = 3998698841U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P002 = 2057185026U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P002 = 2633938665U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P002 = 255270326U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P003 = 1354543302U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P003 = 3208606268U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P003 = 111819376U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P004 = 3362623794U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P004 = 4055171689U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P004 = 1466267149U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P005 = 1433029525U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P005 = 958665498U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P005 = 326635205U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P006 = 2177651603U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P006 = 2681086924U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P006 = 24559512U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P007 = 3330233698U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P007 = 1441975551U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P007 = 1662604125U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P001 = 1206582335U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P002 = 296953667U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P003 = 1179912060U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P004 = 3877987322U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P006 = 3526425571U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P007 = 2450780044U;
	#endregion
    }
}
