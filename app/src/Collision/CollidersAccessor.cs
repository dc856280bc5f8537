namespace app.Collision
{
	/// <summary>
	/// The name that the files of app.Collision give app.CollidersAccessor (the same accessor:
	/// colliders switched on and off by CollisionTaskLayer group).
	/// </summary>
	public class CollidersAccessor : app.CollidersAccessor
	{
	}
}
