/*
 * Holds WP1000's trigger IDs as uint compile-time constants on an internal class that derives from
 * TRIGGER_BASE and adds no behavior. Code names a constant by class and member, and the compiler
 * writes the number into that code, so changing a value here takes effect wherever it is named
 * only after a rebuild. The last five members carry System.Obsolete. Code that names them compiles
 * with a warning and still gets the listed value.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_WP1000 : TRIGGER_BASE
	{
		/// <summary>
		/// Start and stop are separate constants with distinct values: the burner shot is 480685770
		/// and SND_DF_STOP_WP1000_SE_SHOT_BURNER is 2608217826.
		/// </summary>
		public const uint SND_DF_WP1000_SE_SHOT_BURNER = 480685770u;

		public const uint SND_DF_STOP_WP1000_SE_SHOT_BURNER = 2608217826u;

		public const uint SND_DF_WP_SE_COCK = 187720283u;

		public const uint SND_DF_WP_SE_DROP = 2582611743u;

		public const uint SND_DF_WP_SE_EQUIP = 4257104605u;

		public const uint SND_DF_WP_SE_GUARD_END = 2476223129u;

		public const uint SND_DF_WP_SE_GUARD_START = 574149591u;

		public const uint SND_DF_WP_SE_HIT = 1138728782u;

		public const uint SND_DF_WP_SE_PICKUP = 326967473u;

		public const uint SND_DF_WP_SE_RELOAD = 3551833905u;

		public const uint SND_DF_WP_SE_SHOT = 3908091806u;

		public const uint SND_MOT_WP1000_MVT_GAS_TAKE_OFF_01 = 3790601429u;

		public const uint SND_MOT_WP1000_MVT_GAS_TAKE_OFF_02 = 2453213196u;

		public const uint SND_MOT_WP1000_MVT_GAS_MOUNT_01 = 4122375103u;

		public const uint SND_MOT_WP1000_MVT_GAS_MOUNT_02 = 834866455u;

		public const uint SND_MOT_WP1000_MVT_AIM_START = 1649362790u;

		public const uint SND_MOT_WP1000_MVT_RUN = 3666284280u;

		public const uint SND_MOT_WP1000_MVT_WALK = 509629655u;

		public const uint EFF_START_221447798A1C48559A0D3B5E26E45DC1 = 3764861123u;

		public const uint EFF_STOP_221447798A1C48559A0D3B5E26E45DC1 = 1985575428u;

		public const uint SND_DF_STOP_WP1000_FIRE_IDLE_LOOP = 1525916617u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint EFF_START_353C51E2461A4772AFB6001DB56B35C2 = 3854473357u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint EFF_STOP_353C51E2461A4772AFB6001DB56B35C2 = 3370374850u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_WP1000_FIRE_IDLE_LOOP = 869188595u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1000_MVT_GAS_TAKE_OFF = 2585454239u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP1000_MVT_GAS_MOUNT = 183102455u;
	}
}
