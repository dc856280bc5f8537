/*
 * Relays a collider's contact and separation with the player camera as zone entry and exit, sent
 * to the SSRController on that camera's object. Each lookup step is null-checked, so contacts with
 * objects lacking a PlayerCamera are ignored.
 */
using via;
using via.physics;

namespace app {
	/// <summary>
	/// SSRController.EnterSSRDefaultZoneを管理するためのコライダーのふるまい
	/// </summary>
	public class SSRDefaultCollider : Behavior, IColliders {
		public void onContact( CollisionInfo collisionInfo )
		{
			PlayerCamera cam = collisionInfo.CollidableB.GameObject.getComponent<PlayerCamera>();
			if (cam != null) {
				Camera camera = cam.camera;
				if (camera != null) {
					SSRController ssrc = camera.GameObject.getComponent<SSRController>();
					if (ssrc != null) {
						ssrc.notifyEnterSSRDefaultZone();
					}
				}
			}
		}

		public void onOverlapping( CollisionInfo collisionInfo )
		{
		}

		/// <summary>
		/// Unlike onContact, this also checks that the other collidable still has a GameObject
		/// before looking up the camera.
		/// </summary>
		public void onSeparate( CollisionInfo collisionInfo )
		{
			if (collisionInfo.CollidableB.GameObject != null) {
				PlayerCamera cam = collisionInfo.CollidableB.GameObject.getComponent<PlayerCamera>();
				if (cam != null) {
					Camera camera = cam.camera;
					if (camera != null) {
						SSRController ssrc = camera.GameObject.getComponent<SSRController>();
						if (ssrc != null) {
							ssrc.notifyExitSSRDefaultZone();
						}
					}
				}
			}
		}
	}
}
