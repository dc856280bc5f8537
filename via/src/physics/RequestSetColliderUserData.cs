namespace via.physics {
	/// <summary>
	/// User data for a request set; NameHash is derived from Name and can only be read.
	/// </summary>
	[via.attribute.NativeType]
	public class RequestSetColliderUserData : via.physics.UserData
	{
		/// <summary>via::physics::RequestSetColliderUserData::get_Name()</summary>
		/// <returns>Ch char16_t* / system::String&#xA;</returns>
		extern public global::System.String Name {
			/* Native method */
			get;
			/* Native method */
			set;
		}
		
		/// <summary>via::physics::RequestSetColliderUserData::get_NameHash()</summary>
		/// <returns>system::UInt32&#xA;</returns>
		extern public global::System.UInt32 NameHash {
			/* Native method */
			get;
		}
		
		/// <summary>via::physics::RequestSetColliderUserData::get_ParentUserData()</summary>
		/// <returns>via::physics::UserData&#xA;</returns>
		extern public via.physics.UserData ParentUserData {
			/* Native method */
			get;
		}
		
		/// <summary>via::physics::RequestSetColliderUserData::RequestSetColliderUserData()</summary>
		public RequestSetColliderUserData()
		{
			/* Native method */
		}
	}
}
