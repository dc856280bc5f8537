/*
 * Lists EM8100 voice trigger IDs as uint constants, including a C03E63_00 series numbered 00 to 03
 * and several tremor variants.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_EM8100_V : TRIGGER_BASE
	{
		public const uint SND_MOT_EM8100_V_ATTACK_SWING = 2956522404U;

		public const uint SND_MOT_EM8100_V_DMG = 3951537628U;

		public const uint SND_MOT_EM8100_V_FALL_DOWN = 3774071234U;

		public const uint SND_MOT_EM8100_V_PRE_FALL = 1593655558U;

		public const uint SND_MOT_EM8100_V_RECOVER = 1911516866U;

		public const uint SND_MOT_EM8100_V_SIGN_SHORT = 2641793224U;

		/// <summary>
		/// The C03E63_00 suffixes name separate constants with unrelated values. The _00 entry
		/// appears further down, after PRE_ATTACK.
		/// </summary>
		public const uint SND_MOT_EM8100_V_C03E63_00_01 = 2520119776U;

		public const uint SND_MOT_EM8100_V_C03E63_00_02 = 4109004269U;

		public const uint SND_MOT_EM8100_V_C03E63_00_03 = 679494959U;

		public const uint SND_MOT_EM8100_V_SIGN_A = 705015507U;

		public const uint SND_MOT_EM8100_V_BIG_WINCE = 2769043014U;

		public const uint SND_MOT_EM8100_V_LANDING = 2352714220U;

		public const uint SND_MOT_EM8100_V_DMG_LONG = 4018626900U;

		/// <summary>
		/// FILL and FILL_EVENT are two distinct IDs.
		/// </summary>
		public const uint SND_MOT_EM8100_V_FILL = 1312671269U;

		public const uint SND_MOT_EM8100_V_PRE_ATTACK = 1018985033U;

		public const uint SND_MOT_EM8100_V_C03E63_00_00 = 309551884U;

		/// <summary>
		/// The OUT series has two numbered variants and the IN series three, each its own constant
		/// with its own value.
		/// </summary>
		public const uint SND_MOT_EM8100_V_TREMOR_OUT1 = 2341502481U;

		public const uint SND_MOT_EM8100_V_TREMOR_OUT2 = 1590106816U;

		public const uint SND_MOT_EM8100_V_TROMORS_IN1 = 3942749998U;

		public const uint SND_MOT_EM8100_V_TROMORS_IN2 = 2503109376U;

		public const uint SND_MOT_EM8100_V_TROMORS_IN3 = 435691569U;

		public const uint SND_MOT_EM8100_V_FILL_EVENT = 2181838441U;

		public const uint SND_MOT_EM8100_V_NECK_CUT = 1017137032U;
	}
}
