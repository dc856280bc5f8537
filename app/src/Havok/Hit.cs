namespace app.Havok
{
	/// <summary>
	/// One contact passed to a HavokController, with the push to apply.
	/// </summary>
	public class Hit
	{
		public int						RigidBodyIndex;
		[via.attribute.HideAttribute]	public via.GameObject			AttackGameObject;	//!<	攻撃者の GameObject
		[via.attribute.HideAttribute]	public via.GameObject			DamageGameObject;	//!<	被攻撃者の GameObject
		public via.vec3					Vector = via.vec3.Zero;
		/// <summary>
		/// Mode 1 means Vector came from a velocity handler.
		/// </summary>
		public uint						Mode;			//!<	0 : impulse, 1 : velocity
		public via.vec3					Position = via.vec3.Zero;
		public via.vec3					Normal = via.vec3.Zero;
		public uint						MaterialId;
		public uint						BreakType;
	}

	/// <summary>
	/// The values of Hit.Mode.
	/// </summary>
	public enum ModeType
	{
		Impulse = 0,
		Velocity = 1,
	}
}
