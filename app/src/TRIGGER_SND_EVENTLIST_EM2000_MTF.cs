/*
 * Collects uint trigger IDs for enemy movement foley, such as crawling, footsteps, slides and body
 * falls, as constants on a TRIGGER_BASE subclass. An older block uses generic EM_MTF names that
 * give no surface. The block under the New EM Movefoley comment splits sounds by surface material
 * and by left or right side, and notes the sample file beside each entry. Nothing here holds state
 * or runs code, so the only contract is the numeric value each caller receives.
 */
namespace app
{
	namespace wwise
	{
		// EM_MTF イベントトリガー
		internal class TRIGGER_SND_EVENTLIST_EM2000_MTF : TRIGGER_BASE
		{
			/// <summary>
			/// These older entries give the body part or foot side and the pose, but no surface
			/// material, unlike the MT_ entries further down.
			/// </summary>
			public const uint SND_MOT_EM_MTF_CRAWL_BODY					= 119095455;
			public const uint SND_MOT_EM_MTF_CRAWL_ELBOW_L				= 4276331033;
			public const uint SND_MOT_EM_MTF_CRAWL_ELBOW_R				= 4181615863;
			public const uint SND_MOT_EM_MTF_CRAWL_LIE_PRONE_FOOT_L		= 660346154;
			public const uint SND_MOT_EM_MTF_CRAWL_LIE_PRONE_FOOT_R		= 768300401;
			public const uint SND_MOT_EM_MTF_CRAWL_SUPINE_FOOT_L		= 307032862;
			public const uint SND_MOT_EM_MTF_CRAWL_SUPINE_FOOT_R		= 584971372;
			public const uint SND_AUTO_EM_MTF_FS_L_NORMAL				= 461374991;
			public const uint SND_AUTO_EM_MTF_FS_R_NORMAL				= 2245123392;
			public const uint SND_AUTO_EM_MTF_FS_LANDING				= 3431586594;
			public const uint SND_AUTO_EM_MTF_FS_L_SLIDE				= 698009690;
			public const uint SND_AUTO_EM_MTF_FS_R_SLIDE				= 2604245430;
			public const uint SND_AUTO_EM_MTF_FS_L_STEP					= 382923732;
			public const uint SND_AUTO_EM_MTF_FS_R_STEP					= 431948918;
			public const uint SND_AUTO_EM_MTF_BODYFALL					= 2428146475;
			public const uint SND_MOT_EM_MTF_BODYFALL					= 1174101071;
			public const uint SND_MOT_EM_MTF_BODYFALL_KNEE				= 38840865;
			/// <summary>
			/// Both Obsolete entries use MF where every other name uses MTF. The active
			/// SND_MOT_EM_MTF_CRAWL_HAND_L and _R in the newer block differ by one letter in name
			/// and carry different values.
			/// </summary>
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MOT_EM_MF_CRAWL_HAND_L					= 1820915771;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MOT_EM_MF_CRAWL_HAND_R					= 3050678298;
			//New EM Movefoley
			public const uint SND_MOT_EM2000_MTF_CRAWL_BODY_MT_CONCRETE			= 453830970;//EM2000_MTF_CRAWL_BODY_MT_CONCRETE.wem
			/// <summary>
			/// The left and right entries list the same sample in their comments yet have separate
			/// IDs, so a caller must pick the side-specific constant even though the comment names
			/// one file for both.
			/// </summary>
			public const uint SND_MOT_EM2000_MTF_CRAWL_HAND_MT_CONCRETE_L		= 3086702019;//EM2000_MTF_CRAWL_HAND_MT_CONCRETE.wem
			public const uint SND_MOT_EM2000_MTF_CRAWL_HAND_MT_CONCRETE_R		= 2735945352;//EM2000_MTF_CRAWL_HAND_MT_CONCRETE.wem
			public const uint SND_MOT_EM2000_MTF_CRAWL_BODY_MT_WOOD				= 2705515273;//EM2000_MTF_CRAWL_BODY_MT_WOOD2.wem
			public const uint SND_MOT_EM2000_MTF_CRAWL_HAND_MT_WOOD_L			= 2034081881;//EM2000_MTF_CRAWL_HAND_MT_WOOD.wem
			public const uint SND_MOT_EM2000_MTF_CRAWL_HAND_MT_WOOD_R			= 645501321;//EM2000_MTF_CRAWL_HAND_MT_WOOD.wem
			/// <summary>
			/// This pair has neither EM2000 nor a surface in its name, yet it belongs to the newer
			/// block, and its comment points to an IRON02 hand sample.
			/// </summary>
			public const uint SND_MOT_EM_MTF_CRAWL_HAND_L						= 891881983;//EM2000_MTF_CRAWL_HAND_MT_IRON02
			public const uint SND_MOT_EM_MTF_CRAWL_HAND_R						= 719587789;//EM2000_MTF_CRAWL_HAND_MT_IRON02
			public const uint SND_MOT_EM2000_MTF_CRAWL_LIEPRONE_FOOT_MT_WOOD2_L	= 930654397;//EM2000_MTF_CRAWL_LIEPRONE_FOOT_MT_WOOD2.wem
			public const uint SND_MOT_EM2000_MTF_CRAWL_LIEPRONE_FOOT_MT_WOOD2_R	= 2751432888;//EM2000_MTF_CRAWL_LIEPRONE_FOOT_MT_WOOD2.wem
			public const uint SND_MOT_EM2000_MTF_BODYFALL_EVENT1				= 3928546523;//EM2000_MTF_BODYFALL_EVENT1.wem
			public const uint SND_MOT_EM2000_MTF_BODYFALL_EVENT2				= 150698524;//EM2000_MTF_BODYFALL_EVENT2.wem
			public const uint SND_MOT_EM2000_MTF_BODYFALL_EVENT3				= 923949986;//EM2000_MTF_BODYFALL_EVENT3.wem
			public const uint SND_MOT_EM2000_MTF_BODYFALL_EVENT4				= 1630650259;//EM2000_MTF_BODYFALL_EVENT4.wem
			public const uint SND_MOT_EM2000_MTF_BODYFALL_KNEE_EVENT			= 3943115820;//EM2000_MTF_BODYFALL_KNEE_EVENT.wem
			/// <summary>
			/// Constants with the EM2100 prefix are mixed into this list alongside EM2000 ones. The
			/// trailing comment, not the prefix, gives the sample each one names.
			/// </summary>
			public const uint SND_MOT_EM2100_MTF_FS_NORMAL_WALK_MT_CARPET_L		= 3288510037;//EM2000_MTF_NORMAL_WALK_MT_CARPET.wem
			public const uint SND_MOT_EM2100_MTF_FS_NORMAL_WALK_MT_CARPET_R		= 971304092;//EM2000_MTF_NORMAL_WALK_MT_CARPET.wem
			public const uint SND_MOT_EM2100_MTF_FS_NORMAL_WALK_MT_CONCRETE_L	= 803976590;//EM2000_MTF_NORMAL_WALK_MT_CONCRETE.wem
			public const uint SND_MOT_EM2100_MTF_FS_NORMAL_WALK_MT_CONCRETE_R	= 3745027334;//EM2000_MTF_NORMAL_WALK_MT_CONCRETE.wem
			public const uint SND_MOT_EM2000_MTF_FS_SLIDE_SOFT_MT_CONCRETE_L	= 2390091453;//EM2000_MTF_FS_SLIDE_SOFT_MT_CONCRETE.wem
			public const uint SND_MOT_EM2000_MTF_FS_SLIDE_SOFT_MT_CONCRETE_R	= 470480573;//EM2000_MTF_FS_SLIDE_SOFT_MT_CONCRETE.wem
			public const uint SND_MOT_EM2100_MTF_FS_NORMAL_WALK_MT_WOOD2_L		= 1767267460;//EM2000_MTF_NORMAL_WALK_MT_WOOD2.wem
			public const uint SND_MOT_EM2100_MTF_FS_NORMAL_WALK_MT_WOOD2_R		= 739040423;//EM2000_MTF_NORMAL_WALK_MT_WOOD2.wem
			public const uint SND_MOT_EM2000_MTF_FS_SLIDE_SOFT_MT_IRON3_L		= 2929109727;//EM2000_MTF_FS_SLIDE_SOFT_MT_IRON3.wem
			public const uint SND_MOT_EM2000_MTF_FS_SLIDE_SOFT_MT_IRON3_R		= 1986298285;//EM2000_MTF_FS_SLIDE_SOFT_MT_IRON3.wem
			/// <summary>
			/// SLIDE_STOP and SLIDE_SOFT share the IRON3 surface but have separate IDs and separate
			/// samples for sliding and for stopping.
			/// </summary>
			public const uint SND_MOT_EM2000_MTF_FS_SLIDE_STOP_MT_IRON3_L		= 380131144;//EM2000_MTF_FS_SLIDE_STOP_MT_IRON3.wem
			public const uint SND_MOT_EM2000_MTF_FS_SLIDE_STOP_MT_IRON3_R		= 2291033936;//EM2000_MTF_FS_SLIDE_STOP_MT_IRON3.wem
			public const uint SND_MOT_EM2000_MTF_FS_STEP_MT_IRON3_L				= 963425434;//EM2000_MTF_FS_STEP_MT_IRON3.wem
			public const uint SND_MOT_EM2000_MTF_FS_STEP_MT_IRON3_R				= 1962943810;//EM2000_MTF_FS_STEP_MT_IRON3.wem
			public const uint SND_MOT_EM2100_MTF_FS_NORMAL_RUN_MT_IRON3_L		= 3905099030;//EM2100_MTF_NORMAL_RUN_MT_IRON3.wem
			public const uint SND_MOT_EM2100_MTF_FS_NORMAL_RUN_MT_IRON3_R		= 1292878676;//EM2100_MTF_NORMAL_RUN_MT_IRON3.wem
			public const uint SND_MOT_EM2100_MTF_FS_NORMAL_WALK_MT_IRON3_L		= 2850933262;//EM2100_MTF_NORMAL_WALK_MT_IRON3.wem
			public const uint SND_MOT_EM2100_MTF_FS_NORMAL_WALK_MT_IRON3_R		= 2023514039;//EM2100_MTF_NORMAL_WALK_MT_IRON3.wem

		}
	}
}
