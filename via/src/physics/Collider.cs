namespace via.physics {
	/// <summary>
	/// Collidable that can be attached between two joints named JointNameA and JointNameB.
	/// </summary>
	[via.attribute.NativeType]
	public class Collider : via.physics.Collidable
	{
		/// <summary>
		/// Joint names are limited to this many characters, going by the name.
		/// </summary>
		public const global::System.UInt32 MaxJointNameLength = 64;
		/// <summary>via::physics::Collider::get_UpdateShape()</summary>
		/// <returns>system::Boolean&#xA;</returns>
		extern public global::System.Boolean UpdateShape {
			/* Native method */
			get;
			/* Native method */
			set;
		}

		/// <summary>via::physics::Collider::get_JointNameA()</summary>
		/// <returns>Ch char16_t* / system::String&#xA;</returns>
		extern public global::System.String JointNameA {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::Collider::get_JointNameB()</summary>
		/// <returns>Ch char16_t* / system::String&#xA;</returns>
		extern public global::System.String JointNameB {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::Collider::Collider()</summary>
		public Collider()
		{
			/* Native method */
		}
	}
}
