/*
 * Declares fixed unsigned 32-bit IDs as public constants, grouped into internal classes that each
 * derive from TRIGGER_BASE and hold nothing but those constants and an empty constructor. A C#
 * const is implicitly static, so each ID is read through its class name and never through an
 * instance. Its value is copied into every place that uses it when that code is built, so changing
 * a number here only takes effect in code rebuilt afterwards. Some IDs carry ObsoleteAttribute;
 * they keep their values and still work, but any reference to them raises a warning.
 */
using System;

namespace app.wwise
{
	/// <summary>
	/// Holds the IDs whose names end in EM3100_SE for the CHP3_3 list. With no other members, the
	/// class only gives these values a shared name scope.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP3_3_EM3100_SE : TRIGGER_BASE
	{
		/// <summary>
		/// The first two IDs use a C03_E60_00 prefix and the rest use CHP3, so searching for one
		/// prefix will not find every ID here. The values need uint: 4281310760 is above
		/// int.MaxValue, and an unchecked cast to int would turn it into -13656536.
		/// </summary>
		public const uint SND_MOT_EVENT_C03_E60_00_EM3100_SE_BODY = 4281310760U;
		public const uint SND_MOT_EVENT_C03_E60_00_EM3100_SE_DOOR = 84476346U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_CATCH_PL_L = 2444225856U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_CATCH_PL_R = 3151245381U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_CATCHED_L = 222886754U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_CATCHED_R = 836822303U;
		/// <summary>
		/// CRAWL1 through CRAWL7 are seven separate constants with unrelated values. Nothing here
		/// indexes them, so code that picks one by number must map that number to the constant
		/// itself.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_CRAWL1 = 2232201820U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_CRAWL2 = 3207642225U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_CRAWL3 = 1614735071U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_CRAWL4 = 894053346U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_CRAWL5 = 4161042935U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_CRAWL6 = 1867815141U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_CRAWL7 = 1888033174U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_HIT_GROUND = 4012860466U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_RUN_OUT = 996539160U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_RUN_OUT_FOOT = 1213189306U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_THROW = 3158314982U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_THROW_FOOT = 583522156U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_BUG_WATER_A = 1442892530U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_BUG_WATER_B = 1128926831U;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_INSECT_START = 3415685294U;
		/// <summary>
		/// Does nothing beyond the implicit call to TRIGGER_BASE's parameterless constructor, which
		/// must therefore be accessible. Because the constants belong to the type, no instance is
		/// needed to read them.
		/// </summary>
		public TRIGGER_SND_EVENTLIST_EVENT_CHP3_3_EM3100_SE()
		{
		}
	}
	/// <summary>
	/// Holds only the two WIRE IDs. The _ES suffix in the class name does not appear in the
	/// constant names.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP3_3_PL0000_SE_ES : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_WIRE_01 = 127156396U;
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_WIRE_02 = 1283542068U;
		public TRIGGER_SND_EVENTLIST_EVENT_CHP3_3_PL0000_SE_ES()
		{
		}
	}
	/// <summary>
	/// Mixes CHP3_4 IDs with two obsolete ones whose names carry CHP3_1 and 03E03, so the class
	/// does not follow the prefix of every constant it holds.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP3_4_PL0000_SE_ES : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP3_4_PL_SE_TOUCHPANEL_PUSH = 3110343568U;
		public const uint SND_MOT_EVENT_CHP3_4_PL_SE_TATOO = 1947544846U;
		/// <summary>
		/// The STOP_ ID has a value of its own, unrelated to the TATOO ID above it. It cannot be
		/// worked out from the start ID, so callers must name this constant directly.
		/// </summary>
		public const uint SND_MOT_STOP_EVENT_CHP3_4_PL_SE_TATOO = 4160592691U;
		/// <summary>
		/// ObsoleteAttribute with only a message produces a warning, not a build error, at each
		/// reference. Its Japanese text says the trigger ID is scheduled for removal.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_CHP3_1_PL_SE_WALL_HIT = 194639573U;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_03E03_00_PL0000_SHOT = 1760163276U;
		public TRIGGER_SND_EVENTLIST_EVENT_CHP3_4_PL0000_SE_ES()
		{
		}
	}
	/// <summary>
	/// Several suffixes here (BELT_CREAK, ROPE_CUT, BODY1, BODY2, BOAT_ON, INJECTION, HAND) also
	/// appear in the EM3400 class with different values; BELT_CREAK, for example, is 2529975861
	/// here and 2328591211 there. The class, not the suffix, decides which ID you get.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP3_5_EM2000_SE : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_BELT_CREAK = 2529975861U;
		/// <summary>
		/// The IRON_BAR and ROPE creak series here start at _02, while the matching series in the
		/// EM3400 class also has an _01 member.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_IRON_BAR_CREAK_02 = 873537306U;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_IRON_BAR_CREAK_03 = 1981833333U;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_ROPE_CREAK_02 = 3516324452U;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_ROPE_CREAK_03 = 3766929588U;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_ROPE_CUT = 2297511210U;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_SHOULDER = 2076516930U;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_TOUCHED_L = 4146541532U;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_TOUCHED_R = 1541824436U;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_BODY1 = 4294310108U;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_BODY2 = 3448003251U;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_TOUCH_PL = 2243449673U;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_BOAT_ON = 2448734910U;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_INJECTION = 2997972443U;
		public const uint SND_MOT_EVENT_CHP3_EM2000_SE_HAND = 2660583385U;
		public TRIGGER_SND_EVENTLIST_EVENT_CHP3_5_EM2000_SE()
		{
		}
	}
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP3_5_PL0000_SE_ES : TRIGGER_BASE
	{
		/// <summary>
		/// KNIFE and KNIFE2, and likewise ENGINE_ON and ENGINE_ON2, are independent values. A
		/// numeric suffix is part of the name only and is not derived from the unnumbered ID.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_KNIFE = 1332669730U;
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_KNIFE2 = 397991549U;
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_SPECIMEN = 2344767063U;
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_HAND_TO_MIA1 = 359429188U;
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_HAND_TO_MIA2 = 489135574U;
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_KNIFE_TO_MIA = 4193273903U;
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_KNIFE_TO_MIA2 = 2367434748U;
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_TAKE_SRYNGE = 1033487459U;
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_BOAT_FOOT1 = 103219541U;
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_BOAT_FOOT2 = 1237806445U;
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_BOAT_FOOT3 = 4062960746U;
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_BOAT_FOOT4 = 2138905600U;
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_BOAT_FOOT5 = 1580768660U;
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_BOAT_SIT = 4130215694U;
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_ENGINE_ON = 132957406U;
		/// <summary>
		/// This BOAT_ON is 2549081892, while the EM2000 and EM3400 classes declare BOAT_ON as
		/// 2448734910 and 2641515801. The same suffix in different classes does not mean the same
		/// ID.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_BOAT_ON = 2549081892U;
		public const uint SND_MOT_EVENT_CHP3_PL0000_SE_ENGINE_ON2 = 1573472689U;
		/// <summary>
		/// The only member here whose name keeps the CHP3_5 prefix; the others use CHP3 alone.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP3_5_PL0000_SE_INJECTION = 538816006U;
		/// <summary>
		/// Repeats, with the same value 3110343568, the touch-panel ID that the CHP3_4 class
		/// declares without the attribute. Reading it through that class gives the same number with
		/// no warning.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_CHP3_4_PL_SE_TOUCHPANEL_PUSH = 3110343568U;
		public TRIGGER_SND_EVENTLIST_EVENT_CHP3_5_PL0000_SE_ES()
		{
		}
	}
	/// <summary>
	/// Mixes three naming patterns: CHP3_EM3000, C03E02_00_EM3000, and bare SND_MOT_EM3000.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP3_EM3000 : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_BEATING_UP = 3064399221U;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_GRIP_ARM = 1103282707U;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_GRIP_ARM_NEAR = 2106548902U;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_HAND_SHOVEL = 3345188070U;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_KNOCK = 4130380383U;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_WHOOSH_ATTACK = 1677197191U;
		/// <summary>
		/// HIT_01 to HIT_05 are five unrelated values. Their order in the source creates no numeric
		/// sequence a caller could step through.
		/// </summary>
		public const uint SND_MOT_EVENT_C03E02_00_EM3000_SE_HIT_01 = 2378342664U;
		public const uint SND_MOT_EVENT_C03E02_00_EM3000_SE_HIT_02 = 2738937613U;
		public const uint SND_MOT_EVENT_C03E02_00_EM3000_SE_HIT_03 = 1237886473U;
		public const uint SND_MOT_EVENT_C03E02_00_EM3000_SE_HIT_04 = 546897297U;
		public const uint SND_MOT_EVENT_C03E02_00_EM3000_SE_HIT_05 = 4115439640U;
		public const uint SND_MOT_EVENT_C03E02_00_EM3000_SE_TAKE_AX = 1178068374U;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_GLASS_BREAK = 1885426213U;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_GLASS_BREAK2 = 2925910892U;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_FOOT_ROOF1 = 2118553758U;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_FOOT_ROOF2 = 2192672118U;
		/// <summary>
		/// These two names lack the EVENT_ segment. The second spells GET_IN_A_CAR where the first
		/// has GET_IN_CAR, so a search for one spelling misses the other.
		/// </summary>
		public const uint SND_MOT_EM3000_SE_GET_IN_CAR_FOOT_NEAR = 1268407253U;
		public const uint SND_MOT_EM3000_SE_GET_IN_A_CAR_FOOT2_NEAR = 3713646763U;
		/// <summary>
		/// Both obsolete members of this class sit at its end. Removing them breaks only code that
		/// still references them by name.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_BREAK_HEAD = 51401632U;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_TOUCH_WALL = 1254587854U;
		public TRIGGER_SND_EVENTLIST_EVENT_CHP3_EM3000()
		{
		}
	}
	/// <summary>
	/// Holds a single ID whose name carries CHP3_3 and V_01. The EM3100_SE IDs for CHP3_3 are in
	/// the separate class at the top.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP3_EM3100 : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP3_3_EM3100_V_01 = 2800967526U;
		public TRIGGER_SND_EVENTLIST_EVENT_CHP3_EM3100()
		{
		}
	}
	/// <summary>
	/// Has the full IRON_BAR_CREAK and ROPE_CREAK series, _01 through _03. Each has its own value
	/// distinct from the _02 and _03 members of the EM2000 class.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP3_EM3400 : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_INJECTION = 2943825626U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_TOUCHED = 1193660336U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_IRON_BAR_CREAK_01 = 2816475671U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_IRON_BAR_CREAK_02 = 2949099079U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_IRON_BAR_CREAK_03 = 3569879212U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_ROPE_CREAK_01 = 167655228U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_ROPE_CREAK_02 = 3965248722U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_ROPE_CREAK_03 = 725035853U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_BELT_CREAK = 2328591211U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_BACKET = 146665011U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_HAND = 3089936536U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_ROPE_CUT = 3610362737U;
		/// <summary>
		/// SPECIMEN, SPECIMEN_A_IN, SPECIMEN_B_IN and SPECIMEN_MIX are four separate IDs. Nothing
		/// here links them or fixes the order in which they are used.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_SPECIMEN = 1979866050U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_SPECIMEN_A_IN = 1188154320U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_SPECIMEN_B_IN = 3244467862U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_SPECIMEN_MIX = 923428523U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_SRYNGE = 611843171U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_BODY1 = 981601937U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_BODY2 = 3490673685U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_BOAT_ON = 2641515801U;
		public const uint SND_MOT_EVENT_CHP3_EM3400_SE_INJECTION_HAND = 344483769U;
		public TRIGGER_SND_EVENTLIST_EVENT_CHP3_EM3400()
		{
		}
	}
	/// <summary>
	/// A start and stop pair for CRAWLING with unrelated values. As with the TATOO pair, the stop
	/// ID must be named explicitly.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP3_EM5600_SE : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP3_EM5600_SE_CRAWLING = 427606866U;
		public const uint SND_MOT_STOP_EVENT_CHP3_EM5600_SE_CRAWLING = 1905115824U;
		public TRIGGER_SND_EVENTLIST_EVENT_CHP3_EM5600_SE()
		{
		}
	}
	/// <summary>
	/// Separates CATCH_PL from CATCHED_PL, each with L and R forms. That gives four distinct IDs,
	/// and a caller must choose the right pair by name.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP4_EM2000 : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_CATCH_HAND = 1831496387U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_CATCH_HAND2 = 2813007086U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_CATCH_PL_L = 1561988150U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_CATCH_PL_R = 3047131135U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_CATCHED_PL_L = 3596474545U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_CATCHED_PL_R = 1643297462U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_FOOTSLIDE = 1395942237U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_HAND_DOOR_L = 69700883U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_HAND_DOOR_R = 20256084U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_HAND_TRACKER = 1741607077U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_MOLD_2CH = 1311747099U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_MOLD_HAND1 = 3852035233U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_MOLD_HAND2 = 3231255737U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_MOLD_HAND3 = 808418873U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_MOLD_HAND4 = 312531077U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_MOLD_HAND5 = 2652962272U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_PUSH_PL = 3008541065U;
		/// <summary>
		/// The GHOST variants have values unrelated to MOLD_2CH and HAND_TRACKER. A ghost version
		/// is picked by naming its constant, not by deriving it from the plain ID.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_MOLD_GHOST_2CH = 724175936U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_THROW1 = 2578116416U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_THROW2 = 2348979531U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_HAND_TRACKER_GHOST = 4213513719U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_GLASSPIECE = 4192367505U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_KNIFE_VS_BAR = 572375700U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_MOLD_COLLAPSE = 1890657497U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_MOLDING = 995816415U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_SCRATCH = 2440574808U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_STAB = 1317626391U;
		public const uint SND_MOT_EVENT_CHP4_EM2000_SE_PUSHED = 505814271U;
		public TRIGGER_SND_EVENTLIST_EVENT_CHP4_EM2000()
		{
		}
	}
	/// <summary>
	/// Holds the longest numbered series in the file: CHAIR1–9, CLOTH1–13, HAND_L1–4, HAND_R1–5 and
	/// MIX1–4. There is no HAND_L5, so code that pairs left and right by number has nothing to
	/// match HAND_R5.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP4_EM3000 : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CHAIR1 = 730995829U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CHAIR2 = 2905807030U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CHAIR3 = 1510217188U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CHAIR4 = 4210857731U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CHAIR5 = 3980366787U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CHAIR6 = 1974156373U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CHAIR7 = 452305491U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CHAIR8 = 3417481559U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CHAIR9 = 2089079393U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CLOTH1 = 514572351U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CLOTH2 = 3803014787U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CLOTH3 = 1093249548U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CLOTH4 = 2060018778U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CLOTH5 = 415389905U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CLOTH6 = 2086642773U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CLOTH7 = 2430474072U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CLOTH8 = 3743763545U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CLOTH9 = 1203604795U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CLOTH10 = 2958247241U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CLOTH11 = 4207077240U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CLOTH12 = 1246907165U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_CLOTH13 = 2697990530U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_HAND_L1 = 112730298U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_HAND_L2 = 2411548880U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_HAND_L3 = 1222060261U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_HAND_L4 = 448707418U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_HAND_R1 = 2933990752U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_HAND_R2 = 3986097371U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_HAND_R3 = 816056645U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_HAND_R4 = 3851983615U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_HAND_R5 = 85817453U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_SITTING = 221758532U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_MIX1 = 3406977599U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_MIX2 = 532418847U;
		/// <summary>
		/// MIX3 is 726679, far smaller than its neighbours. Every uint from 0 to 4294967295 is a
		/// valid value, and the size of an ID implies no order among the constants.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_MIX3 = 726679U;
		public const uint SND_MOT_EVENT_CHP4_EM3000_SE_MIX4 = 4273721422U;
		public TRIGGER_SND_EVENTLIST_EVENT_CHP4_EM3000()
		{
		}
	}
	/// <summary>
	/// Holds one ID, MVMT1, with no further numbered members.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP4_EM3400 : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP4_EM3400_SE_MVMT1 = 3813812431U;
		public TRIGGER_SND_EVENTLIST_EVENT_CHP4_EM3400()
		{
		}
	}
	/// <summary>
	/// Names here mix C04E70_00 and CHP4 prefixes. The seven obsolete IDs carry C03F20_00 even
	/// though the class is named CHP4.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP4_PL2000_SE : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_C04E70_00_PL2000_PC_KEYBOARD_A = 191921603U;
		public const uint SND_MOT_EVENT_C04E70_00_PL2000_PC_KEYBOARD_B = 142305414U;
		public const uint SND_MOT_EVENT_C04E70_00_PL2000_PC_KEYBOARD_C = 3777879900U;
		/// <summary>
		/// The SEQ_A and SEQ_B IDs differ from the single-key A, B and C IDs above them. Choosing
		/// between a single key and a sequence is the caller's choice of constant.
		/// </summary>
		public const uint SND_MOT_EVENT_C04E70_00_PL2000_PC_KEYBOARD_SEQ_A = 3785819415U;
		public const uint SND_MOT_EVENT_C04E70_00_PL2000_PC_KEYBOARD_SEQ_B = 448223132U;
		public const uint SND_MOT_EVENT_CHP4_PL2000_MVNT_WAKE_UP_01 = 3041502344U;
		public const uint SND_MOT_EVENT_CHP4_PL2000_MVNT_WAKE_UP_02 = 4256349535U;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_C03F20_00_PL2000_SE_CAMERA1 = 3517040465U;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_C03F20_00_PL2000_SE_CAMERA2 = 3391716777U;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_C03F20_00_PL2000_SE_HAND_L1 = 1427016449U;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_C03F20_00_PL2000_SE_HAND_L2 = 4099310990U;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_C03F20_00_PL2000_SE_HAND_OFF = 2416305153U;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_C03F20_00_PL2000_SE_HAND_R1 = 911477042U;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_C03F20_00_PL2000_SE_HAND_R2 = 2490911245U;
		public TRIGGER_SND_EVENTLIST_EVENT_CHP4_PL2000_SE()
		{
		}
	}
	/// <summary>
	/// The constants use FF00 while the class name uses FF000. FS_01 to FS_07 are independent
	/// values, and FS_WOOD_L and FS_WOOD_R are separate from that series.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_FF000_EM3000 : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_FF00_EM3000_SE_FS_01 = 1013223365U;
		public const uint SND_MOT_EVENT_FF00_EM3000_SE_FS_02 = 1763605426U;
		public const uint SND_MOT_EVENT_FF00_EM3000_SE_FS_03 = 692369809U;
		public const uint SND_MOT_EVENT_FF00_EM3000_SE_FS_04 = 2171068787U;
		public const uint SND_MOT_EVENT_FF00_EM3000_SE_FS_05 = 488607525U;
		public const uint SND_MOT_EVENT_FF00_EM3000_SE_FS_06 = 3950404137U;
		public const uint SND_MOT_EVENT_FF00_EM3000_SE_FS_07 = 1608938616U;
		public const uint SND_MOT_EVENT_FF00_EM3000_SE_VIDEONOISE = 1463994444U;
		public const uint SND_MOT_EVENT_FF00_EM3000_SE_FS_WOOD_L = 523585826U;
		public const uint SND_MOT_EVENT_FF00_EM3000_SE_FS_WOOD_R = 2333665309U;
		public const uint SND_MOT_EVENT_FF00_EM3000_SE_NOISE = 84851927U;
		/// <summary>
		/// AMBASSADOR_TEST does not follow the SND_MOT naming of the other members and is marked
		/// obsolete.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint AMBASSADOR_TEST = 4266109652U;
		public TRIGGER_SND_EVENTLIST_EVENT_FF000_EM3000()
		{
		}
	}
	/// <summary>
	/// Holds one ID, named with a V_FF00 segment and no EVENT_ part.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_FF000_EM3000_V : TRIGGER_BASE
	{
		public const uint SND_MOT_EM3000_V_FF00_LAST = 1496983236U;
		public TRIGGER_SND_EVENTLIST_EVENT_FF000_EM3000_V()
		{
		}
	}
	/// <summary>
	/// Member names mix FF000 and FF00 prefixes within this one class. Lookups must use each name
	/// exactly as declared.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_FF000_EM6200 : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_FF000_EM6200_KNOB_PULL_01 = 208133430U;
		public const uint SND_MOT_EVENT_FF000_EM6200_KNOB_PULL_02 = 2274088250U;
		public const uint SND_MOT_EVENT_FF000_EM6200_HANDS_OPEN = 3963875616U;
		public const uint SND_MOT_EVENT_FF000_EM6200_KICK_OPEN = 3557755768U;
		public const uint SND_MOT_EVENT_FF00_EM6200_SE_BODYFALL = 193511386U;
		public const uint SND_MOT_EVENT_FF00_EM6200_SE_FS = 4051379904U;
		public const uint SND_MOT_EVENT_FF00_EM6200_SE_STABBED = 479598027U;
		public const uint SND_MOT_EVENT_FF00_EM6200_SE_TOUCHED = 882011180U;
		public const uint SND_MOT_EVENT_FF000_EM6200_SE_TIE = 3862633392U;
		public const uint SND_MOT_EVENT_FF000_EM6200_BODY_BLOW = 633008217U;
		/// <summary>
		/// BODY_BLOW has no number and is followed by BODY_BLOW2 to BODY_BLOW4. A caller selecting
		/// by index must treat the unnumbered one as the first.
		/// </summary>
		public const uint SND_MOT_EVENT_FF000_EM6200_BODY_BLOW2 = 3151027790U;
		public const uint SND_MOT_EVENT_FF000_EM6200_BODY_BLOW3 = 412198339U;
		public const uint SND_MOT_EVENT_FF000_EM6200_BODY_BLOW4 = 4140509306U;
		public TRIGGER_SND_EVENTLIST_EVENT_FF000_EM6200()
		{
		}
	}
	/// <summary>
	/// Mixes IDs with and without the _SE segment under the same FF000_EM9200 prefix.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_FF000_EM9200 : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_FF000_EM9200_SE_CAMERA1 = 4077059081U;
		public const uint SND_MOT_EVENT_FF000_EM9200_SE_CAMERA2 = 1115467821U;
		public const uint SND_MOT_EVENT_FF000_EM9200_SE_GASAGOSO = 1782718279U;
		public const uint SND_MOT_EVENT_FF000_EM9200_SE_GIMMICK = 3933727584U;
		public const uint SND_MOT_EVENT_FF000_EM9200_BODY_BLOW = 1004883440U;
		public const uint SND_MOT_EVENT_FF000_EM9200_BODY_BLOW2 = 4026218049U;
		public const uint SND_MOT_EVENT_FF000_EM9200_DOOR_OPEN_SLOW = 2068884318U;
		public const uint SND_MOT_EVENT_FF000_EM9200_BODY_BLOW3 = 2754430569U;
		public const uint SND_MOT_EVENT_FF000_EM9200_FLOOR_CREAK = 215992858U;
		public const uint SND_MOT_EVENT_FF000_EM9200_FAR_IMPACT = 3414051424U;
		/// <summary>
		/// Nothing here groups the five CHAIN_GIMMICK IDs or enforces the order their names
		/// suggest. Any sequence of grab, pull, release, unlock and gear rotation has to come from
		/// the caller.
		/// </summary>
		public const uint SND_MOT_EVENT_FF000_EM9200_SE_CHAIN_GIMMICK_GRAB = 2381412612U;
		public const uint SND_MOT_EVENT_FF000_EM9200_SE_CHAIN_GIMMICK_PULL = 2320442106U;
		public const uint SND_MOT_EVENT_FF000_EM9200_SE_CHAIN_GIMMICK_RELEASE = 2608528704U;
		public const uint SND_MOT_EVENT_FF000_EM9200_SE_CHAIN_GIMMICK_UNLOCK = 2782112778U;
		public const uint SND_MOT_EVENT_FF000_EM9200_SE_CHAIN_GIMMICK_ROTATE_GEAR = 3447570446U;
		public TRIGGER_SND_EVENTLIST_EVENT_FF000_EM9200()
		{
		}
	}
	/// <summary>
	/// Holds one ID, KNOB_LOCKED_01, with no other numbered members.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_FF000_EM9300 : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_FF000_EM9300_KNOB_LOCKED_01 = 37190273U;
		public TRIGGER_SND_EVENTLIST_EVENT_FF000_EM9300()
		{
		}
	}
	/// <summary>
	/// The class is named FF020, but every constant in it carries the C03F21_00 prefix. Finding
	/// these IDs by name means searching for that prefix.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_FF020_EM3100 : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_C03F21_00_EM3100_SE_BODYFALL = 1053906854U;
		public const uint SND_MOT_EVENT_C03F21_00_EM3100_SE_SLIDE_01 = 4121035456U;
		public const uint SND_MOT_EVENT_C03F21_00_EM3100_SE_SLIDE_02 = 2697052024U;
		public const uint SND_MOT_EVENT_C03F21_00_EM3100_SE_KICKED = 2913140216U;
		public const uint SND_MOT_EVENT_C03F21_00_EM3100_SE_LANTERN = 2843927111U;
		public const uint SND_MOT_EVENT_C03F21_00_EM3100_SE_LANTERN_RUN = 540411837U;
		public const uint SND_MOT_EVENT_C03F21_00_EM3100_SE_MT_LEAF = 723514906U;
		public const uint SND_MOT_EVENT_C03F21_00_EM3100_SE_MT_SOIL = 2554632690U;
		public const uint SND_MOT_EVENT_C03F21_00_EM3100_SE_MIA_DROPS_CAMERA = 766054972U;
		public TRIGGER_SND_EVENTLIST_EVENT_FF020_EM3100()
		{
		}
	}
}
