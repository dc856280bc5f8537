/*
 * Behavior that stores a debug shape kind plus extent, rotation and translation vectors. Its type
 * defaults to OBB and its update does nothing.
 */
using via;

namespace app
{
	public class DrawDebugShape : Behavior
	{
		public enum DrawTypeEnum
		{
			Capsule,
			Line,
			OBB,
			Point,
			Rect,
			Sphere,
			String2D,
			String3D,
			Triangle,
			UnitBox,
			FillRect,
			FillTriangle,
		}

		public DrawTypeEnum DrawType { get; set; }
		public vec3 Extent { get; set; }
		public vec3 Rot { get; set; }
		public vec3 Trans { get; set; }

		public DrawDebugShape()
		{
			DrawType = DrawTypeEnum.OBB;
		}

		public override void update()
		{
		}
	}
}
