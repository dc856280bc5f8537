namespace via.physics {
	/// <summary>
	/// Sphere shape whose Center and Radius are separate views of the same data as the Sphere
	/// property.
	/// </summary>
	[via.attribute.NativeType]
	public class SphereShape : via.physics.ConvexShape
	{
		/// <summary>
		/// Replaces the whole sphere in one call, the same as assigning Sphere.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public void  @set(via.Sphere source);
		
		/// <summary>via::physics::SphereShape::get_Sphere()</summary>
		/// <returns>via::Sphere&#xA;</returns>
		extern public via.Sphere Sphere {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::SphereShape::get_Center()</summary>
		/// <returns>via::vec3&#xA;</returns>
		extern public via.vec3 Center {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::SphereShape::get_Radius()</summary>
		/// <returns>system::Single&#xA;</returns>
		extern public global::System.Single Radius {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::SphereShape::SphereShape()</summary>
		public SphereShape()
		{
			/* Native method */
		}
	}
}
