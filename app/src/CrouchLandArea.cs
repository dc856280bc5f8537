/*
 * Collision callbacks that notify a player character when it touches this area and when it
 * separates from it. Each callback resolves the other collidable's GameObject to an IPlayerOrder
 * and ignores anything else.
 */
using via;
using via.physics;

namespace app {
	public class CrouchLandArea : via.Behavior, IColliders {

		public void onContact(CollisionInfo collisionInfo) {

			IPlayerOrder player = Util.getCharacterOrder<IPlayerOrder>(collisionInfo.CollidableB.GameObject);
			if(player != null) {
				player.notifyEnterCrouchLandArea();
			}
		}
		public void onOverlapping(CollisionInfo collisionInfo) { }
		public void onSeparate(CollisionInfo collisionInfo) {

			IPlayerOrder player = Util.getCharacterOrder<IPlayerOrder>(collisionInfo.CollidableB.GameObject);
			if(player != null) {
				player.notifyExitCrouchLandArea();
			}
		}
	}

}
