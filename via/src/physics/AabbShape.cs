namespace via.physics {
	/// <summary>
	/// Axis-aligned box that cannot rotate, unlike BoxShape.
	/// </summary>
	[via.attribute.NativeType]
	public class AabbShape : via.physics.ConvexShape
	{
		/// <summary>via::physics::AabbShape::get_Aabb()</summary>
		/// <returns>via::AABB&#xA;</returns>
		extern public via.AABB Aabb {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::AabbShape::AabbShape()</summary>
		public AabbShape()
		{
			/* Native method */
		}
	}
}
