/*
 * Physics user data base, extended by RequestSetColliderUserData; Shape.UserData uses via.UserData
 * instead.
 */
namespace via.physics {
	[via.attribute.NativeType]
	public class UserData
	{
		/// <summary>via::physics::UserData::UserData()</summary>
		public UserData()
		{
			/* Native method */
		}
	}
}
