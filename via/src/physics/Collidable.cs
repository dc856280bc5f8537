namespace via.physics {
	/// <summary>
	/// One collision object tied to a GameObject, with its own shape, filter and user data.
	/// </summary>
	[via.attribute.NativeType]
	public class Collidable
	{
		/// <summary>
		/// Method forms of switching Enabled off and on.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public void disable();
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern public void enable();
		
		/// <summary>via::physics::Collidable::get_Enabled()</summary>
		/// <returns>system::Boolean&#xA;</returns>
		extern public global::System.Boolean Enabled {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::Collidable::get_GameObject()</summary>
		/// <returns>via::GameObject&#xA;</returns>
		extern public via.GameObject GameObject {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::Collidable::get_DevelopDraw()</summary>
		/// <returns>system::Boolean&#xA;</returns>
		extern public global::System.Boolean DevelopDraw {
			/* Native method */
			get;
			/* Native method */
			set;
		}

		/// <summary>via::physics::Collidable::get_Shape()</summary>
		/// <returns>via::physics::Shape&#xA;</returns>
		extern public via.physics.Shape Shape {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::Collidable::get_TransformedShape()</summary>
		/// <returns>via::physics::Shape&#xA;</returns>
		extern public via.physics.Shape TransformedShape {
			/* Native method */
			get;
		}
		
		/// <summary>via::physics::Collidable::get_FilterInfo()</summary>
		/// <returns>via::physics::FilterInfo&#xA;</returns>
		extern public via.physics.FilterInfo FilterInfo {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::Collidable::get_UserData()</summary>
		/// <returns>via::physics::UserData&#xA;</returns>
		extern public via.physics.UserData UserData {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::Collidable::Collidable()</summary>
		public Collidable()
		{
			/* Native method */
		}
	}
}
