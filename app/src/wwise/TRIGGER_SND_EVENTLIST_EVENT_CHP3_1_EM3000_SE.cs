//////////////////////////////////////////////////////////////////////////
//  TRIGGER_SND_EVENTLIST_EVENT_CHP3_1_EM3000_SE.cs
//
//  This file is auto-generated; do not modify.
//

using app;

namespace app.wwise
{
	/// <summary>
	/// Holds the CHP3_1 EM3000 SE trigger IDs as 38 uint constants, none of them Obsolete. By name
	/// they cover car entry, bottle, catch, cloth, hand, food, knife, gun and leg-cut sounds.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP3_1_EM3000_SE : TRIGGER_BASE
	{
		/// <summary>
		/// The first six names begin SND_MOT_EM3000 and lack the EVENT_CHP3 part the rest carry.
		/// GET_IN_A_CAR and GET_IN_CAR are different spellings with different values, so both must
		/// be matched exactly.
		/// </summary>
		public const uint SND_MOT_EM3000_SE_GET_IN_A_CAR_FOOT2 = 4213399071;
		public const uint SND_MOT_EM3000_SE_GET_IN_A_CAR_HAND = 3805537092;
		public const uint SND_MOT_EM3000_SE_GET_IN_A_CAR_HUNDLE = 897637472;
		public const uint SND_MOT_EM3000_SE_GET_IN_A_CAR_SEAT = 299403861;
		public const uint SND_MOT_EM3000_SE_GET_IN_CAR_FOOT = 4027177948;
		public const uint SND_MOT_EM3000_SE_GET_IN_CAR_FOOT_R = 522664078;
		/// <summary>
		/// BOTTLE1 to BOTTLE5 have no arithmetic link to their suffix (BOTTLE1 is 2206839902 and
		/// BOTTLE2 is 636186212). Choosing one by index therefore needs an explicit table of these
		/// constants.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_BOTTLE1 = 2206839902;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_BOTTLE2 = 636186212;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_BOTTLE3 = 1991439575;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_BOTTLE4 = 3008573474;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_BOTTLE5 = 2495645308;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_CATCH_HAND = 2870221757;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_CATCH_SHOULDER1 = 2818943216;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_CATHC_SHOULDER2 = 1359898425;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_CLOTH_THROW_HAND = 1801500352;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_CLOTH1 = 1538893220;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_CLOTH2 = 4173437283;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_CLOTH3 = 589681516;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_CUT_HAND = 721567922;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_HAND_DROP = 442017171;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_HAND_TABLE1 = 680606568;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_TAKE_FOOD = 2681506821;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_TAKE_KNIFE = 1884262615;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_CLOTH_PRE_KNIFE = 3670780185;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_BELL = 2712868867;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_FOOD_MOUTH = 4046184392;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_KNIFE_MOUTH = 1827541252;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_PRE_KNIFE = 2859368234;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_BEARD = 530113470;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_GARAGE_BODYFALL = 2537812171;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_GRAB_HAND_GARAGE = 845009241;
		/// <summary>
		/// GUN, GUN_BEARD, GUN_HEAD and GUN_MOUTH are four separate IDs. Picking one means naming
		/// its constant directly, because none of them is derived from GUN's 709569955.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_GUN = 709569955;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_GUN_BEARD = 1315972242;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_GUN_HEAD = 4075588949;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_GUN_MOUTH = 815382046;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_GRAB_GUN1 = 3155531693;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_GRAB_GUN2 = 1589699201;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_LEGCUT = 458429893;
	}
}
