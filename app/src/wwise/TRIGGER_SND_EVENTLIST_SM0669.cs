/*
 * Trigger IDs for a breakable object. They cover a break, whole-object collide, slide, fall and
 * roll, and eighteen numbered parts that each have a collide and a slide ID. Three obsolete
 * entries follow.
 */
using System;
using app.wwise;
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM0669 : TRIGGER_BASE {
		public const uint SND_DF_SM_SE_BREAK = 2588460047;
		/// <summary>
		/// Same value as the current SND_PHY_SM_SE_COLLIDE_S in TRIGGER_SND_EVENTLIST_SM0655, so
		/// both names send one trigger ID.
		/// </summary>
		public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128;
		/// <summary>
		/// This SLIDE_S entry differs in name and value from the ROLL_SLIDE_S entries in other
		/// classes.
		/// </summary>
		public const uint SND_PHY_SM_SE_SLIDE_S = 2974832640;
		/// <summary>
		/// Part numbers run from P01 to P18 in both the collide list and the slide list below. Part
		/// n uses the pair with the same two-digit suffix: part 7 uses PARTS_COLLIDE_S_P07 and
		/// PARTS_SLIDE_S_P07. Neither list has a P00 or a P19.
		/// </summary>
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P01 = 2134159345;
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P02 = 2572270042;
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P03 = 147844554;
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P04 = 2069391638;
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P05 = 141537798;
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P06 = 614189469;
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P07 = 1585185392;
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P08 = 2661184806;
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P09 = 2917278582;
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P10 = 3237602458;
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P11 = 4201458835;
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P12 = 3048277793;
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P13 = 2092083325;
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P14 = 3634163333;
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P15 = 3493276379;
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P16 = 1636529366;
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P17 = 2982615541;
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P18 = 2998985674;
		/// <summary>
		/// The slide list follows the collide list's part order exactly, so the two blocks pair up
		/// entry for entry.
		/// </summary>
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P01 = 1176387732;
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P02 = 380631861;
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P03 = 1583463792;
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P04 = 3778377771;
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P05 = 1059239329;
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P06 = 2943180345;
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P07 = 4089923144;
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P08 = 871350524;
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P09 = 1571485677;
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P10 = 1698748404;
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P11 = 709971025;
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P12 = 2686184836;
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P13 = 2158304098;
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P14 = 3342787865;
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P15 = 3355735736;
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P16 = 620876969;
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P17 = 2823150418;
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P18 = 1896306443;
		/// <summary>
		/// Fall and roll apply to the whole object, not to any numbered part.
		/// </summary>
		public const uint SND_PHY_SM_SE_FALLDOWN = 1238452300;
		public const uint SND_PHY_SM_SE_ROLL_S = 531765794;
		/// <summary>
		/// None of the three obsolete values matches a current constant here, so removing them
		/// leaves no alias in this class. TEST_TRIG shares its value with several other classes.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint EFF_START_2F103A1C5BE44AB1B2EC0F23F54A37D5 = 1229198378;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_SM0669_SE_WOOD_BOX_INSECTS_APPEAR = 2799139487;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043;
	}
}
