/*
 * Tells a player's order object when its collider enters or leaves this area.
 */
using via;
using via.physics;
using via.render;

namespace app
{
	public class LandHighArea : Behavior, via.physics.IColliders
	{
		/// <summary>接触</summary>
		public void onContact(CollisionInfo collisionInfo)
		{
			// Colliders that have no IPlayerOrder character order are ignored.
			var order = Util.getCharacterOrder<IPlayerOrder>( collisionInfo.CollidableB.GameObject );
			if(order != null)
			{
				order.notifyEnterLandHighArea();
			}
		}
	
		/// <summary>重複</summary>
		public void onOverlapping(CollisionInfo collisionInfo)
		{
		}
	
		/// <summary>離脱</summary>
		public void onSeparate(CollisionInfo collisionInfo)
		{
			var order = Util.getCharacterOrder<IPlayerOrder>( collisionInfo.CollidableB.GameObject );
			if(order != null)
			{
				order.notifyExitLandHighArea();
			}
		}
	}
}
