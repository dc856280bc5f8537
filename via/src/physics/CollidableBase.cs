namespace via.physics {
	/// <summary>
	/// Component base for collider containers, holding the shared enable and debug-draw switches.
	/// </summary>
	[via.attribute.NativeType]
	public abstract class CollidableBase : via.Component
	{
		/// <summary>
		/// Flags the component as changed, to be picked up on the native side.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public void onDirty();
		
		/// <summary>via::physics::CollidableBase::get_Enabled()</summary>
		/// <returns>system::Boolean&#xA;</returns>
		extern public global::System.Boolean Enabled {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::CollidableBase::get_DevelopDraw()</summary>
		/// <returns>system::Boolean&#xA;</returns>
		extern public global::System.Boolean DevelopDraw {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::CollidableBase::get_DevelopDrawFillMode()</summary>
		/// <returns>via::physics::FillMode&#xA;</returns>
		extern public via.physics.FillMode DevelopDrawFillMode {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::CollidableBase::CollidableBase()</summary>
		protected CollidableBase() : base()
		{
			/* Native method */
		}
	}
}
