/*
 * Each update, once the RigidBody is valid and physics-valid, the first such frame creates a
 * world-collidable modifier and a ClothBackground layer modifier. The layer modifier is registered
 * as a task modifier on the body. The world-collidable modifier is then requested every frame.
 */
namespace app.Havok {
	[via.attribute.MenuCategoryAttribute("Behavior/Havok/")]
	public class RigidBodyEnvWorldCollidableController : DoomsUpdater {
		private via.havok.WorldCollidableBodyModifier _mod;
		private via.havok.LayerModifier _layer;

		public RigidBodyEnvWorldCollidableController() : base() { }

		protected override void doUpdate() {
			var rigidbody = GameObject.getComponent<via.havok.RigidBody>();
			if (rigidbody != null && rigidbody.Valid == true && rigidbody.PhysicsValid == true) {
				// Both are null only on the first valid frame, so setup runs once.
				if (_mod is null && _layer is null) {
					// モディファイアの設定と登録
					_mod = new via.havok.WorldCollidableBodyModifier();
					_mod.setupRigidBody(rigidbody);
					_layer = new via.havok.LayerModifier();
					_layer.LayerId = app.Havok.HavokSystem.Layer.ClothBackground;
					_layer.setupRigidBody(rigidbody);
					rigidbody.addTaskModifier(_layer);
				}

				// モディファイアの更新
				_mod.request();
			}
		}
	}
}
