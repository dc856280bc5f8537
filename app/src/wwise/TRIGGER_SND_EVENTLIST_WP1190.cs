/*
 * Lists WP1190's trigger IDs as uint constants on a TRIGGER_BASE subclass. It has no cock, reload,
 * shot or ricochet IDs. In their place it carries break, guard, cutting, physics collision and
 * wall-hit IDs.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_WP1190 : TRIGGER_BASE
	{
		public const uint SND_DF_WP_SE_BREAK = 3437598946u;

		public const uint SND_DF_WP_SE_DROP = 2582611743u;

		public const uint SND_DF_WP_SE_EQUIP = 4257104605u;

		public const uint SND_DF_WP_SE_GUARD = 1453860723u;

		public const uint SND_DF_WP_SE_GUARD_END = 2476223129u;

		public const uint SND_DF_WP_SE_GUARD_START = 574149591u;

		public const uint SND_DF_WP_SE_HIT = 1138728782u;

		public const uint SND_DF_WP_SE_PICKUP = 326967473u;

		public const uint SND_DF_WP_SE_CUTTING = 1824153269u;

		public const uint SND_DF_WP_SE_CUTTING_END = 1200121026u;

		/// <summary>
		/// The collide and slide IDs are active here; TRIGGER_SND_EVENTLIST_WP1320 has the same
		/// values but marks them obsolete.
		/// </summary>
		public const uint SND_PHY_WP_SE_COLLIDE_L = 3753998649u;

		public const uint SND_PHY_WP_SE_COLLIDE_S = 417252183u;

		public const uint SND_PHY_WP_SE_SILENCE = 1567657586u;

		public const uint SND_PHY_WP_SE_SLIDE_S = 430624075u;

		public const uint SND_DF_WP_MTR_WALL_HIT = 3927833586u;

		public const uint SND_MOT_WP_SE_WHOOSH = 740978737u;

		public const uint SND_MOT_WP1190_SE_OPEN = 678062785u;

		public const uint SND_MOT_WP1190_SE_EQUIP = 2992833025u;
	}
}
