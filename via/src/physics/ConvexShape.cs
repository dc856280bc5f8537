/*
 * Abstract Shape subclass that AabbShape, BoxShape, SphereShape and similar classes derive from.
 */
namespace via.physics {
	[via.attribute.NativeType]
	public abstract class ConvexShape : via.physics.Shape
	{
		/// <summary>via::physics::ConvexShape::ConvexShape()</summary>
		protected ConvexShape() : base()
		{
			/* Native method */
		}
	}
}
