/*
 * Static helper for timed debug drawing of an OBB and of a direction from its position. The short
 * overload uses red for the box and white for the direction.
 */
using via;

namespace app
{
	public class StampDecalObbDrawer
	{
		static readonly Color DefaultObbColor = Color.Red;
		static readonly Color DefaultDirColor = Color.White;

		public static void draw(OBB obb, vec3 dir, float sec)
		{
			draw(obb, dir, sec, DefaultObbColor, DefaultDirColor);
		}

		public static void draw(OBB obb, vec3 dir, float sec, Color obbColor, Color dirColor)
		{
			debugDrawObb(obb, dir, sec, obbColor);
			// The direction starts at the box's Position, and both parts get the same duration.
			debugDrawDirection(obb.Position, dir, sec, dirColor);
		}

		static void debugDrawObb(OBB drawObb, vec3 dir, float sec, Color obbColor)
		{
		}

		static void debugDrawDirection(vec3 pos, vec3 dir, float sec, Color color)
		{
		}
	}
}
