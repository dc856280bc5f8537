using via;
using via.physics;

namespace app
{
	/// <summary>
	/// Zone whose colliders tell the player when it enters or leaves; while inside, the player's
	/// hand light counts as in a power-on zone. ActiveControlBase also looks for this component.
	/// </summary>
	public class HandLightPowerOnCollider : Behavior, via.physics.IColliders
	{
		/// <summary>接触</summary>
		public void onContact(CollisionInfo collisionInfo)
		{
			var order = Util.getCharacterOrder<IPlayerOrder>(collisionInfo.CollidableB.GameObject);
			if (order != null)
			{
				order.notifyEnterHandLightPowerOnZone();
			}
		}

		/// <summary>重複</summary>
		public void onOverlapping(CollisionInfo collisionInfo)
		{
		}

		/// <summary>離脱</summary>
		public void onSeparate(CollisionInfo collisionInfo)
		{
			var order = Util.getCharacterOrder<IPlayerOrder>(collisionInfo.CollidableB.GameObject);
			if (order != null)
			{
				order.notifyExitHandLightPowerOnZone();
			}
		}
	}
}
