/*
 * Lists UInt32 trigger constants for SM collide, slide, break and falldown sounds, numbered
 * per-part collide and slide series, and two effect starts, on a class derived from TRIGGER_BASE.
 * Most of these names, with the same values, also appear in TRIGGER_SND_EVENTLIST_SM9135; because
 * each class declares its own constants, editing a value here leaves the other class unchanged.
 * Active part series use two-digit numbers P01 to P18, while the Obsolete block holds three-digit
 * odd-numbered series, so a name's digit count tells whether it is current.
 */
using System;

namespace app.wwise {

/// <summary>
/// The class body declares only constants, so nothing has to be constructed or initialised before
/// they are read.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_SM9133:TRIGGER_BASE{

	/// <summary>
	/// General object sounds: COLLIDE_S and SLIDE_S have per-part counterparts below, while BREAK
	/// uses the SND_DF prefix rather than SND_PHY.
	/// </summary>
	public const UInt32 SND_PHY_SM_SE_COLLIDE_S = 2727125128;
	public const UInt32 SND_PHY_SM_SE_SLIDE_S = 2974832640;
	public const UInt32 SND_DF_SM_SE_BREAK = 2588460047;
	public const UInt32 SND_PHY_SM_SE_FALLDOWN = 1238452300;
	/// <summary>
	/// Eighteen collide constants, P01 to P18; the slide series below runs over the same numbers
	/// with different values, for example P01 is 2134159345 here and 1176387732 for slide.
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
	/// <summary>
	/// Two effect starts with no EFF_STOP of the same suffix among the active constants.
	/// </summary>
	public const UInt32 EFF_START_4B805AF9883C40518311C6143E62AAFB = 1371345389;
	public const UInt32 EFF_START_BECC354ED29241AF93F8D5124CD2D7ED = 2270934570;
	/// <summary>
	/// Slide series P01 to P18, matching the collide series above number for number.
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

	/// <summary>
	/// From here every constant is Obsolete; references still compile but raise a warning.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 EFF_START_2F103A1C5BE44AB1B2EC0F23F54A37D5 = 1229198378;
	/// <summary>
	/// Of the retired effects, the 2F103A1C suffix has both a start and a stop, while the 54E96E2F
	/// suffix has only a start.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 EFF_START_54E96E2F3ABF4087993FDF31106D0AC4 = 2242817471;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 EFF_STOP_2F103A1C5BE44AB1B2EC0F23F54A37D5 = 343912303;
	/// <summary>
	/// Retired collide series numbered P001 to P027 in odd steps and continued at P029 below; the
	/// names differ from the active P01 to P18 only by digit count, for example P001 here is
	/// 1229900084 while P01 above is 2134159345.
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
	/// Retired slide series with the same odd three-digit numbering as the retired collide series.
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
	/// Collide and slide P029 to P035 extend the retired series; this class keeps them but
	/// TRIGGER_SND_EVENTLIST_SM9135 does not.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P029 = 4266442469;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P031 = 531776116;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P033 = 3151616644;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_COLLIDE_S_P035 = 2378528279;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P029 = 3955965629;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P031 = 2354605965;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P033 = 3732351755;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_PARTS_SLIDE_S_P035 = 1383884285;
	/// <summary>
	/// Older names without the SE part, retired alongside the numbered series.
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
	/// SND_SM_SE_BREAK has neither a PHY nor a DF part and is absent from
	/// TRIGGER_SND_EVENTLIST_SM9135.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_SM_SE_BREAK = 1708146362;
	/// <summary>
	/// The retired SND_PHY_SM_SE_BREAK and SND_PHY_SM_BREAK differ from the active
	/// SND_DF_SM_SE_BREAK above in both prefix and value.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_SE_BREAK = 3532315201;
	[Obsolete("この Trigger ID は削除予定です")]
	public const UInt32 SND_PHY_SM_BREAK = 2012176857;
}
}
