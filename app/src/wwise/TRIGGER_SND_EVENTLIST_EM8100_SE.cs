/*
 * Holds EM8100 sound-effect trigger IDs for whooshes, signs, body movement, drops, water, mold,
 * catches and floor breaks as uint constants. The first two entries have the same names and values
 * as in TRIGGER_SND_EVENTLIST_EM6200_SE, so both classes yield one ID for those sounds. Numbered
 * or suffixed variants such as HAND_01 to HAND_06 or ARM_R2 each have their own literal value, not
 * an offset from a base.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_EM8100_SE : TRIGGER_BASE
	{
		/// <summary>
		/// This ID is shared with EM6200; if it is changed here alone, the two classes will give
		/// different IDs for the same constant name.
		/// </summary>
		public const uint SND_MOT_EM_SE_WHOOSH_SWING_ARM_L = 4292374704U;

		public const uint SND_MOT_EM_SE_WHOOSH_SWING_ARM_R = 3265406483U;

		public const uint SND_MOT_EM8100_SE_TREMORS_IN = 3698702286U;

		public const uint SND_MOT_EM8100_SE_TREMORS_OUT = 4206035794U;

		public const uint SND_DF_EM8100_SE_PRE_SPLASH = 986921817U;

		public const uint SND_DF_EM8100_SE_SPLASH = 1043408965U;

		public const uint SND_MOT_EM8100_SE_WHOOSH_SWING_ARM_LONG_L = 2151604796U;

		public const uint SND_MOT_EM8100_SE_WHOOSH_SWING_ARM_LONG_R = 24774468U;

		/// <summary>
		/// SIGN_A and SIGN_ADD come as L/R pairs, declared interleaved: A_L, ADD_L, A_R, ADD_R.
		/// </summary>
		public const uint SND_MOT_EM8100_SE_SIGN_A_L = 4115954410U;

		public const uint SND_MOT_EM8100_SE_SIGN_ADD_L = 1141831741U;

		public const uint SND_MOT_EM8100_SE_SIGN_A_R = 313914982U;

		public const uint SND_MOT_EM8100_SE_SIGN_ADD_R = 2594899867U;

		public const uint SND_MOT_EM8100_SE_MVMT_TAIL = 3658818321U;

		public const uint SND_MOT_EM8100_SE_MVMT_CHEST = 606825479U;

		/// <summary>
		/// The six HAND values have no numeric relation to each other, so code cannot reach the
		/// next variant by adding to an ID.
		/// </summary>
		public const uint SND_MOT_EM8100_SE_MVMT_HAND_01 = 3328850700U;

		public const uint SND_MOT_EM8100_SE_MVMT_HAND_02 = 944839214U;

		public const uint SND_MOT_EM8100_SE_MVMT_HAND_03 = 1409286579U;

		public const uint SND_MOT_EM8100_SE_MVMT_HAND_04 = 658310651U;

		public const uint SND_MOT_EM8100_SE_MVMT_HAND_05 = 1788381621U;

		public const uint SND_MOT_EM8100_SE_MVMT_HAND_06 = 916639150U;

		public const uint SND_MOT_EM8100_SE_MVMT_FRONT_SLOW = 2782634010U;

		public const uint SND_MOT_EM8100_SE_MVMT_REAR_SLOW = 1108165368U;

		public const uint SND_MOT_EM8100_SE_MVMT_FRONT_SLOW_SMALL = 2008392933U;

		public const uint SND_MOT_EM8100_SE_MVMT_FRONT_SLOW_L = 2269134827U;

		public const uint SND_MOT_EM8100_SE_MVMT_FRONT_SLOW_R = 2416707623U;

		public const uint SND_MOT_EM8100_SE_MVMT_WALK_L = 2280790770U;

		public const uint SND_MOT_EM8100_SE_MVMT_WALK_R = 4117206148U;

		/// <summary>
		/// The drop-related IDs (DROP_IMPACT, DROP_WATER, DROP_PRE_IMPACT, DROP_WATER_SHORT) are
		/// spread through the list, so search by name rather than by position.
		/// </summary>
		public const uint SND_MOT_EM8100_SE_DROP_IMPACT = 3813315283U;

		public const uint SND_MOT_EM8100_SE_DROP_WATER = 704872197U;

		public const uint SND_MOT_EM8100_SE_MVMT_CHEST_DROP = 1285950818U;

		public const uint SND_MOT_EM8100_SE_MVMT_TAIL_DROP = 1107606288U;

		public const uint SND_MOT_EM8100_SE_DROP_PRE_IMPACT = 2754876635U;

		public const uint SND_MOT_EM8100_SE_DOWN_WATER = 1808232477U;

		public const uint SND_MOT_EM8100_SE_MVMT_CHEST_DOWN = 1087798760U;

		public const uint SND_MOT_EM8100_SE_MVMT_TAIL_FAST = 2938996117U;

		public const uint SND_MOT_EM8100_SE_DROP_WATER_SHORT = 3557447610U;

		public const uint SND_MOT_EM8100_SE_MVMT_BIG_DAMAGE = 3158985866U;

		public const uint SND_MOT_EM8100_SE_MVMT_FAST = 983394840U;

		public const uint SND_MOT_EM8100_SE_SIGN_B_L = 2023131263U;

		public const uint SND_MOT_EM8100_SE_SIGN_TAIL = 3434242419U;

		public const uint SND_MOT_EM8100_SE_SIGN_B_R = 107556059U;

		public const uint SND_MOT_EM8100_SE_WHOOSH_SWING_TAIL = 1074376657U;

		/// <summary>
		/// ARM_R2 and WALK_R2 have no L2 partner in this class.
		/// </summary>
		public const uint SND_MOT_EM8100_SE_WHOOSH_SWING_ARM_R2 = 910376050U;

		public const uint SND_MOT_EM8100_SE_MVMT_WALK_R2 = 3122016984U;

		public const uint SND_MOT_EM8100_SE_MVMT_NECK_FAST_MOVE = 2279790018U;

		public const uint SND_MOT_EM8100_SE_WHOOSH_WATER_L = 3761591974U;

		public const uint SND_MOT_EM8100_SE_WHOOSH_WATER_R = 74227536U;

		public const uint SND_MOT_EM8100_SE_WHOOSH_WATER_TAIL = 2676860604U;

		public const uint SND_MOT_EM8100_SE_MVMT_TAIL_MIDDLE = 2870974398U;

		public const uint SND_MOT_EM8100_SE_MOLD = 1992071021U;

		public const uint SND_MOT_EM8100_SE_MOLD_HAND = 3888761016U;

		/// <summary>
		/// STEREO is an ID of its own, distinct from MOLD and MOLD_HAND, not a flag on them.
		/// </summary>
		public const uint SND_MOT_EM8100_SE_MOLD_STEREO = 2011427972U;

		public const uint SND_MOT_EM8100_SE_CATCH_PL = 3328588992U;

		public const uint SND_MOT_EM8100_SE_CATCH_PL2 = 1140768216U;

		public const uint SND_MOT_EM8100_SE_BREAK_FLOOR = 1783317875U;

		public const uint SND_MOT_EM8100_SE_WATER_SPLASH_FAR = 1017071072U;
	}
}
