/*
 * Lists WP2040's trigger IDs as uint constants on a TRIGGER_BASE subclass. It mixes shared weapon
 * IDs, swing and hand motion IDs, and WP2150-named ground-hit and pull IDs split by concrete and
 * wood. Three members are obsolete, among them the guard start and end IDs that the other lists
 * keep active.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_WP2040 : TRIGGER_BASE
	{
		public const uint SND_DF_WP_MTR_PULL = 120400355u;

		public const uint SND_DF_WP_MTR_WALL_HIT = 3927833586u;

		public const uint SND_DF_WP_SE_BREAK = 3437598946u;

		public const uint SND_DF_WP_SE_DROP = 2582611743u;

		public const uint SND_DF_WP_SE_EQUIP = 4257104605u;

		public const uint SND_DF_WP_SE_GUARD = 1453860723u;

		/// <summary>
		/// SND_MOT_WP_SE_EQUIP, at 169170609, is a different ID from SND_DF_WP_SE_EQUIP at
		/// 4257104605, so the two names are not interchangeable.
		/// </summary>
		public const uint SND_MOT_WP_SE_EQUIP = 169170609u;

		public const uint SND_DF_WP_SE_HIT = 1138728782u;

		public const uint SND_DF_WP_SE_PICKUP = 326967473u;

		public const uint SND_MOT_WP_SE_WHOOSH = 740978737u;

		public const uint SND_DF_WP_MTR_GROUND_HIT = 527174563u;

		public const uint SND_MOT_WP_SE_HIT_HAND = 2999197216u;

		public const uint SND_MOT_WP_SE_SHOULDER = 3343655700u;

		public const uint SND_MOT_WP_SE_SMALL_SWING_ADD = 3903125618u;

		public const uint SND_MOT_WP2040_SE_DROP = 1789755009u;

		public const uint SND_MOT_WP2150_MTR_GROUND_HIT_MT_CONC = 1672221718u;

		public const uint SND_MOT_WP2150_MTR_GROUND_HIT_MT_WOOD = 3225409166u;

		public const uint SND_MOT_WP2150_MTR_PULL_MT_CONCRETE = 4268774592u;

		public const uint SND_MOT_WP2150_MTR_PULL_MT_WOOD = 4240637937u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_WP2040_SE_HIT_HAND = 9428746u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_WP_SE_GUARD_END = 2476223129u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_WP_SE_GUARD_START = 574149591u;
	}
}
