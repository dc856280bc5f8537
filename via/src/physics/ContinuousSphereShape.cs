namespace via.physics {
	/// <summary>
	/// Sphere that also keeps the previous sphere, so motion between the two can be covered.
	/// </summary>
	[via.attribute.NativeType]
	public class ContinuousSphereShape : via.physics.ConvexShape
	{
		/// <summary>via::physics::ContinuousSphereShape::get_PreviousSphere()</summary>
		/// <returns>via::Sphere&#xA;</returns>
		extern public via.Sphere PreviousSphere {
			/* Native method */
			get;
		}
		
		/// <summary>via::physics::ContinuousSphereShape::get_Sphere()</summary>
		/// <returns>via::Sphere&#xA;</returns>
		extern public via.Sphere Sphere {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::ContinuousSphereShape::ContinuousSphereShape()</summary>
		public ContinuousSphereShape()
		{
			/* Native method */
		}
	}
}
