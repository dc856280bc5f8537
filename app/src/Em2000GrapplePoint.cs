using via;

namespace app
{
	/// <summary>
	/// A spot in an Em2000 grapple zone that a grapple throws toward, also the player's beacon for
	/// the pose correction. It is active for a target whose XZ distance is within Radius.
	/// </summary>
	public class Em2000GrapplePoint : DoomsBehavior
	{
		public float Radius = 2.0f;

		public bool isActive(GameObject target)
		{
			return MathEx.distanceXZSq(GameObject, target) <= MathEx.sq(Radius);
		}
	}
}
