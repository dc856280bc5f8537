/*
 * Lists UInt32 trigger constants for SM collide, slide, break and falldown sounds and numbered
 * per-part series, on a class derived from TRIGGER_BASE. It repeats TRIGGER_SND_EVENTLIST_SM9133
 * with matching values for shared names, adds part number P19 to both series, and leaves out the
 * retired effect constants, the P029 to P035 entries and SND_SM_SE_BREAK. Each class owns its own
 * copies, so a value changed in one is not reflected in the other and the two can drift apart.
 */
using System;

namespace app.wwise {

/// <summary>
/// Constants only; no instance is needed to read them, and each use copies the value in at compile
/// time.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_SM9135:TRIGGER_BASE{

	/// <summary>
	/// Same four general sounds and values as in TRIGGER_SND_EVENTLIST_SM9133, for example
	/// SND_PHY_SM_SE_COLLIDE_S is 2727125128 in both.
	/// </summary>
	public const UInt32 SND_PHY_SM_SE_COLLIDE_S = 2727125128;
	public const UInt32 SND_PHY_SM_SE_SLIDE_S = 2974832640;
	public const UInt32 SND_DF_SM_SE_BREAK = 2588460047;
	public const UInt32 SND_PHY_SM_SE_FALLDOWN = 1238452300;
	/// <summary>
	/// Collide series P01 to P19; P01 through P18 carry the SM9133 values, and P19 (3033301774)
	/// exists only in this class.
	/// </summary>
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P01 = 2134159345;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P02 = 2572270042;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P03 = 147844554;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P04 = 2069391638;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P05 = 141537798;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P06 = 614189469;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P07 = 1585185392;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P08 = 2661184806;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P09 = 2917278582;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P10 = 3237602458;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P11 = 4201458835;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P12 = 3048277793;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P13 = 2092083325;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P14 = 3634163333;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P15 = 3493276379;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P16 = 1636529366;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P17 = 2982615541;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P18 = 2998985674;
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P19 = 3033301774;
	/// <summary>
	/// Effect starts with the same values as in SM9133 and, as there, no matching EFF_STOP among
	/// the active constants.
	/// </summary>
	public const UInt32 EFF_START_4B805AF9883C40518311C6143E62AAFB = 1371345389;
	public const UInt32 EFF_START_BECC354ED29241AF93F8D5124CD2D7ED = 2270934570;
	/// <summary>
	/// Slide series P01 to P19 mirroring the collide series by number; the extra P19 holds
	/// 3617237930.
	/// </summary>
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P01 = 1176387732;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P02 = 380631861;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P03 = 1583463792;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P04 = 3778377771;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P05 = 1059239329;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P06 = 2943180345;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P07 = 4089923144;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P08 = 871350524;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P09 = 1571485677;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P10 = 1698748404;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P11 = 709971025;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P12 = 2686184836;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P13 = 2158304098;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P14 = 3342787865;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P15 = 3355735736;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P16 = 620876969;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P17 = 2823150418;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P18 = 1896306443;
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P19 = 3617237930;

	/// <summary>
	/// Everything below is Obsolete and still compiles with a warning; the retired part series here
	/// run P001 to P027 in odd steps, fourteen entries each for collide and slide, whereas SM9133
	/// continues them to P035.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P001 = 1229900084;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P003 = 1354543302;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P005 = 1433029525;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P007 = 3330233698;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P009 = 2642989267;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P011 = 729369368;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P013 = 2470311496;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P015 = 285687003;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P017 = 2938342510;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P019 = 3836379048;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P021 = 2091990735;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P023 = 3245969918;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P025 = 2999876364;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P027 = 3593049153;
	/// <summary>
	/// Retired slide series with the same odd three-digit numbering and the same values as in
	/// SM9133.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P001 = 3998698841;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P003 = 111819376;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P005 = 326635205;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P007 = 1662604125;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P009 = 2465363865;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P011 = 1554270663;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P013 = 629396879;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P015 = 106599341;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P017 = 3208930788;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P019 = 3000715830;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P021 = 739363109;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P023 = 137900174;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P025 = 1746713755;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P027 = 1299177736;
	/// <summary>
	/// Older names without the SE part, retired here as in SM9133 and holding the same values.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_COLLIDE_M = 1249536079;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_COLLIDE_S = 1145421990;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SLIDE_L = 2440130466;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SLIDE_S = 1055225001;
	/// <summary>
	/// Retired break names; the active break constant is SND_DF_SM_SE_BREAK above, with a different
	/// prefix and value.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_BREAK = 3532315201;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_BREAK = 2012176857;
}
}
