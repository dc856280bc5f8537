/*
 * Lists uint trigger IDs for enemy voice sounds, such as breaths, attacks, damage, death and idle
 * cries, on a TRIGGER_BASE subclass. Most entries note their sample file beside them. There is no
 * state or method here, and each constant is inlined wherever it is used.
 */
namespace app
{
	namespace wwise
	{
		// EM_V イベントトリガー
		internal class TRIGGER_SND_EVENTLIST_EM2000_V : TRIGGER_BASE
		{
			/// <summary>
			/// The SAMARA entries have no sample comment, so the file behind them cannot be read
			/// from this table.
			/// </summary>
			public const uint SND_MOT_EM2000_V_ATKWP_SAMARA			= 3595701941;
			public const uint SND_MOT_EM2000_V_BREATH_IN			= 1281997067; //EM2000_V_BREATH_IN.wem
			public const uint SND_MOT_EM2000_V_BREATH_OUT			= 1091794402; //EM2000_V_BREATH_OUT.wem
			public const uint SND_MOT_EM2000_V_DAMAGE_SAMARA		= 1570927931;
			public const uint SND_MOT_EM2000_V_MOVE_EFFORT_SAMARA	= 2547217661;

			public const uint SND_MOT_EM2000_V_ATK_WP_M				= 3255132726; //EM2000_V_ATK_WP_M.wem
			public const uint SND_MOT_EM2000_V_MOVE_EFFORT			= 754300431; //EM2000_V_MOVE_EFFORT.wem
			public const uint SND_MOT_EM2000_V_ATK_M				= 3068011886; //EM2000_V_ATTACK_M.wem
			public const uint SND_MOT_EM2000_V_ATK_MELEE			= 3409667062; //EM2000_V_ATTACK_MELEE.wem
			public const uint SND_MOT_EM2000_V_DIE					= 156919979; //EM2000_V_DIE_00.wem
			public const uint SND_MOT_EM2000_V_DMG_EFFORT			= 2927249781; //EM2000_V_DMG_EFFORT_00.wem
			public const uint SND_MOT_EM2000_V_CRY					= 4114807071; //EM2000_V_CRY00.wem
			public const uint SND_MOT_EM2000_V_BREATH_RUN			= 1362270618; //EM2000_V_BREATH_RUN.wem
			public const uint SND_MOT_EM2000_V_BREATH_WALK			= 966022246; //EM2000_V_BREATH_WALK.wem
			public const uint SND_MOT_EM_V_APPEAR					= 1081044670; //EMX_V_APPEAR.wem
			public const uint SND_MOT_EM_V_ATK_S					= 1197911413; //EMX_V_ATTACK_S_02.wem
			public const uint SND_MOT_EM_V_BREATH					= 818141907; //EMX_V_BREATH.wem
			public const uint SND_MOT_EM_V_BREATH_END				= 1290129710; //EMX_V_BREATH_END.wem
			public const uint SND_MOT_EM_V_BREATH_GASP				= 7549795; //EMX_V_BREATH_GASP.wem
			public const uint SND_MOT_EM_V_DMG_L					= 1878037351; //EMX_V_DMG_L.wem
			public const uint SND_MOT_EM_V_DMG_S					= 1760641331; //EMX_V_DMG_S.wem
			public const uint SND_MOT_EM_V_ESCAPE					= 986052160; //EMX_V_ESCAPE.wem
			public const uint SND_MOT_EM_V_IDLE						= 555698795; //EMX_V_IDLE.wem
			public const uint SND_MOT_EM_V_LAUGH					= 1803821110; //EMX_V_LAUGH_02.wem
			public const uint SND_MOT_EM_V_THREAT					= 515422736; //EMX_V_THREAT.wem
			/// <summary>
			/// The Obsolete SND_DF_ breath pair shares suffixes with the active SND_MOT_EM_V_BREATH
			/// and BREATH_END above but not their values, so swapping one for the other changes the
			/// ID sent.
			/// </summary>
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_DF_EM_V_BREATH					= 2423816517;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_DF_EM_V_BREATH_END				= 3002442611;

			/// <summary>
			/// The EM2100 breath entries come as EXHALE and SUCK pairs for two states, VIGILANCE
			/// and WEAK. Each entry names its own sample.
			/// </summary>
			public const uint SND_MOT_EM2100_V_BREATH_VIGILANCE_EXHALE	= 2518206696; //EM2100_V_BREATH_VIGILANCE_EXHALE.wem
			public const uint SND_MOT_EM2100_V_BREATH_VIGILANCE_SUCK	= 3987202884; //EM2100_V_BREATH_VIGILANCE_SUCK.wem
			public const uint SND_MOT_EM2100_V_BREATH_WEAK_EXHALE		= 388734157; //EM2100_V_BREATH_WEAK_EXHALE.wem
			public const uint SND_MOT_EM2100_V_BREATH_WEAK_SUCK			= 167137517; //EM2100_V_BREATH_WEAK_SUCK.wem
		}
	}
}
