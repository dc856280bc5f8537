namespace via.physics {
	/// <summary>
	/// Capsule shape described by two end points, PosA and PosB, and one Radius shared along its
	/// length.
	/// </summary>
	[via.attribute.NativeType]
	public class CapsuleShape : via.physics.ConvexShape
	{
		/// <summary>via::physics::CapsuleShape::get_Capsule()</summary>
		/// <returns>via::Capsule&#xA;</returns>
		extern public via.Capsule Capsule {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::CapsuleShape::get_PosA()</summary>
		/// <returns>via::vec3&#xA;</returns>
		extern public via.vec3 PosA {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::CapsuleShape::get_PosB()</summary>
		/// <returns>via::vec3&#xA;</returns>
		extern public via.vec3 PosB {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::CapsuleShape::get_Radius()</summary>
		/// <returns>system::Single&#xA;</returns>
		extern public global::System.Single Radius {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::CapsuleShape::CapsuleShape()</summary>
		public CapsuleShape()
		{
			/* Native method */
		}
	}
}
