/*
 * Destroys the object it is attached to as soon as the component awakes.
 */
namespace app {
	public class DebugFolderActivater : via.Behavior {

		public override void awake() {
			via.GameObject.destroy(GameObject);
		}
	}
}
