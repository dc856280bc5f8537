namespace via.physics {
	/// <summary>
	/// Prism built from the four corners P0 to P3, running upward by Height from the level given by
	/// Bottom.
	/// </summary>
	[via.attribute.NativeType]
	public class AreaShape : via.physics.ConvexShape
	{
		/// <summary>
		/// Replaces the whole area in one call rather than setting it one field at a time.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public void  @set(via.Area source);
		
		/// <summary>via::physics::AreaShape::get_Height()</summary>
		/// <returns>system::Single&#xA;</returns>
		extern public global::System.Single Height {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::AreaShape::get_Bottom()</summary>
		/// <returns>system::Single&#xA;</returns>
		extern public global::System.Single Bottom {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::AreaShape::get_P0()</summary>
		/// <returns>via::vec2&#xA;</returns>
		extern public via.vec2 P0 {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::AreaShape::get_P1()</summary>
		/// <returns>via::vec2&#xA;</returns>
		extern public via.vec2 P1 {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::AreaShape::get_P2()</summary>
		/// <returns>via::vec2&#xA;</returns>
		extern public via.vec2 P2 {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::AreaShape::get_P3()</summary>
		/// <returns>via::vec2&#xA;</returns>
		extern public via.vec2 P3 {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::AreaShape::AreaShape()</summary>
		public AreaShape()
		{
			/* Native method */
		}
	}
}
