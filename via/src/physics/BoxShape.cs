namespace via.physics {
	/// <summary>
	/// Oriented box: Extent gives the size and Coord places and rotates it, and Box holds both
	/// together.
	/// </summary>
	[via.attribute.NativeType]
	public class BoxShape : via.physics.ConvexShape
	{
		/// <summary>
		/// Replaces the whole oriented box in one call, the same as assigning Box.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public void  @set(via.OBB source);
		
		/// <summary>via::physics::BoxShape::get_Box()</summary>
		/// <returns>via::OBB&#xA;</returns>
		extern public via.OBB Box {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::BoxShape::get_Extent()</summary>
		/// <returns>via::vec3&#xA;</returns>
		extern public via.vec3 Extent {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::BoxShape::get_Coord()</summary>
		/// <returns>via::mat4&#xA;</returns>
		extern public via.mat4 Coord {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::BoxShape::BoxShape()</summary>
		public BoxShape()
		{
			/* Native method */
		}
	}
}
